using UnityEngine;

public class before_sgage_select : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}

	void Start () {
		// The scene loads after three seconds, so the music is stopped first.
		FadeManager.Instance.LoadLevel("sgage_select",3.0f);
		SoundManager.Instance.StopBGM();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
