using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Music and sound effects, a child of netTotalLogic (UI/prefab/AudioManager). Clips are loaded
/// from Resources "Audio/<name>". Music follows GameSetting.hasMusic, sounds GameSetting.hasSound.
/// A looping sound is known by its name, a handle (usually the actor's name) and a tag (the
/// animation or shot that started it), so the same sound can loop for several actors at once.
/// Calls made before netTotalLogic has made the manager do nothing.
/// </summary>
public class AudioManager : MonoBehaviour {

	private static AudioManager instance;

	private AudioSource musicSource;
	private AudioSource soundSource;
	private List<LoopSound> loopSounds = new List<LoopSound>();
	private Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	private class LoopSound {
		public string sound;
		public string handle;
		public string tag;
		public AudioSource source;
	}

	void Awake() {
		instance = this;
		musicSource = gameObject.AddComponent<AudioSource>();
		musicSource.loop = true;
		soundSource = gameObject.AddComponent<AudioSource>();
	}

	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}

	void Update() {
		// Music keeps its place when switched off in the settings and is heard again when switched on.
		musicSource.mute = !GameSetting.hasMusic;
	}

	private AudioClip getClip(string name) {
		AudioClip clip;
		if (!clips.TryGetValue(name, out clip)) {
			clip = Resources.Load("Audio/" + name, typeof(AudioClip)) as AudioClip;
			clips.Add(name, clip);
		}
		return clip;
	}

	public static void PlaySoundOnce(string sound) {
		if (instance == null || !GameSetting.hasSound) {
			return;
		}
		instance.soundSource.PlayOneShot(instance.getClip(sound));
	}

	/// <summary>
	/// The music already playing goes on; another name replaces it.
	/// </summary>
	public static void PlayMusic(string music) {
		if (instance == null) {
			return;
		}
		AudioSource source = instance.musicSource;
		AudioClip clip = instance.getClip(music);
		if (source.clip == clip && source.isPlaying) {
			return;
		}
		source.Stop();
		source.clip = clip;
		source.Play();
	}

	public static void PlaySoundLoop(string sound, string handle, string tag) {
		if (instance == null || !GameSetting.hasSound) {
			return;
		}
		foreach (LoopSound l in instance.loopSounds) {
			if (l.sound == sound && l.handle == handle && l.tag == tag) {
				return;
			}
		}
		LoopSound loop = new LoopSound();
		loop.sound = sound;
		loop.handle = handle;
		loop.tag = tag;
		loop.source = instance.gameObject.AddComponent<AudioSource>();
		loop.source.clip = instance.getClip(sound);
		loop.source.loop = true;
		loop.source.Play();
		instance.loopSounds.Add(loop);
	}

	public static void StopSound(string sound, string handle, string tag) {
		if (instance == null) {
			return;
		}
		instance.stopLoops(l => l.sound == sound && l.handle == handle && l.tag == tag);
	}

	/// <summary>
	/// Stops the sound for every handle and tag.
	/// </summary>
	public static void StopSound(string sound) {
		if (instance == null) {
			return;
		}
		instance.stopLoops(l => l.sound == sound);
	}

	/// <summary>
	/// Stops the loops of one handle; an empty tag stops all of them, another tag only the ones it
	/// started.
	/// </summary>
	public static void StopSoundHandle(string handle, string tag) {
		if (instance == null) {
			return;
		}
		instance.stopLoops(l => l.handle == handle && (tag == string.Empty || l.tag == tag));
	}

	public static void ClearLoopSounds() {
		if (instance == null) {
			return;
		}
		instance.stopLoops(l => true);
	}

	private void stopLoops(System.Predicate<LoopSound> match) {
		for (int i = loopSounds.Count - 1; i >= 0; i--) {
			if (match(loopSounds[i])) {
				loopSounds[i].source.Stop();
				Destroy(loopSounds[i].source);
				loopSounds.RemoveAt(i);
			}
		}
	}
}
