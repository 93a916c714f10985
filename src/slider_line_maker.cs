/*
 * Moves this object along the WayPointPath named pathName with an iTween MoveTo over time seconds.
 * It also makes the rigidbody kinematic so forces do not move it, and destroys the object at twice
 * the tween time, which is 4 s with the default.
 */
using UnityEngine;

public class slider_line_maker : MonoBehaviour {
	public string tweenName;
	public string pathName;
	public bool moveToPath=true;
	public float time=2f;
	public iTween.EaseType easeType=iTween.EaseType.easeOutSine;


	private float DestroyTime;

	
	void Start () {
	//Tween移動開始
		iTween.MoveTo (gameObject, iTween.Hash (	"name",tweenName,"path",WayPointPath.Get (pathName).path,	"movetopath",moveToPath,"time",time,	"easetype",easeType));
	//生成後自動破棄までの時間
		DestroyTime=time*2;
	//リジッドボディをキネマティックに
		rigidbody.isKinematic=true;
	}
	
	void Update () {
	//生成後自動破棄時間をカウント
		DestroyTime-=Time.deltaTime;
	//破棄時間を切ったら
		if (DestroyTime<=0) {
		//自分を破棄
			Destroy(gameObject);
		}
	}
}
