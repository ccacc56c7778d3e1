// Stand-in for the Unity engine's AudioSource, AudioClip and Animator: nothing is heard or animated, the state is kept.
namespace UnityEngine
{
	/// <summary>Play makes isPlaying true until Stop (clips have no length here).</summary>
	public class AudioSource : Behaviour
	{
		[System.NonSerialized] bool playing;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute;
		public bool playOnAwake = true;

		public bool isPlaying => playing;
		public void Play() => playing = true;
		public void Stop() => playing = false;
		public void Pause() => playing = false;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Animator : Behaviour
	{
	}
}
