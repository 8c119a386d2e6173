// Stands in for Unity's animation (Unity engine): Animation, AnimationState, AnimationClip, Animator.
// Plain: clips are blank (no frames, length 0) and nothing is sampled. Every clip name exists; a played clip is at
// its end (normalizedTime 1) at once, yet IsPlaying stays true for it until Stop or another Play. There is no
// default clip, so Play() with no name plays nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name { get; set; }
		public bool enabled { get; set; }
		public float speed { get; set; } = 1f;
		public float normalizedTime { get; set; }
		public WrapMode wrapMode { get; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		// The state of the named clip; a blank clip of that name when none was added.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.Find(x => x.name == name);
				if (s == null)
				{
					AnimationClip c = new AnimationClip();
					c.name = name;
					AddClip(c, name);
					s = states[states.Count - 1];
				}
				return s;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(x => x.name == newName);
			states.Add(new AnimationState { name = newName });
		}

		public bool Play() { return false; }

		public bool Play(string animation)
		{
			AnimationState played = this[animation];
			foreach (AnimationState s in states)
				s.enabled = s == played;
			played.normalizedTime = 1f;
			return true;
		}

		public bool IsPlaying(string name) { AnimationState s = states.Find(x => x.name == name); return s != null && s.enabled; }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.normalizedTime = 0f; } }
		public void Rewind() { foreach (AnimationState s in states) s.normalizedTime = 0f; }
		public void Sample() { }

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;

		public bool IsName(string name) { return name == stateName; }
	}

	public class Animator : Behaviour
	{
		AnimatorStateInfo current;

		public void Play(string stateName) { current = new AnimatorStateInfo { stateName = stateName }; }
		// states are known here by name only
		public void Play(int stateNameHash) { current = new AnimatorStateInfo(); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return current; }
	}
}
