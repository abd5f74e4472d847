// Part of the Unity engine stand-in: audio as data (a source plays from Play until Stop).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		/// The last clip sent by PlayOneShot.
		internal AudioClip lastOneShot;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}
}
