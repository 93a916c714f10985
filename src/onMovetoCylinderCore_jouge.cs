/*
 * Moves the object up and down on local y in a ping-pong loop while the held ball is stuck, and
 * pauses the loop on release.
 */
using UnityEngine;

public class onMovetoCylinderCore_jouge : MonoBehaviour {

	private bool moving;
	public float y = 175;
	public float time = 1;
	bool firstMove = true;

	void onMovetoCylinderCore(){
		if (moving)
			return;
		if (firstMove){
			// The first call clears every iTween before starting the loop, and later calls resume.
			// Pause and Resume act on all tweens, not only this object's.
			iTween.tweens.Clear(); 
			iTween.MoveTo(this.gameObject, iTween.Hash("y",y, "islocal",true,"time",time, "looptype",iTween.LoopType.pingPong, "easetype",iTween.EaseType.linear));
			firstMove = false;
		}else{
			iTween.Resume();
		}
		moving = true;
	}

	void onMovetoCylinderCore2(){
		iTween.Pause();
		moving = false;
	}

	void Update () {
	}
}
