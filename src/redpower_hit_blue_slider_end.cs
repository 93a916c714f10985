/*
 * Sends the tagged player one message the first time it enters this trigger, using the player
 * reference that Start caches.
 */
using UnityEngine;

public class redpower_hit_blue_slider_end : MonoBehaviour 
{
	GameObject player;

	GameObject red_power;
	/// <summary>
	/// Stays false until the first send, then blocks every later entry from sending again.
	/// </summary>
	bool flg;
	// Use this for initialization
	void Start()
	{
		player = GameObject.FindWithTag("Player");
		this.red_power = GameObject.FindWithTag("red_power");
		Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && !flg)
		{
			player.SendMessage("onRedpowerBlueSlinderHitExit_eff");
			flg = true;
		}
	}
	
}
