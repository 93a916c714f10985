using UnityEngine;

/// <summary>
/// Changes scenes with a fade: fades out over the interval, loads the scene, then fades in over
/// the same interval. It lives across scene loads. The fade runs on unscaled time, because the
/// dialogs that call it may have stopped time (timeScale 0).
/// </summary>
public class FadeManager : SingletonMonoBehaviour<FadeManager> {

	private enum State {
		None,
		FadeOut,
		FadeIn,
	}

	private State state = State.None;
	// 0 is clear, 1 is fully faded out.
	private float alpha = 0f;
	private float interval = 0f;
	private string nextSceneName = string.Empty;

	void Awake(){
		// マネージャーは常に 1 つにする
		if (this != FadeManager.Instance){
			Destroy(this);
			return;
		}

		DontDestroyOnLoad(gameObject);
	}

	void Update(){
		if (state == State.FadeOut){
			alpha += Step();
			if (alpha >= 1f){
				alpha = 1f;
				Application.LoadLevel(nextSceneName);
				state = State.FadeIn;
			}
		}
		else if (state == State.FadeIn){
			alpha -= Step();
			if (alpha <= 0f){
				alpha = 0f;
				state = State.None;
			}
		}
	}

	/// <summary>
	/// A call made while fading out to another scene is ignored, so a scene is loaded once. A
	/// call made while fading in starts fading out again.
	/// </summary>
	public void LoadLevel(string scene, float interval){
		if (state == State.FadeOut){
			return;
		}

		nextSceneName = scene;
		this.interval = interval;
		state = State.FadeOut;
	}

	private float Step(){
		if (interval <= 0f){
			return 1f;
		}
		return Time.unscaledDeltaTime / interval;
	}
}
