/*
 * Does the same one-shot move to local height y as MoveToBoard_jouge, but only while the player's
 * world y is above 421.
 */
using UnityEngine;
using DaikonForge.Tween;

public class MoveToBoard_jouge_lust : MonoBehaviour {

	GameObject player;
	public float y;
	public float  time;
	public float Player_x;
	bool flg = false;
	Tween<Vector3> tweenMove;
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player");

		tweenMove = transform.TweenMoveTo( new Vector3( transform.localPosition.x, y, transform.localPosition.z), true)
			.SetDuration (time);
	}

	void Update () {

		if(player==null)return;
		// For example, a player at y 430 who is below a board at y 500 and inside the x window
		// starts the move. At y 400 nothing happens.
		if((player.transform.position.y)>421.0f){
		if(!flg){
			if(player.transform.position.y<transform.position.y){
				if(player.transform.position.x> transform.position.x-10.0f){			tweenMove.Play();
			flg=true;
				}
			}
		}

		}

	}
}
