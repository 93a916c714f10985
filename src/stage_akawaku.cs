/*
 * Pulses the object's alpha for about 1.6 seconds, then fades it to transparent and stops.
 */
using UnityEngine;

public class stage_akawaku : MonoBehaviour {

	private float timer;
	private bool flg = true;
	
	void Start () {
	}
	
	void Update () {
		if(flg){
			// The ping-pong fade is requested again every frame while flg is set.
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.4f, "looptype",iTween.LoopType.pingPong));
			timer += Time.deltaTime;
			
			if(timer >= 1.6f){
				iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 0.1f));
				flg = false;	
			}
		}

	}

}
