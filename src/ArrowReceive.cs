/*
 * Launches the object it sits on toward the target that belongs to a hit arrow. Start caches every
 * arrow and target by tag once. onHit then finds the pair whose names end in "_" plus the id,
 * tweens briefly to the arrow's x and y, and clears the velocity. It then sets the velocity to six
 * times the arrow-to-target offset and adds a spin impulse.
 */
using UnityEngine;

public class ArrowReceive : MonoBehaviour {

	GameObject[] redArrowList;
	GameObject[] redArrowTargetList;
	GameObject[] blueArrowList;
	GameObject[] blueArrowTargetList;

	void Start () {
		// The lists are fixed at this point; objects created later are seen only after another
		// GetObjList call.
		GetObjList();
	}

	/**
	*	コア通過時の処理
	*/
	public void onHit (string colorType, string id) {
		GameObject arrow = null;
		GameObject arrowTarget = null;

		if(colorType == "red"){
			// Any colour other than "red" uses the blue lists.
			arrow = FindFromList(redArrowList, "redarrow", id);
			arrowTarget = FindFromList(redArrowTargetList, "redarrow_target", id);
		}else{
			arrow = FindFromList(blueArrowList, "bluearrow", id);
			arrowTarget = FindFromList(blueArrowTargetList, "bluearrow_target", id);
		}
	
		// コアにぶつかる前に移動速度をゼロにする
		float toX = arrow.transform.position.x;
		float toY = arrow.transform.position.y;

		// 速度を引き継がないために最初に速度を止める
		iTween.MoveTo(this.gameObject, iTween.Hash("x", toX, "y", toY, "time", 0.05f, "easetype", iTween.EaseType.easeOutQuint));
		this.rigidbody.velocity = Vector3.zero;

		// target方向に移動
		float defVelX = arrowTarget.transform.position.x - arrow.transform.position.x;
		float defVelY = arrowTarget.transform.position.y - arrow.transform.position.y;
		float defVelZ = arrowTarget.transform.position.z - arrow.transform.position.z;
		// The launch speed scales with distance: a target 2 units to the right of its arrow gives
		// an x velocity of 12.
		this.rigidbody.velocity = new Vector3 (defVelX * 6, defVelY * 6, defVelZ * 6);
		
		// 回転
		this.rigidbody.AddTorque(5, 5, 5, ForceMode.Impulse);
	}
	

	// 同じIDの矢印を探す
	GameObject FindFromList (GameObject[] list, string baseName, string id) {
		// Entries destroyed since caching compare equal to null and are skipped; null is returned
		// when no name matches.
		foreach(GameObject obj in list){

			// この矢印は消滅している
			if(obj == null){ continue; }

			// 見つかった
			if(obj.name == baseName + "_" + id){
				return obj;
			}
		}
		
		return null;
	}

	public void GetObjList () {
		redArrowList = GameObject.FindGameObjectsWithTag ("redarrow");
		redArrowTargetList = GameObject.FindGameObjectsWithTag ("redarrowTarget");
		blueArrowList = GameObject.FindGameObjectsWithTag ("bluearrow");
		blueArrowTargetList = GameObject.FindGameObjectsWithTag ("bluearrowTarget");
	}
}
