/*
 * Plays a one-shot move to local height y once the player is below this object and to the right of
 * a point 10 units to its left.
 */
using UnityEngine;
using DaikonForge.Tween;

public class MoveToBoard_jouge : MonoBehaviour {

	GameObject player;
	public float y;
	public float  time;
	public float Player_x;
	bool flg = false;
	private Tween<Vector3> tweenMove;

	void Start () {
		player=GameObject.FindGameObjectWithTag("Player");
		
		// The tween is built here but only played from Update; it keeps the current local x and z.
		tweenMove = transform.TweenMoveTo( new Vector3( transform.localPosition.x, y, transform.localPosition.z), true)
			.SetDuration (time);
	}

	void Update () {
		if(player==null)return;
		// flg stays true after the first play, so the move starts only once.
		if(!flg){
			if(player.transform.position.y<transform.position.y){
				if(player.transform.position.x> transform.position.x-10.0f){
				tweenMove.Play();
					flg =true;
				}
			}
		}

	}

}
