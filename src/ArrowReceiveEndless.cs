/*
 * Launches the Player toward an arrow's target on endless stages while tracking which arrows still
 * exist. Start finds the gimmick manager, then indexes every object tagged redarrowAll or
 * bluearrowAll by its ArrowProps id, in one dictionary per colour. It also registers a destroy
 * callback on each. When an arrow is destroyed the callback removes its entry and asks the gimmick
 * manager to drop a replacement named from its colour and id. onHit looks up the pair and applies
 * the same stop-then-launch motion as ArrowReceive, ignoring ids it does not hold.
 */
using UnityEngine;
using System.Collections.Generic;


public class ArrowReceiveEndless : MonoBehaviour {

	// Dictionary<IDを表すキー，ArrowData>
	Dictionary<string, ArrowData> redArrowList;
	Dictionary<string, ArrowData> blueArrowList;

	// ギミック管理クラス
	end_less_Gmmick_instanceEx gimmickInstance;

	void Start () {
		// Requires an object named "Gimmick_instance" carrying end_less_Gmmick_instanceEx before
		// SetArrowData runs.
		gimmickInstance = GameObject.Find("Gimmick_instance").GetComponent<end_less_Gmmick_instanceEx>();
		SetArrowData();
	}

	// 矢印のデータを取得してDictionaryにセットする
	void SetArrowData(){
		redArrowList = new Dictionary<string, ArrowData>(); 
		blueArrowList = new Dictionary<string, ArrowData>(); 

		GameObject[] redElementList = GameObject.FindGameObjectsWithTag ("redarrowAll");
		GameObject[] blueElementList = GameObject.FindGameObjectsWithTag ("bluearrowAll");

		foreach(GameObject element in redElementList){
			// Objects from both tags go through AddToList, which files each one by its own
			// ArrowProps colour.
			AddToList(element);
		}
		foreach(GameObject element in blueElementList){
			AddToList(element);
		}
	}


	/**
	*	コア通過時の処理
	*/
	public void onHit (string colorType, string id) {
		ArrowData data = null;
		if(colorType == "red"){
			// A colour other than "red" or "blue" leaves data null and ends the call below.
			redArrowList.TryGetValue(id, out data);
		}else if(colorType == "blue"){
			blueArrowList.TryGetValue(id, out data);
		}

		// セットされていないIDのアローを受け取った場合
		if (data == null) {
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
		// Velocity is six times the arrow-to-target offset, so a target 1 unit above its arrow
		// gives a y velocity of 6.
		this.rigidbody.velocity = new Vector3 (defVelX * 6, defVelY * 6, defVelZ * 6);
		
		// 回転
		this.rigidbody.AddTorque(5, 5, 5, ForceMode.Impulse);
	}



	// ギミックが消滅した時
	void OnDestroyedGimmick(string id, string color){
		// Removing the entry first means a later onHit for this id is ignored.
		RemoveFromList(id, color);
		// The gimmick name is colour plus "arrowEndless" plus a two-digit id: color "red" and id
		// "7" give "redarrowEndless07". int.Parse throws for an id that is not a whole number.
		gimmickInstance.DropGimmick(color + string.Format("arrowEndless{0:00}", int.Parse(id)));
	}

	// これから管理する矢印をDictionaryに格納
	public void AddToList(GameObject obj){
		// Public so arrows spawned later can be tracked. The callback is registered even when the
		// colour is neither red nor blue, in which case no entry is stored.
		ArrowProps props = obj.GetComponent<ArrowProps>();

		// コールバックメソッドを格納
		props.SetOnDestroyedCallback(OnDestroyedGimmick);

		ArrowData data = new ArrowData(props.id, props.color, obj);

		if(props.color == "red"){
			// Dictionary.Add throws on a second arrow with the same id in one colour.
			redArrowList.Add(data.id, data);
		}

		if(props.color == "blue"){
			blueArrowList.Add(data.id, data);
		}
	}

	void RemoveFromList(string id, string color){
		if(color == "red"){
			redArrowList.Remove(id);
		}

		if(color == "blue"){
			blueArrowList.Remove(id);
		}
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
			// Each arrow needs a direct child named "arrowTarget"; Transform.Find returns null
			// otherwise and reading gameObject from it throws.
			arrowTarget = arrow.transform.Find("arrowTarget").gameObject;
		}
	}
}
