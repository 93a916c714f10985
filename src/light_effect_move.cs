/*
 * Turns this object to face the main camera each frame and uses a timer to compare the player's
 * position with a sample taken 0.05 s earlier. A matching position lengthens the TrailRenderer to
 * 2.5 s and sends PlayerMove to High_Spec; any difference shortens it to 0.6 s and sends
 * PlayerStop.
 */
using UnityEngine;

public class light_effect_move : MonoBehaviour {
	
	Camera targetCamera;
	
	bool flg;
	
	Vector3 oldPosition;
	
	GameObject player;
	GameObject High_Spec;
	
	float time=1f/10;
	
	void Start () {
		targetCamera = Camera.mainCamera;
		player=GameObject.FindWithTag("Player");
		High_Spec=GameObject.Find("High_Spec");
	}
	
	void Update () {
		transform.LookAt(targetCamera.transform.position);
		
		time-=Time.deltaTime;
		//一定時間ごとにフラグをオンにする。
		//タイマーが0を切ったらオフにする。
		if(time<=1f/20 && flg==false){
		//プレイヤーの場所を格納する。
			oldPosition=player.transform.position;
			flg=true;
		}
		if(time<=0){
			time=1;
			flg=false;
		
		    //前の場所と今の場所が一緒だったら
			if(oldPosition==player.transform.position) {
				gameObject.GetComponent<TrailRenderer>().time=2.50f;
				
				High_Spec.SendMessageUpwards ("PlayerMove");
			}
		}
		
		//前の場所と今の場所が違ったら
		if(oldPosition!=player.transform.position){
			
			gameObject.GetComponent<TrailRenderer>().time=0.6f;
			High_Spec.SendMessageUpwards ("PlayerStop");
			
		}
		
		
	}
}
