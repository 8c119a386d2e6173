// Stands in for UnityEngine.MonoBehaviour (Unity engine): the base of game scripts; coroutines, Invoke and
// InvokeRepeating, run by the player loop (UnityPlayer) which also calls the life-cycle methods by reflection.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnabled;
		internal readonly List<Coroutine> routines = new List<Coroutine>();
		internal readonly List<UnityPlayer.Invocation> invokes = new List<UnityPlayer.Invocation>();


		public Coroutine StartCoroutine(IEnumerator routine) { return UnityPlayer.StartRoutine(this, routine); }

		public void StopAllCoroutines() { foreach (Coroutine c in routines.ToArray()) c.Stop(); }

		public void Invoke(string methodName, float time) { UnityPlayer.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { UnityPlayer.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
