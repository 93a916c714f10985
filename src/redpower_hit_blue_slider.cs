/*
 * Watches for trigger contact with twenty slider cores named by exact string. Each hit plays sound
 * effect 15 and sends a numbered hit message to this object and its ancestors. After a hit, Update
 * waits until the player carries an iTween component while red_power's local x scale is under 1.
 * It then sends one exit message and disarms.
 */
using UnityEngine;

public class redpower_hit_blue_slider : MonoBehaviour {
	redpower_hit_blue_slinder_recive tween_end;
	GameObject red_power;
	GameObject player;
	/// <summary>
	/// Set by any core hit and cleared after the exit message, so a run of hits yields one exit
	/// message.
	/// </summary>
	bool flg=false;
	// Use this for initialization
	void Start () {
		// An active object named red_power must exist at Start, because Update reads its scale
		// every frame after a hit.
		red_power=GameObject.Find("red_power");
		player=GameObject.FindWithTag ("Player");

		tween_end=GameObject.FindGameObjectWithTag ("Player").GetComponent<redpower_hit_blue_slinder_recive>();
	}
	
	// Update is called once per frame
	void Update () {
		// iTween adds its component to the player while one of its tweens runs there, so the exit
		// waits for such a tween.
		if((player.GetComponent<iTween>()!=null)&&flg==true){

			// A local x scale under 1, for example 0.8, sends the exit. A scale of 1.0 or more
			// keeps waiting.
			if(red_power.transform.localScale.x < 1.0f){
				SendMessageUpwards("onRedpowerBlueSlinderHitExit");
				flg=false;
			}
		}


	}

	/// <summary>
	/// Names must match exactly, so a copy with a (Clone) suffix fires nothing. The names are
	/// distinct, so at most one branch runs per contact.
	/// </summary>
	private void OnTriggerEnter(Collider other) {

			
		if( other.gameObject.name == "blue_slider_core_00" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_00");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_01" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_01");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_02" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_02");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_03" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_03");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_04" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_04");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_05" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_05");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_06" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_06");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_07" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_07");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_08" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_08");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_09" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_09");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_10" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_10");
			flg=true;
		}

		// Cores 11 to 19 follow the same pattern. A new core needs its own branch and a receiver
		// method of the matching name.
		if( other.gameObject.name == "blue_slider_core_11" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_11");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_12" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_12");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_13" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_13");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_14" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_14");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_15" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_15");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_16" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_16");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_17" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_17");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_18" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_18");
			flg=true;
		}
		if( other.gameObject.name == "blue_slider_core_19" ){
			SoundManager.Instance.PlaySE(15);
			SendMessageUpwards("onRedpowerBlueSlinderHit_19");
			flg=true;
		}

	}
}
