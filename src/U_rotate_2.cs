/*
 * While the right side is held, tweens the object back to zero rotation and its starting local
 * position over 0.1 s, spawns an effect parented to it and messages the player each frame. Held
 * time accumulates in timer; past two seconds the player's opening_power_output_red component is
 * enabled and a second message is sent. Release resets the timer.
 */
using UnityEngine;

public class U_rotate_2 : MonoBehaviour {
	float start_x;
	float start_y;
	GameObject moyamoya_00_2;
	
	float timer;
	
	GameObject player;
	
	
	// Use this for initialization
	void Start () {
		
		start_x = gameObject.transform.localPosition.x;
		start_y = gameObject.transform.localPosition.y;
		
		moyamoya_00_2 = (GameObject)Resources.Load("Prefab/effect/moyamoya_00_2");
		player = GameObject.FindGameObjectWithTag("Player");
		
	}
	
	// Update is called once per frame
	void Update () {
		if( InputManager.PressRightSide() ) {
			iTween.RotateTo(gameObject,iTween.Hash("x",0,"y",0,"z",0,"time",0.1f));
			iTween.MoveTo(gameObject,iTween.Hash("x",start_x,"y",start_y,"time",0.1f,"isLocal",true));
			
			GameObject moyamoya = (GameObject)Instantiate(moyamoya_00_2, gameObject.transform.position,Quaternion.identity) ;
			moyamoya.transform.parent = gameObject.transform;
			timer += Time.deltaTime;
			player.SendMessage("U_rotare_eff");
			if(timer > 2f){
				player.GetComponent<opening_power_output_red> ().enabled  = true;
				player.SendMessage("U_rotare_eff_2");
				
			}
		}
		
		if( InputManager.ReleaseRightSide() ) {
			timer = 0;
		}
	}
}
