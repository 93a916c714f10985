/*
 * While the left side is held, each frame snaps this object back to zero rotation and its starting
 * local position, spawns a child effect and messages the player. Holding past two seconds swaps
 * the player's power-output components; releasing resets the hold timer.
 */
using UnityEngine;
public class U_rotate_blue_2 : MonoBehaviour {

	private float start_x;
	private float start_y;
	private GameObject moyamoya_01_2;
	private float timer;
	private GameObject player;
	// Use this for initialization
	void Start () {
		// Captured once, so every press returns the object here.
		start_x = gameObject.transform.localPosition.x;
		start_y = gameObject.transform.localPosition.y;
		moyamoya_01_2 = (GameObject)Resources.Load("Prefab/effect/moyamoya_01_2");
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if(InputManager.PressLeftSide())
		{
			
			iTween.RotateTo( gameObject, iTween.Hash( "x", 0 ,"y", 0 ,"z",0, "time", 0.1f));
			iTween.MoveTo( gameObject, iTween.Hash( "x",start_x,"y",start_y,"time", 0.1f, "isLocal", true));
			GameObject moyamoya = (GameObject)Instantiate(moyamoya_01_2, gameObject.transform.position, Quaternion.identity);
			moyamoya.transform.parent = gameObject.transform;
			timer += Time.deltaTime;
			player.SendMessage("U_rotare_eff_blue");
			// Still true on later held frames, so the swap and message repeat.
			if(timer > 2)
			{
				player.GetComponent<opening_power_output_red>().enabled = false;
				player.GetComponent<opening_power_output>().enabled = true;
				player.SendMessage("U_rotare_eff_blue_2");
			}
		}
		
		if(InputManager.ReleaseLeftSide())
		{
			timer = 0.0f;
		}
	}
}
