/*
 * When a collider tagged Player enters this trigger, spawns destroy_effect here and destroys this
 * object.
 */
using UnityEngine;

public class slider_Release_Mark_destroy: MonoBehaviour {
	
	public GameObject destroy_effect;
	void Start () {
	}
	
	void Update () {
	}

	void OnTriggerEnter(Collider other){
	//パワー球に消される
		if (other.gameObject.tag == "Player") {
			destroy_effect = (GameObject)Instantiate (destroy_effect, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
	}
}
