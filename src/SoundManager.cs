using UnityEngine;

/// <summary>
/// Plays the BGM and the sound effects by id. It lives across scene loads and plays through
/// AudioSources of its own, one for the BGM and a few for the sound effects. Clips are loaded from
/// Resources/Sound/BGM/bgm_NN and Resources/Sound/SE/se_NN, NN being the id in two digits.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager> {

	/// <summary>
	/// Sound effect ids used by OpeningBase.
	/// </summary>
	public enum eSE {
		DATA_READ = 40,
		ERROR_TEXT_LOOP = 41,
	}

	/// <summary>
	/// BGM ids used by OpeningBase.
	/// </summary>
	public enum eBGM {
		WORLD = 10,
	}

	/// <summary>
	/// Sound effect ids by file number: SEFILE_NN is NN.
	/// </summary>
	public static class SEFILE {
		public const int SEFILE_19 = 19;
		public const int SEFILE_20 = 20;
		public const int SEFILE_21 = 21;
		public const int SEFILE_35 = 35;
	}

	/// <summary>
	/// BGM ids by melody.
	/// </summary>
	public static class BGMMelodyID {
		public const int Select = 13;
	}

	private const string SE_PATH = "Sound/SE/se_";
	private const string BGM_PATH = "Sound/BGM/bgm_";

	// Sound effects started together (a board's notes) each take the next source in turn, so one
	// does not cut off another.
	private const int SE_SOURCE_NUM = 8;

	private AudioSource bgmSource;
	private AudioSource[] seSources = new AudioSource[SE_SOURCE_NUM];
	private int nextSE = 0;

	// Set only by PauseBGM, so ResumeBGM does not restart a BGM that was stopped.
	private bool bgmPaused = false;

	void Awake(){
		// マネージャーは常に 1 つにする
		if (this != SoundManager.Instance){
			Destroy(this);
			return;
		}

		DontDestroyOnLoad(gameObject);

		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		for (int i = 0; i < SE_SOURCE_NUM; i++){
			seSources[i] = gameObject.AddComponent<AudioSource>();
			seSources[i].loop = false;
		}
	}

	public void PlaySE(int id){
		AudioClip clip = LoadClip(SE_PATH, id);
		if (clip == null){
			return;
		}

		AudioSource seSource = seSources[nextSE];
		nextSE = (nextSE + 1) % SE_SOURCE_NUM;
		seSource.clip = clip;
		seSource.Play();
	}

	public void StopSE(){
		foreach (AudioSource seSource in seSources){
			seSource.Stop();
		}
	}

	public void PlayBGM(int id){
		AudioClip clip = LoadClip(BGM_PATH, id);
		if (clip == null){
			return;
		}

		bgmSource.clip = clip;
		bgmSource.Play();
		bgmPaused = false;
	}

	public void StopBGM(){
		bgmSource.Stop();
		bgmPaused = false;
	}

	public void PauseBGM(){
		if (bgmSource.isPlaying){
			bgmSource.Pause();
			bgmPaused = true;
		}
	}

	public void ResumeBGM(){
		// Play on a paused source goes on from where it was paused.
		if (bgmPaused){
			bgmSource.Play();
			bgmPaused = false;
		}
	}

	/// <summary>
	/// Sets the volume of both the BGM and the sound effects, from 0 to 1.
	/// </summary>
	public void SetVolume(float volume){
		bgmSource.volume = volume;
		foreach (AudioSource seSource in seSources){
			seSource.volume = volume;
		}
	}

	private AudioClip LoadClip(string path, int id){
		AudioClip clip = Resources.Load(path + id.ToString("00")) as AudioClip;
		if (clip == null){
			Debug.LogWarning("SoundManager: no clip for " + path + id.ToString("00"));
		}
		return clip;
	}
}
