// Stand-in for the Unity engine's AudioSource and Animator: nothing is heard or animated, the state is kept.
namespace UnityEngine
{
	/// <summary>Play makes isPlaying true until Stop (clips have no length here).</summary>
	public class AudioSource : Behaviour
	{
		[System.NonSerialized] bool playing;

		public bool isPlaying => playing;
		public void Play() => playing = true;
		public void Stop() => playing = false;
	}

	public class Animator : Behaviour
	{
	}
}
