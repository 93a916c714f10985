/*
 * As soon as the object starts, runs an endless local ping-pong move toward x, keeping y and z;
 * each leg lasts time seconds.
 */
using UnityEngine;
using DaikonForge.Tween;

public class gameover_move_yoko : MonoBehaviour {

	public float x;
	public float  time;
	


	Tween<Vector3> tweenMove;
	void Start () {
		tweenMove = transform.TweenMoveTo( new Vector3( x, transform.localPosition.y, transform.localPosition.z), true)
			.SetDuration (time)
				.SetLoopType(TweenLoopType.Pingpong);

		tweenMove.Play ();
	}
	
	void Update () {
	
	}
	

}
