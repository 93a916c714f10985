/*
 * Shows the average of the last five per-frame rates in the child Text named FPS, refreshed every
 * fifth frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugFPS : MonoBehaviour {
	
	Text fps;
	int fpsCounter;
	float[] fpsArr;

	// 5 フレームで補正
	int fpsInterval = 5;

	// Use this for initialization
	void Start () {
		fps = transform.Find("FPS").gameObject.GetComponent<Text>();
		fpsArr = new float[fpsInterval];
	}
	
	// Update is called once per frame
	void Update () {

		// Each sample is 1/deltaTime, so 0.02 s gives 50; samples 50, 50, 60, 60, 40 then display
		// 52.
		fpsArr[fpsCounter] = 1.0f / Time.deltaTime;
		fpsCounter++;
	
		if (fpsCounter % fpsInterval == 0) {
			float sum = 0.0f;
			for (int i = 0; i < fpsInterval; i++) {
				sum += fpsArr[i];
			}
			fps.text = ((int)(sum / fpsInterval)).ToString();
			fpsCounter = 0;
		}
	}
}
