/*
 * Places a rotating light effect on the player in the stage-select scene and shows only as many of
 * its fourteen light objects as the saved StageOpenStateNum allows. Start finds the lights by
 * scene name and hides those past the open count. Update keeps this object at the player's
 * position and spins it while flg is false. PlayerStop and PlayerMove only toggle flg;
 * light_effect_move sends messages with these names to the High_Spec object.
 */
using UnityEngine;

public class StageSelect_HighSpeceffect : MonoBehaviour {
	
	
	/// <summary>
	/// Must be assigned in the Inspector; Update reads its position every frame.
	/// </summary>
	public GameObject player;
	private Vector3 PlayerPosition;
	
	/// <summary>
	/// While false, Update rotates this object; PlayerStop sets it and PlayerMove clears it.
	/// </summary>
	private bool flg = false;
	
	/// <summary>
	/// Lights in display order; a light stays active only when its place in this order is no
	/// greater than StageOpenStateNum.
	/// </summary>
	private GameObject red_light_5,red_light_10,red_light_15,red_light_20;
	private GameObject blue_light_25,blue_light_30,blue_light_35,blue_light_40;
	private GameObject red_light_45,red_light_50,blue_light_55,blue_light_60;
	private GameObject red_light_65,red_light_70;
	
	private int StageOpenStateNum;
	
	void Start () {
		red_light_5=GameObject.Find("red_light_5");
		red_light_10=GameObject.Find("red_light_10");
		red_light_15=GameObject.Find("red_light_15");
		red_light_20=GameObject.Find("red_light_20");
		blue_light_25=GameObject.Find("blue_light_25");
		blue_light_30=GameObject.Find("blue_light_30");
		blue_light_35=GameObject.Find("blue_light_35");
		blue_light_40=GameObject.Find("blue_light_40");
		red_light_45=GameObject.Find("red_light_45");
		red_light_50=GameObject.Find("red_light_50");
		blue_light_55=GameObject.Find("blue_light_55");
		blue_light_60=GameObject.Find("blue_light_60");
		red_light_65=GameObject.Find("red_light_65");
		red_light_70=GameObject.Find("red_light_70");
		
		// A missing key reads as 0, which hides every light.
		StageOpenStateNum=PlayerPrefs.GetInt("StageOpenStateNum");
		
		// Each branch hides the lights from position StageOpenStateNum plus one onward. Example: 3
		// falls into the < 4 branch and hides red_light_20 through red_light_70, leaving
		// red_light_5, 10 and 15 on; 14 or more hides none, and a negative value hides all.
		if(StageOpenStateNum < 1){
			red_light_5.SetActive(false);
			red_light_10.SetActive(false);
			red_light_15.SetActive(false);
			red_light_20.SetActive(false);
			blue_light_25.SetActive(false);
			blue_light_30.SetActive(false);
			blue_light_35.SetActive(false);
			blue_light_40.SetActive(false);
			red_light_45.SetActive(false);
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 2){
			red_light_10.SetActive(false);
			red_light_15.SetActive(false);
			red_light_20.SetActive(false);
			blue_light_25.SetActive(false);
			blue_light_30.SetActive(false);
			blue_light_35.SetActive(false);
			blue_light_40.SetActive(false);
			red_light_45.SetActive(false);
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 3){
			red_light_15.SetActive(false);
			red_light_20.SetActive(false);
			blue_light_25.SetActive(false);
			blue_light_30.SetActive(false);
			blue_light_35.SetActive(false);
			blue_light_40.SetActive(false);
			red_light_45.SetActive(false);
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 4){
			red_light_20.SetActive(false);
			blue_light_25.SetActive(false);
			blue_light_30.SetActive(false);
			blue_light_35.SetActive(false);
			blue_light_40.SetActive(false);
			red_light_45.SetActive(false);
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 5){
			blue_light_25.SetActive(false);
			blue_light_30.SetActive(false);
			blue_light_35.SetActive(false);
			blue_light_40.SetActive(false);
			red_light_45.SetActive(false);
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 6){
			blue_light_30.SetActive(false);
			blue_light_35.SetActive(false);
			blue_light_40.SetActive(false);
			red_light_45.SetActive(false);
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 7){
			blue_light_35.SetActive(false);
			blue_light_40.SetActive(false);
			red_light_45.SetActive(false);
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 8){
			blue_light_40.SetActive(false);
			red_light_45.SetActive(false);
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 9){
			red_light_45.SetActive(false);
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 10){
			red_light_50.SetActive(false);
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 11){
			blue_light_55.SetActive(false);
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 12){
			blue_light_60.SetActive(false);
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 13){
			red_light_65.SetActive(false);
			red_light_70.SetActive(false);
		}else if(StageOpenStateNum < 14){
			red_light_70.SetActive(false);
		}
	}
	
	
	void Update () {
		// Follows the player by copying its world position every frame.
		PlayerPosition=player.gameObject.transform.position;
		gameObject.transform.position=PlayerPosition;
		
		// Rotates one degree about the Y axis per frame, so the spin speed depends on the frame
		// rate.
		if(flg==false){
			Vector3 v=new Vector3(0f,1f,0f);
			transform.Rotate(v);
		}
		
		
	}
	
	/// <summary>
	/// light_effect_move sends this name when the player's position differs from its sampled one;
	/// it halts the spin.
	/// </summary>
	public void PlayerStop(){
		flg=true;
	}
	
	/// <summary>
	/// light_effect_move sends this name when the player has not moved between samples; it resumes
	/// the spin.
	/// </summary>
	public void PlayerMove(){
		flg=false;
	}
}
