/*
 * Moves the object forever in local space to height y and back at constant speed, each leg lasting
 * time seconds.
 */
using UnityEngine;


public class gameover_move_tate : MonoBehaviour {

	public  float y = 175f;
	public  float  time = 1.0f;
	

	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash("y",y,"islocal",true,"time",time,"looptype", iTween.LoopType.pingPong,"easetype", iTween.EaseType.linear)); 

	}
	
	
	void Update () {
	
	}
}
