/*
 * Logs the loaded scene name through FlurryManager and follows the player. Start overwrites offset
 * with the camera's starting distance from the player. LateUpdate keeps that x and z offset but
 * places the camera a fixed 5 units above the player's y instead. Running in LateUpdate picks up
 * the player's movement from the same frame.
 */
using UnityEngine;

public class select_camera_move : MonoBehaviour {

	//player取得
	GameObject player;

	//player画面距離遅れ
	public Vector3 offset;
	float Delay_camera_x;
	float Delay_camera_y;
	float Delay_camera_z;


	void Start () {
		FlurryManager.logEvent (Application.loadedLevelName);
		player = GameObject.FindGameObjectWithTag ("Player");
		offset = transform.position - player.transform.position;
	}

	void LateUpdate () {
		transform.position = new Vector3 (player.transform.position.x + offset.x, player.transform.position.y + 5f, player.transform.position.z + offset.z);
	}
}
