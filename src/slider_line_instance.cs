/*
 * Loads a prefab named by slider_line_text from Resources under Prefab/Gimmick/slider/, spawns one
 * copy here at Start and another each time the 2.5 s timer runs out; slider_line is overwritten
 * with each new copy.
 */
using UnityEngine;

public class slider_line_instance : MonoBehaviour {
	//生成するものを選択するインスペクタ
	public GameObject slider_line;

	//生成物置き場
	private GameObject slider_line_base;
	
	public string slider_line_text;

	float instance_time=2.5f;

	void Start () {
	//文字列から読み込む
		slider_line_base=(GameObject)Resources.Load ("Prefab/Gimmick/slider/"+slider_line_text);
		//生成
		slider_line = (GameObject)Instantiate (slider_line_base, transform.position, Quaternion.identity);
	}
	
	
	void Update () {
	//時間カウント
		instance_time-=Time.deltaTime;
	//タイマーが0を切ったら
		if (instance_time<=0) {
		//ライン生成
			slider_line = (GameObject)Instantiate (slider_line_base, transform.position, Quaternion.identity);
		//タイマーを戻す
			instance_time=2.5f;
		}
	}
}
