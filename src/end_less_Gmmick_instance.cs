/*
 * Builds an endless upward run of gimmicks for the player in two lanes, left and right, taking
 * turns. Start loads prefab templates from Resources into per-side arrays. Each frame, Update
 * picks one prefab based on the current state and instantiates it when five or fewer gimmicks are
 * tracked, then prunes entries. Every spawn raises that lane's height by a fixed step and appends
 * the clone to a list whose size GimmicksNum mirrors. DropGimmick removes gimmicks by name, and
 * the state moves to harder spawn mixes and finally to rising Time.timeScale.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class end_less_Gmmick_instance : MonoBehaviour {

	// 定数
	/// <summary>
	/// ブルースライダの数の８
	/// </summary>
	private const int blueSliderNum = 8;

	/// <summary>
	/// ギミックのジェネレートのｙ座標からプレイヤのｙ座標を引いた領域
	/// に入ったギミックの削除
	/// </summary>
	private const float destroyDist = 15.0f;

	/// <summary>
	/// プレイヤのゲームオブジェクト
	/// </summary>
	GameObject player;

	/// <summary>
	/// 左右、合わせたギミックの生成回数
	/// </summary>
	int LRCount = 0;

	/// <summary>
	/// 現在、ゲーム上に存在するギミック
	/// </summary>
	int GimmicksNum = 0;


	// 基板生成位置
	/// <summary>
	/// 左幅
	/// </summary>
	float L_width = 0;
	/// <summary>
	/// 左の高さ（上昇していく）
	/// </summary>
	float L_high = 45;
	/// <summary>
	/// 左の回転
	/// </summary>
	float L_Rotate = -50;
	/// <summary>
	/// 右の高さ（上昇していく）
	/// </summary>
	float R_high = 52.5f;
	/// <summary>
	/// 右幅
	/// </summary>
	float R_width = 20;
	/// <summary>
	/// 右の回転
	/// </summary>
	float R_Rotate = 50;

	/// <summary>
	/// ゲームのスピード
	/// </summary>
	float gamespeed = 1.0f;
	/// <summary>
	/// ゲームのスピードを変更する、回数の間隔
	/// </summary>
	int gamespeed_add_count = 10;


	// プレファブの配列
	GameObject[] redboardsL;
	/// <summary>
	/// Each kind's left and right halves come from alternating resource ids: even ids fill the L
	/// array and odd ids fill the R array, at index id / 2.
	/// </summary>
	GameObject[] redboardsR;
	/// <summary>
	/// Round-robin indices into the prefab arrays; each spawn advances one and wraps it to 0 at the
	/// array length, so three boards per side cycle 0, 1, 2, 0.
	/// </summary>
	int redboard_NumL = 0;
	int redboard_NumR = 0;
	GameObject[] blueboardsL;
	GameObject[] blueboardsR;
	int blueboard_NumL = 0;
	int blueboard_NumR = 0;
	/// <summary>
	/// Red arrows have no left/right split: both lanes share this array and this one index.
	/// </summary>
	GameObject[] redarrows;
	int redarrow_Num = 0;
	GameObject[] bluearrows;
	int bluearrow_Num = 0;
	GameObject[] blueslidersL;
	GameObject[] blueslidersR;
	int blueslider_NumL = 0;
	int blueslider_NumR = 0;

	/// <summary>
	/// ブルースライダ操作スクリプト
	/// </summary>
	redpower_hit_blue_slinder_recive sliderRecieve;

	/// <summary>
	/// 画面上に存在するギミックのリスト
	/// </summary>
	List<GameObject> activeGimmiks;

	/// <summary>
	/// 乱数格納用
	/// </summary>
	private float random_A;

	/// <summary>
	/// 開始時のステージ
	/// </summary>
	public int initialState = 0;

	/// <summary>
	/// 現在の状態
	/// 
	/// 0 : Lv0
	/// 1 : Lv1
	/// 2 : Lv2
	/// 3 : Lv2 + SpeedUp
	/// 10 : Lv10
	/// 11 : Lv11
	/// 12 : Lv12
	/// 13 : Lv12 + SpeedUp
	/// 
	/// 90 : DebugSlider
	/// 91 : DebugRedBoard
	/// 92 : DebugBlueBoard
	/// 93 : DebugBoard
	/// 94 : DebugRedArrow
	/// 95 : DebugBlueArrow
	/// 96 : DebugArrow
	/// </summary>
	private int state;

	/// <summary>
	/// 基盤のステータスチェンジ用
	/// </summary>
	BoardReceive boardRecieve;

	/// <summary>
	/// 矢印のステータスチェンジ用
	/// </summary>
	ArrowReceive arrowRecieve;

	/// <summary>
	/// 生成するギミックの装填場のプールの場所
	/// </summary>
	private Vector3 poolPos;

	// Use this for initialization
	void Start () {
		//<summary>
		// オブジェクトの取得
		//</summary>
		player = GameObject.FindGameObjectWithTag("Player");

		//<summary>
		// スクリプトの取得
		//</summary>
		boardRecieve= player.GetComponent<BoardReceive>();
		// Needs an object tagged Player that carries these components; every board and arrow spawn
		// calls into them.
		arrowRecieve = player.GetComponent<ArrowReceive>();

		//<summary>
		// ステージの初期化
		//</summary>
		state = initialState;
		// Time.timeScale is global, so this sets the speed for the whole scene; SpeedUp later
		// raises it in 0.1 steps.
		Time.timeScale = gamespeed;

		//<summary>
		// ギミックの数の初期化
		//</summary>
		redboard_NumL = 0;
		blueboard_NumR = 0;
		redarrow_Num = 0;
		bluearrow_Num = 0;
		blueslider_NumL = 0;
		blueslider_NumR = 0;

		// Starting at 6 keeps Update from spawning until the count falls to 5; it drops only when
		// CheckDestroy or DropGimmick removes a list entry, such as one of the red boards
		// registered below.
		GimmicksNum = 6;

		//<summary>
		// ギミックの生成プール場を作成
		//</summary>
		poolPos = new Vector3 (-100, 0, 0);
		// Only loads templates; nothing is instantiated here, the Instance methods copy these
		// prefabs.
		CreateGimmicksInPool ();

		//<summary>
		//ギミック格納用リスト初期化
		//</summary>
		activeGimmiks = new List<GameObject>();

		//<summary>
		// プレイヤーでくっついてる、ブルーギミック消失管理スクリプトを取得
		//</summary>
		sliderRecieve = player.GetComponent<redpower_hit_blue_slinder_recive>();


		// 最初から存在するrbも削除対象としてリストに登録
		GameObject[] activeRBs = GameObject.FindGameObjectsWithTag("redboard");
		// Pre-placed red boards join the same list, so CheckDestroy and DropGimmick handle them
		// like spawned ones; GimmicksNum is not raised for them here.
		foreach(GameObject obj in activeRBs) {
			activeGimmiks.Add(obj);
		}

	}

	//---------------------------------------------------------------
	//	ギミック生成
	//---------------------------------------------------------------

	/// <summary>
	/// ギミック生成プール
	/// </summary>
	void CreateGimmicksInPool() {
		//<summary>
		//	プール場に、生成するギミックの数の箱を生成
		//</summary>
		redboardsL = new GameObject[3];
		// Sizes match the loops below: six board ids split three left and three right, six arrows,
		// and eight sliders split four and four.
		redboardsR = new GameObject[3];
		blueboardsL = new GameObject[3];
		blueboardsR = new GameObject[3];
		redarrows = new GameObject[6];
		bluearrows = new GameObject[6];
		blueslidersL = new GameObject[4];
		blueslidersR = new GameObject[4];

		//<summary>
		//	基盤、矢印は、それぞれプールに生成
		//</summary>
		for (int i = 0; i < 6; i++) {
			// For example id 5 gives 5 % 2 = 1 and 5 / 2 = 2, so it lands in redboardsR[2].
			CreateRedBoard (i);
			CreateBlueBoard (i);
			CreateRedArrow (i);
			CreateBlueArrow (i);
		}

		//<summary>
		//	ブルースライダは、それぞれプールに生成
		//</summary>
		for (int i = 0; i < blueSliderNum; i++) {
			CreateBlueSlider (i);
		}
	}

	void CreateBlueSlider (int id) {
		// The name is the prefix plus "0" plus the id, so ids 0 to 7 give suffixes 00 to 07; the
		// slider IDs built in bsInstanceL and bsInstanceR use these same suffixes.
		GameObject bs = (GameObject)Resources.Load("Prefab/"+ "end_less/slider/" + "blue_slider_0" + id);
		if (id % 2 == 0) {
			blueslidersL [id / 2] = bs;
		}
		else {
			blueslidersR [id / 2] = bs;
		}
	}
	void CreateRedBoard(int id){
		GameObject rb = (GameObject)Resources.Load("Prefab/"+ "end_less/" + "rb_0" + id);
		if (id % 2 == 0) {
			redboardsL [id / 2] = rb;
		}
		else {
			redboardsR [id / 2] = rb;
		}
	}

	void CreateBlueBoard(int id){
		GameObject bb = (GameObject)Resources.Load("Prefab/"+ "end_less/" + "bb_0" + id);
		if (id % 2 == 0) {
			blueboardsL [id / 2] = bb;
		}
		else {
			blueboardsR [id / 2] = bb;
		}
	}

	void CreateRedArrow(int id){
		redarrows [id] = (GameObject)Resources.Load("Prefab/" + "end_less/" + "ra_0" + id);
	}

	void CreateBlueArrow(int id){
		bluearrows [id] = (GameObject)Resources.Load("Prefab/" + "end_less/" + "ba_0" + id);
	}



	//---------------------------------------------------------------
	//	ギミックのインスタンス指示
	//---------------------------------------------------------------

	// Update is called once per frame
	void Update () {
		// At most one gimmick spawns per frame, and each spawn raises GimmicksNum, so at most six
		// are tracked at once.
		if (GimmicksNum <= 5) {
			switch (state) {
			case 0:
				Lv0 ();
				break;
			case 1:
				Lv1 ();
				break;
			case 2:
				Lv2 ();
				break;
			case 3:
				Lv2 ();
				// Lv2 has just raised LRCount by one, so this fires once per ten spawns (LRCount
				// 50, 60 and so on), adding 0.1 each time.
				if (LRCount % gamespeed_add_count == 0) {
					SpeedUp (0.1f);
				}
				break;
			case 10:
				Lv10 ();
				break;
			case 11:
				Lv11 ();
				break;
			case 12:
				Lv12 ();
				break;
			case 13:
				Lv12 ();
				if (LRCount % gamespeed_add_count == 0) {
					SpeedUp (0.1f);
				}
				break;
			case 90:
				DebugSlider ();
				break;
			case 91:
				DebugRedBoard ();
				break;
			case 92:
				DebugBlueBoard ();
				break;
			case 93:
				DebugBoard ();
				break;
			case 94:
				DebugRedArrow ();
				break;
			case 95:
				DebugBlueArrow ();
				break;
			case 96:
				DebugArrow ();
				break;
			default:
				break;
			}
		}
		// Runs every frame, even without a spawn, so removals can bring the count back to 5 and
		// reopen spawning.
		CheckDestroy ();
	}

	void Lv0(){
		// LRCount rises by one with every spawn, so even values pick the left lane, odd the right,
		// and the lanes strictly take turns.
		if (LRCount % 2 == 0) {
			random_A = Random.value;
			if (random_A <= 0.5f) {
				rbInstanceL ();
			} else {
				bbInstanceL ();
			}
		} else {
			random_A = Random.value;
			if (random_A <= 0.5f) {
				rbInstanceR ();
			} else {
				bbInstanceR ();
			}
		}
		// Checked after the spawn has raised LRCount, so state 1 takes over from the 21st spawn
		// on.
		if (LRCount == 20) {
			state = 1;
		}
	}

	void Lv1(){
		if (LRCount % 2 == 0) {
			random_A = Random.value;
			// Random.value includes both ends, so each band is about a third, with blue arrows
			// taking the remainder above 0.66.
			if (random_A <= 0.33f) {
				rbInstanceL ();
			} else if (random_A <= 0.66f) {
				bbInstanceL ();
			} else {
				baInstanceL ();
			}
		} else {
			random_A = Random.value;
			if (random_A <= 0.33f) {
				rbInstanceR ();
			} else if (random_A <= 0.66f) {
				bbInstanceR ();
			} else {
				baInstanceR ();
			}
		}
		if (LRCount == 40) {
			state = 2;
		}
	}
    
	/// <summary>
	/// Lv2 and Lv10 share the same four equal quarters and differ only in the state they switch to,
	/// 3 versus 11.
	/// </summary>
	void Lv2(){
		if (LRCount % 2 == 0) {
			random_A = Random.value;
			if (random_A <= 0.25f) {
				rbInstanceL ();
			} else if (random_A <= 0.5f) {
				bbInstanceL ();
			} else if (random_A <= 0.75f) {
				raInstanceL ();
			} else {
				baInstanceL ();
			}
		} else {
			random_A = Random.value;
			if (random_A <= 0.25f) {
				rbInstanceR ();
			} else if (random_A <= 0.5f) {
				bbInstanceR ();
			} else if (random_A <= 0.75f) {
				raInstanceR ();
			} else {
				baInstanceR ();
			}
		}
		// State 3 keeps calling Lv2 after LRCount has passed 45, so this switch does not repeat
		// and only the speed-up in Update changes things.
		if (LRCount == 45) {
			state = 3;
		}
	}

	void Lv10(){
		if (LRCount % 2 == 0) {
			random_A = Random.value;
			if (random_A <= 0.25f) {
				rbInstanceL ();
			} else if (random_A <= 0.5f) {
				bbInstanceL ();
			} else if (random_A <= 0.75f) {
				raInstanceL ();
			} else {
				baInstanceL ();
			}
		} else {
			random_A = Random.value;
			if (random_A <= 0.25f) {
				rbInstanceR ();
			} else if (random_A <= 0.5f) {
				bbInstanceR ();
			} else if (random_A <= 0.75f) {
				raInstanceR ();
			} else {
				baInstanceR ();
			}
		}
		if (LRCount == 20) {
			state = 11;
		}
	}

	void Lv11(){
		if (LRCount % 2 == 0) {
			random_A = Random.value;
			if (random_A <= 0.25f) {
				rbInstanceL ();
			} else if (random_A <= 0.5f) {
				bbInstanceL ();
			} else if (random_A <= 0.7f) {
				// Bands: 25% red board, 25% blue board, 20% red arrow, 20% blue arrow, and the top
				// 10% a blue slider.
				raInstanceL ();
			} else if (random_A <= 0.9f) {
				baInstanceL ();
			} else {
				bsInstanceL ();
			}
		} else {
			random_A = Random.value;
			if (random_A <= 0.25f) {
				rbInstanceR ();
			} else if (random_A <= 0.5f) {
				bbInstanceR ();
			} else if (random_A <= 0.7f) {
				raInstanceR ();
			} else if (random_A <= 0.9f) {
				baInstanceR ();
			} else {
				bsInstanceR ();
			}
		}
		if (LRCount == 40) {
			state = 12;
		}
	}

	void Lv12(){
		if (LRCount % 2 == 0) {
			random_A = Random.value;
			if (random_A <= 0.2f) {
				rbInstanceL ();
			} else if (random_A <= 0.4f) {
				bbInstanceL ();
			} else if (random_A <= 0.6f) {
				raInstanceL ();
			} else if (random_A <= 0.8f) {
				baInstanceL ();
			} else {
				bsInstanceL ();
			}
		} else {
			random_A = Random.value;
			if (random_A <= 0.2f) {
				rbInstanceR ();
			} else if (random_A <= 0.4f) {
				bbInstanceR ();
			} else if (random_A <= 0.6f) {
				raInstanceR ();
			} else if (random_A <= 0.8f) {
				baInstanceR ();
			} else {
				bsInstanceR ();
			}
		}
		if (LRCount == 45) {
			state = 13;
		}
	}



	// デバッグ用ステートを用意

	void DebugSlider() {
		if (LRCount % 2 == 0) {
				bsInstanceL ();
		} else {
			bsInstanceR ();
		}
	}

	void DebugRedBoard() {
		if (LRCount % 2 == 0) {
			rbInstanceL ();
		} else {
			rbInstanceR ();
		}
	}

	void DebugBlueBoard() {
		if (LRCount % 2 == 0) {
			bbInstanceL ();
		} else {
			bbInstanceR ();
		}
	}

	void DebugBoard() {
		// One draw serves both lanes here, taken before the lane is chosen.
		random_A = Random.value;
		if (LRCount % 2 == 0) {
			if (random_A <= 0.5f) {
				rbInstanceL ();
			} else {
				bbInstanceL ();
			}
		} else {
			if (random_A <= 0.5f) {
				rbInstanceR ();
			} else {
				bbInstanceR ();
			}
		}
	}

	void DebugRedArrow() {
		if (LRCount % 2 == 0) {
			raInstanceL ();
		} else {
			raInstanceR ();
		}
	}

	void DebugBlueArrow() {
		if (LRCount % 2 == 0) {
			baInstanceL ();
		} else {
			baInstanceR ();
		}
	}

	void DebugArrow() {
		random_A = Random.value;
		if (LRCount % 2 == 0) {
			if (random_A <= 0.5f) {
				raInstanceL ();
			} else {
				baInstanceL ();
			}
		} else {
			if (random_A <= 0.5f) {
				raInstanceR ();
			} else {
				baInstanceR ();
			}
		}
	}

	void SpeedUp(float addSpeed){
		// Speed grows without a cap: after three calls it is about 1.3, since float sums are not
		// exact.
		gamespeed += addSpeed;
		Time.timeScale = gamespeed;
	}

//---------------------------------------------------------------
//	各ギミック生成処理
//---------------------------------------------------------------

	// Instantiateにて生成

	void rbInstanceL() {
		// The clone starts at this spawner's position with no rotation. Translate moves it in its
		// own space, which matches world axes only while the rotation is still identity. That is
		// why Rotate comes after Translate.
		GameObject obj = (GameObject)Instantiate (redboardsL [redboard_NumL], transform.position, Quaternion.identity);
		// Called after Instantiate, so the new board already exists in the scene when the receiver
		// runs.
		boardRecieve.GetObjList ();
		obj.transform.Translate (L_width, L_high, 0);
		obj.transform.Rotate (0, 0, L_Rotate);
		LRCount ++;
		// Each spawn raises this lane by destroyDist. Left heights go 45, 60, 75 and right heights
		// go 52.5, 67.5, 82.5, keeping the two lanes 7.5 apart.
		L_high += destroyDist;
		redboard_NumL++;
		if (redboard_NumL >= 3){ redboard_NumL = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

	void rbInstanceR() {
		GameObject obj = (GameObject)Instantiate (redboardsR [redboard_NumR], transform.position, Quaternion.identity);
		boardRecieve.GetObjList ();
		obj.transform.Translate (R_width, R_high, 0);
		obj.transform.Rotate (0, 0, R_Rotate);
		LRCount ++;
		R_high += destroyDist;
		redboard_NumR++;
		if (redboard_NumR >= 3){ redboard_NumR = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

	void bbInstanceL() {
		GameObject obj = (GameObject)Instantiate (blueboardsL [blueboard_NumL], transform.position, Quaternion.identity);
		boardRecieve.GetObjList ();
		obj.transform.Translate (L_width, L_high, 0);
		obj.transform.Rotate (0, 0, L_Rotate);
		LRCount ++;
		L_high += destroyDist;
		blueboard_NumL++;
		if (blueboard_NumL >= 3){ blueboard_NumL = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

	void bbInstanceR() {
		GameObject obj = (GameObject)Instantiate (blueboardsR [blueboard_NumR], transform.position, Quaternion.identity);
		boardRecieve.GetObjList ();
		obj.transform.Translate (R_width, R_high, 0);
		obj.transform.Rotate (0, 0, R_Rotate);
		LRCount ++;
		R_high += destroyDist;
		blueboard_NumR++;
		if (blueboard_NumR >= 3){ blueboard_NumR = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

	void raInstanceL() {
		GameObject obj = (GameObject)Instantiate (redarrows [redarrow_Num], transform.position, Quaternion.identity);
		arrowRecieve.GetObjList ();
		obj.transform.Translate (L_width, L_high, 0);
		// Arrows tilt 10 degrees further out than boards: -60 on the left, 60 on the right.
		obj.transform.Rotate (0, 0, L_Rotate - 10);
		LRCount ++;
		L_high += destroyDist;
		// Both lanes advance this shared index, so red arrows go ra_00, ra_01 and so on, whatever
		// the side.
		redarrow_Num++;
		if (redarrow_Num >= 6){ redarrow_Num = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

	void raInstanceR() {
		GameObject obj = (GameObject)Instantiate (redarrows [redarrow_Num], transform.position, Quaternion.identity);
		arrowRecieve.GetObjList ();
		obj.transform.Translate (R_width, R_high, 0);
		obj.transform.Rotate (0, 0, R_Rotate + 10);
		LRCount ++;
		R_high += destroyDist;
		redarrow_Num++;
		if (redarrow_Num >= 6){ redarrow_Num = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

	void baInstanceL() {
		GameObject obj = (GameObject)Instantiate (bluearrows [bluearrow_Num], transform.position, Quaternion.identity);
		arrowRecieve.GetObjList ();
		obj.transform.Translate (L_width, L_high, 0);
		obj.transform.Rotate (0, 0, L_Rotate - 10);
		LRCount ++;
		L_high += destroyDist;
		bluearrow_Num++;
		if (bluearrow_Num >= 6){ bluearrow_Num = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

	void baInstanceR() {
		GameObject obj = (GameObject)Instantiate (bluearrows [bluearrow_Num], transform.position, Quaternion.identity);
		arrowRecieve.GetObjList ();
		obj.transform.Translate (R_width, R_high, 0);
		obj.transform.Rotate (0, 0, R_Rotate + 10);
		LRCount ++;
		R_high += destroyDist;
		bluearrow_Num++;
		if (bluearrow_Num >= 6){ bluearrow_Num = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

	void bsInstanceL() { // 左のブルースライダは0からスタート
		// Zero-padded to two digits: left index 0 to 3 gives "00", "02", "04", "06", the same
		// suffix as the prefab taken from blueslidersL.
		string slideID = string.Format ("{0:00}", blueslider_NumL * 2);
		// FloorToInt(Random.value * 3) is 0, 1 or 2, and 3 only when the value is exactly 1. Times
		// 0.625, that gives 0.75, 1.375, 2.0, or 2.625 in that edge case.
		float randSlideTime = 0.75f + Mathf.FloorToInt(Random.value * 3) * 0.25f * 2.5f;
		// The slide time is keyed by the two-digit ID and set before the clone exists.
		sliderRecieve.ChangeSlideTime (slideID, randSlideTime);
		// Sliders keep the prefab's rotation and then get an absolute world position, not an
		// offset from the spawner as boards do; z stays at the spawner's z.
		GameObject obj = (GameObject)Instantiate(blueslidersL[blueslider_NumL], transform.position, blueslidersL[blueslider_NumL].transform.rotation);
		obj.transform.position = new Vector3 (L_width, L_high, obj.transform.position.z);
		LRCount ++;
		L_high += destroyDist;
		blueslider_NumL++;
		if (blueslider_NumL >= 4){ blueslider_NumL = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

	void bsInstanceR() { // 右のブルースライダは1からスタート
		string slideID = string.Format ("{0:00}", blueslider_NumR * 2 + 1);
		float randSlideTime = 0.75f + Mathf.FloorToInt(Random.value * 3) * 0.25f * 2.5f;
		sliderRecieve.ChangeSlideTime (slideID, randSlideTime);
		GameObject obj = (GameObject)Instantiate(blueslidersR[blueslider_NumR], transform.position, blueslidersR[blueslider_NumR].transform.rotation);
		obj.transform.position = new Vector3 (R_width, R_high, obj.transform.position.z);
		LRCount ++;
		R_high += destroyDist;
		blueslider_NumR++;
		if (blueslider_NumR >= 4){ blueslider_NumR = 0; }
		GimmicksNum++;
		activeGimmiks.Add (obj);
	}

//---------------------------------------------------------------
//	ギミック削除処理
//---------------------------------------------------------------


	/// <summary>
	/// 入力されたユニティちゃんが触れた、ギミックのゲームオブジェクトの名前から
	/// generateインスタンスの名前を持ってるギミックに反映
	/// </summary>
	public void DropGimmick(string name){
		// Names with more than two underscore-separated parts are treated as sliders and need a
		// fourth part, which is read as the slider ID.
		string[] gimmickListName = name.Split(new char[] { '_' });
		string GeneName = string.Empty;
		
		if (gimmickListName.Length > 2) { // blue_slider
			// For example, four parts ending in "03" give "blue_slider_03(Clone)", the name Unity
			// gives a clone of that prefab.
			GeneName = "blue_slider_" + gimmickListName [3] + "(Clone)";
		} else if (gimmickListName [0] == "redboard") {
			// ユニティちゃんが触れたGimmickにそのGimmickも削除
			GeneName = name;
			// The touched red board is removed first if it is tracked under this exact name. The
			// loop below then also removes one rb clone with the same id, so one call can drop two
			// entries.
			for (int i = 0; i< activeGimmiks.Count;i++){
				if (activeGimmiks [i] == null) {
					continue;
				} else if (activeGimmiks [i].name == GeneName) {
					Destroy (activeGimmiks [i]);
					activeGimmiks.RemoveAt (i);
					GimmicksNum--;
					break;
				}
			}
			// For example, "redboard_02" becomes "rb_02(Clone)".
			GeneName = "rb_" + gimmickListName [1] + "(Clone)";
		} else if (gimmickListName [0] == "blueboard") {
			GeneName = "bb_" +  gimmickListName [1] + "(Clone)";
		} else if (gimmickListName [0] == "redarrow") {
			GeneName = "ra_" +  gimmickListName [1] + "(Clone)";
		} else if (gimmickListName [0] == "bluearrow") {
			GeneName = "ba_" +  gimmickListName [1] + "(Clone)";
		}
		// Only the first match goes. The list is in insertion order, so when two clones share a
		// name the older one is removed. Breaking also avoids skipping the entry that RemoveAt
		// shifts into place.
		for (int i = 0; i < activeGimmiks.Count; i++) {
			if (activeGimmiks [i] == null) {
				continue;
			} else if (activeGimmiks [i].name == GeneName) {
				// Destroy takes effect at frame end, but the entry leaves the list now, so
				// CheckDestroy does not count it twice.
				Destroy (activeGimmiks [i]);
				activeGimmiks.RemoveAt (i);
				GimmicksNum--;
				break;
			}
		}
	}


	void CheckDestroy() {
		for (int i = 0; i < activeGimmiks.Count; i++) {
			// Unity objects destroyed elsewhere compare equal to null, so they are dropped here
			// and GimmicksNum is kept in step with the list.
			if (activeGimmiks [i] == null) {   // もしギミックが取得されたりして、削除されていたなら
				activeGimmiks.RemoveAt (i);
				GimmicksNum--;
				// Step back because RemoveAt shifted the next entry into index i.
				i--;
			} else if (player.transform.position.y - activeGimmiks [i].transform.position.y > destroyDist) { //　存在範囲外だったら
				Destroy (activeGimmiks [i]);
				activeGimmiks.RemoveAt (i);
				GimmicksNum--;
				i--;
			}
		}
	}
}
