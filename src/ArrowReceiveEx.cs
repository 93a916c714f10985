/*
 * Launches the Player toward an arrow's target using a fixed index built once. Start reads the
 * ArrowProps id of every object tagged redarrowAll or bluearrowAll into one dictionary per tag.
 * onHit looks up the pair, briefly tweens to the arrow's x and y, and clears the velocity. It then
 * sets the velocity to six times the arrow-to-target offset and adds a spin impulse. Entries are
 * never removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrowReceiveEx : MonoBehaviour {

	// Dictionary<IDを表すキー，ArrowData>
	Dictionary<string, ArrowData> redArrowList;
	Dictionary<string, ArrowData> blueArrowList;

	void Start () {
		SetArrowData();
	}

	// 矢印のデータを取得してDictionaryにセットする
	void SetArrowData(){
		redArrowList = new Dictionary<string, ArrowData>(); 
		blueArrowList = new Dictionary<string, ArrowData>(); 

		GameObject[] redElementList = GameObject.FindGameObjectsWithTag ("redarrowAll");
		GameObject[] blueElementList = GameObject.FindGameObjectsWithTag ("bluearrowAll");

		foreach(GameObject element in redElementList){
			// The dictionary is chosen by the object's tag, not by props.color.
			ArrowProps props = element.GetComponent<ArrowProps>();
			ArrowData data = new ArrowData(props.id, props.color, element);
			// Dictionary.Add throws when two arrows under one tag share an id.
			redArrowList.Add(data.id, data);
		}

		foreach(GameObject element in blueElementList){
			ArrowProps props = element.GetComponent<ArrowProps>();
			ArrowData data = new ArrowData(props.id, props.color, element);
			blueArrowList.Add(data.id, data);
		}

	}


	/**
	*	コア通過時の処理
	*/
	public void onHit (string colorType, string id) {
		ArrowData data = null;
		if(colorType == "red"){
			redArrowList.TryGetValue(id, out data);
		}else if(colorType == "blue"){
			blueArrowList.TryGetValue(id, out data);
		}

		// セットされていないIDのアローを受け取った場合
		if(data == null){
			// Ids not indexed at Start, and colours other than "red" or "blue", end here without
			// moving the Player.
			return;
		}
		

		// コアにぶつかる前に移動速度をゼロにする
		float toX = data.arrow.transform.position.x;
		float toY = data.arrow.transform.position.y;

		// 速度を引き継がないために最初に速度を止める
		iTween.MoveTo(this.gameObject, iTween.Hash("x", toX, "y", toY, "time", 0.05f, "easetype", iTween.EaseType.easeOutQuint));
		this.rigidbody.velocity = Vector3.zero;

		// target方向に移動
		float defVelX = data.arrowTarget.transform.position.x - data.arrow.transform.position.x;
		float defVelY = data.arrowTarget.transform.position.y - data.arrow.transform.position.y;
		float defVelZ = data.arrowTarget.transform.position.z - data.arrow.transform.position.z;
		// A target 3 units in front of its arrow on z gives a z velocity of 18.
		this.rigidbody.velocity = new Vector3 (defVelX * 6, defVelY * 6, defVelZ * 6);
		
		// 回転
		this.rigidbody.AddTorque(5, 5, 5, ForceMode.Impulse);
	}

	// Dictionaryに格納するデータ
	private class ArrowData {
		public string id;
		public string color;
		public GameObject arrow;
		public GameObject arrowTarget;

		public ArrowData(string _id, string _color, GameObject _arrow){
			id = _id;
			color = _color;
			arrow = _arrow;
			// Each arrow must have a direct child named "arrowTarget", or Find returns null and
			// reading gameObject throws.
			arrowTarget = arrow.transform.Find("arrowTarget").gameObject;
		}
	}
}
