/*
 * Runs the stage-clear sequence once this object rises above the clear_plane's height. Start plays
 * BGM 4, finds the scene objects and loads the Complete and Eff_Water_2 prefabs. From the first
 * frame above the goal, Update lifts and spins the object, counts timer down and sends Result to
 * GameController every frame; Complete_flg limits the music change, spawned effects and disabling
 * of player controls to that first frame. Once 3 s have passed and InputManager.Release() is true,
 * it plays a sound and fades to the sgage_select scene.
 */
using UnityEngine;

public class tmp_goal_slaider_tmp : MonoBehaviour {

	
	private GUISkin customSkin;
	
	private bool cleared = false;
	private GameObject clear_plane;
	private GameObject GameController;
	private GameObject MainCamera;
	

	private GameObject Camera2;
	
	private GameObject Complete;
	
	
	private float goalpoint;
	private float y;
	
	private bool Complete_flg=false;
	

	private float timer=3f;
	
	private GameObject Eff_Water_2;
	private GameObject clear_effect;
	
	
	private GameObject U_00;
	private GameObject U_01;
	
	private GameObject player;
	
	private GameObject red_power,blue_power;
	


	void Start () {
		SoundManager.Instance.PlayBGM (4);
		clear_plane=GameObject.Find("clear_plane");
		clear_effect=GameObject.Find("clear_plane/clear_effect");
		GameController =GameObject.FindGameObjectWithTag("GameController");
		// The goal height is read once at Start, so moving clear_plane later does not change it.
		goalpoint= clear_plane.transform.position.y;
		MainCamera=GameObject.FindGameObjectWithTag("MainCamera");
		Camera2=GameObject.Find("Camera2");
		
		
		Complete =(GameObject)Resources.Load("Complete");
		Eff_Water_2 = (GameObject)Resources.Load ("Prefab/effect/Eff_Water_2");
		
		U_00=GameObject.Find("Main Camera/U_00");
		U_01=GameObject.Find("Main Camera/U_01");
		
		player=GameObject.FindGameObjectWithTag("Player");
		blue_power=GameObject.Find("blue_power");
		red_power=GameObject.Find("red_power");
		
		
	}
	
	void Update () {
		y=gameObject.transform.position.y;
		if(y>goalpoint){
				// Gravity is off and a constant upward force is added each frame, so the object
				// keeps rising while above the goal.
				rigidbody.useGravity=false;
				transform.Rotate(0.01f, 0.01f, 0.01f);
				rigidbody.AddForce(Vector3.up*33);
				timer-=Time.deltaTime;
				GameController.SendMessage("Result");
			
			if(Complete_flg==false){
				SoundManager.Instance.StopBGM ();
				SoundManager.Instance.PlaySE (1);
				SoundManager.Instance.PlayBGM (1);
				
				// Complete is replaced by the spawned copy, which is parented to Camera2 3.2 units
				// below its origin.
				Complete = (GameObject)Instantiate(Complete,Camera2.transform.position, Quaternion.identity);
				Complete.transform.parent=Camera2.transform;
				Complete.transform.localPosition=new Vector3(0,-3.2f,0);
				Complete.transform.localRotation=Quaternion.identity;
				
				// Five water effects are placed under clear_effect, 12 units apart on x from 63.2
				// down to 15.2; each Instantiate copies whatever Eff_Water_2 holds at that point,
				// which is the previous copy after the first.
				Eff_Water_2=(GameObject)Instantiate(Eff_Water_2,clear_effect.transform.position, Quaternion.identity);
				Eff_Water_2.transform.parent=clear_effect.transform;
				Eff_Water_2.transform.localPosition=new Vector3(63.20f,-55.55f,-40.30f);
				Eff_Water_2.transform.localRotation=Quaternion.identity;

				Eff_Water_2=(GameObject)Instantiate(Eff_Water_2,clear_effect.transform.position, Quaternion.identity);
				Eff_Water_2.transform.parent=clear_effect.transform;
				Eff_Water_2.transform.localPosition=new Vector3(51.20f,-55.55f,-40.30f);
				Eff_Water_2.transform.localRotation=Quaternion.identity;
				
				Eff_Water_2=(GameObject)Instantiate(Eff_Water_2,clear_effect.transform.position, Quaternion.identity);
				Eff_Water_2.transform.parent=clear_effect.transform;
				Eff_Water_2.transform.localPosition=new Vector3(39.20f,-55.55f,-40.30f);
				Eff_Water_2.transform.localRotation=Quaternion.identity;
				
				Eff_Water_2=(GameObject)Instantiate(Eff_Water_2,clear_effect.transform.position, Quaternion.identity);
				Eff_Water_2.transform.parent=clear_effect.transform;
				Eff_Water_2.transform.localPosition=new Vector3(27.20f,-55.55f,-40.30f);
				Eff_Water_2.transform.localRotation=Quaternion.identity;
				
				Eff_Water_2=(GameObject)Instantiate(Eff_Water_2,clear_effect.transform.position, Quaternion.identity);
				Eff_Water_2.transform.parent=clear_effect.transform;
				Eff_Water_2.transform.localPosition=new Vector3(15.20f,-55.55f,-40.30f);
				Eff_Water_2.transform.localRotation=Quaternion.identity;
				
				Complete_flg=true;
				Destroy(U_00);
				Destroy(U_01);
				
				// Turns off the player's power_output_2 component and hides, disables and shrinks
				// both power objects so they no longer show or collide.
				player.GetComponent<power_output_2>().enabled=false;
				


				red_power.renderer.enabled=false;
				red_power.collider.enabled=false;
				red_power.transform.localScale=new Vector3(0.1f,0.1f,0.1f);
				blue_power.renderer.enabled=false;
				blue_power.collider.enabled=false;
				blue_power.transform.localScale=new Vector3(0.1f,0.1f,0.1f);
			
			}
			
			// timer counts down only while above the goal, so input is accepted 3 s after crossing
			// it.
			if(this.timer<=0 && InputManager.Release())
			{
			    this.cleared= true;
				SoundManager.Instance.PlaySE (SoundManager.SEFILE.SEFILE_21);
				FadeManager.Instance.LoadLevel("sgage_select",1.5f);
			}

		}
	}
}
