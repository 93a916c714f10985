using UnityEngine;

public class onMovetoCylinderCore_kaiten : MonoBehaviour {
	public float kaiten_y = 2.2f;
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Called every frame while held, so the speed is kaiten_y degrees per frame about world z.
	/// </summary>
	void onMovetoCylinderCore(Vector3 center){
		transform.RotateAround(center, Vector3.forward, kaiten_y);
	}

	void onMovetoCylinderCore2(){
		// A zero rotation, so this has no effect.
		transform.Rotate(new Vector3(0,0,0));
	}
	// Update is called once per frame
	void Update () {
	}
}
