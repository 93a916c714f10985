/*
 * Counts instance_time down from 4 and spawns one SliderSphere copy at this position as the timer
 * reaches each of time0, time1 and time2, parenting each copy to this object's parent. With the
 * defaults of 3, 2 and 1, the spawns come 1, 2 and 3 s after counting starts.
 */
using UnityEngine;

public class slider_sphere : MonoBehaviour {
	
	/// <summary>
	/// The prefab that each spawn copies.
	/// </summary>
	public GameObject SliderSphere;

	/// <summary>
	/// Each flag makes its spawn happen once; a long frame that crosses two thresholds spawns both
	/// copies in that frame.
	/// </summary>
	private bool firstSpawnDone;
	private bool secondSpawnDone;
	private bool thirdSpawnDone;
	
	public float instance_time=4;
	
	public float time0=3;
	public float time1=2;
	public float time2=1;
	

	void Start () {
	}
	
	
	void Update () {
	//タイマーカウント
		instance_time-=Time.deltaTime;
	
	//time0を切ったら
		if(!firstSpawnDone &&instance_time<=time0){
		//生成
			GameObject sphere = (GameObject)Instantiate (SliderSphere, gameObject.transform.position, Quaternion.identity);
		//親にラインの親を指定（生成物のTweenを管理するため）
			sphere.transform.parent=transform.parent;
		//フラグオン
			firstSpawnDone=true;
		}
		if(!secondSpawnDone &&instance_time<=time1){
			GameObject sphere = (GameObject)Instantiate (SliderSphere, gameObject.transform.position, Quaternion.identity);
			sphere.transform.parent=transform.parent;
			secondSpawnDone=true;
		}
		if(!thirdSpawnDone &&instance_time<=time2){
			GameObject sphere = (GameObject)Instantiate (SliderSphere, gameObject.transform.position, Quaternion.identity);
			sphere.transform.parent=transform.parent;
			thirdSpawnDone=true;
			
		}
	}
}
