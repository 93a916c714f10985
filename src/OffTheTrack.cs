/*
 * Handles the player leaving the track. When the player enters this trigger, it notifies the game
 * controller, spawns two effects at the player and starts an Update sequence that floats the
 * player upward under heavy drag. About 1.5 seconds in, the BGM stops. At 2.5 seconds, the scene
 * named "start_" plus the current scene name is loaded once.
 */
using UnityEngine;

public class OffTheTrack : MonoBehaviour {
	private GameObject Eff_Heal_1;
	private GameObject Eff_Heal_7_2;
	private GameObject pukupuku;
	private GameObject trail_1;
	private GameObject trail_2;
	private GameObject player;
	private GameObject camera;
	private bool flg = false;
	private bool flg2 = false;
	private float timer_a = 2.5f;
	private GameObject gameController;
	private string return_start;
	private bool bgmStop = false;
    private bool exited = false;

	// Use this for initialization
	void Start () {
		Eff_Heal_1 = (GameObject)Resources.Load("Prefab/effect/Eff_Heal_1");
		Eff_Heal_7_2 = (GameObject)Resources.Load ("Prefab/effect/Eff_Heal_7_2");
		pukupuku = (GameObject)Resources.Load("Prefab/effect/pukupuku");
		trail_1 = GameObject.Find ("trail_1");
		trail_2 = GameObject.Find ("trail_2");
		player = GameObject.FindGameObjectWithTag("Player");

		return_start = "start_"+Application.loadedLevelName;

		gameController = GameObject.FindGameObjectWithTag("GameController");
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			gameController.SendMessage("OffTheTrack");
			
			Eff_Heal_1 = (GameObject)Instantiate (Eff_Heal_1, player.transform.position, Quaternion.identity);
			pukupuku = (GameObject)Instantiate(pukupuku, player.transform.position, Quaternion.identity);
			// Parenting makes the bubble effect follow the player as it rises.
			pukupuku.transform.parent = player.transform;

			flg = true;
		}
	}

	// Update is called once per frame
	void Update () {
		if (flg) {
			// These settings are reapplied every frame while flg is set. The upward force is added
			// each frame and the drag of 8 limits the speed it builds.
			player.GetComponent<TrailRenderer>().time = 0.5f;
			trail_1.GetComponent<TrailRenderer>().time = 0.5f;
			trail_2.GetComponent<TrailRenderer>().time = 0.5f;
			player.rigidbody.useGravity = false;
			player.rigidbody.drag = 8.0f;
			player.rigidbody.angularDrag = 8.0f;
			player.rigidbody.AddForce(Vector3.up * 100f);
			timer_a -= Time.deltaTime;
			// timer_a starts at 2.5, so this fires after about 1.5 seconds and bgmStop stops it
			// repeating.
			if( bgmStop == false && timer_a <= 1.0f ) {
				SoundManager.Instance.StopBGM();
				bgmStop = true;
			}
			// exited keeps LoadLevel and the ad counter from running again in the frames before
			// the new scene replaces this one.
			if ( exited == false && timer_a <= 0f){
				Application.LoadLevel (return_start);
                AdManager.Instance.CountUp();
                exited = true;
			}
		}
	}
}
