/*
 * Works like U_rotate but spins the other way: each frame it turns by a fixed negative angle. At
 * random intervals under three seconds it pushes the rigidbody with a random force of 0 to 1 per
 * axis while within 0.5 units of the start, or back toward the start by its offset once farther
 * away. LeftScreenTouch hides its renderer.
 */
using UnityEngine;

public class U_rotate_blue : MonoBehaviour {
	
	float rondam_timer;
	float x;
	float y;
	float x2;
	float y2;
	float start_x;
	float start_y;
	Vector3 startposition;
	
	GameObject moyamoya_01_2;
	
	// Use this for initialization
	void Start () {
		startposition = gameObject.transform.localPosition;
		start_x = gameObject.transform.localPosition.x;
		start_y = gameObject.transform.localPosition.y;
		
		moyamoya_01_2 = (GameObject)Resources.Load("Prefab/effect/moyamoya_01_2");
	}
	
	// Update is called once per frame
	void Update () {
		var u_rotate = new Vector3(-0.02f,-0.2f,-0.02f);
		transform.Rotate(u_rotate);
		rondam_timer -= Time.deltaTime;
		if(rondam_timer <= 0){
			x = Random.value * 1;
			y = Random.value * 1;
			rondam_timer = Random.value * 3;
			
			// At exactly 0.5 neither branch applies, so no force is added that time.
			if(Vector3.Distance(startposition,gameObject.transform.localPosition) < 0.5f){
				rigidbody.AddForce(x,y,0);
			}
			if(Vector3.Distance(startposition,gameObject.transform.localPosition) > 0.5f){
				x2 = start_x - gameObject.transform.localPosition.x;
				y2 = start_y - gameObject.transform.localPosition.y;
				rigidbody.AddForce(x2,y2,0);
			}
		}
	}
	
	void LeftScreenTouch() {
		renderer.enabled = false;
	}
}
