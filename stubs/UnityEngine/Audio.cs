// Stand-in for the Unity engine's audio: an AudioSource holds its clip and whether it plays; no
// sound is made.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		/// <summary>False while paused or stopped.</summary>
		public bool isPlaying {
			get { return playing; }
		}

		/// <summary>Plays the clip; after Pause it goes on from where it was.</summary>
		public void Play()
		{
			playing = clip != null;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Pause()
		{
			playing = false;
		}
	}
}
