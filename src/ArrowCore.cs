/*
 * Passes red_power or blue_power trigger hits upward as CollideCore, carrying the tag.
 */
using UnityEngine;

public class ArrowCore : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "red_power" || other.gameObject.tag == "blue_power" ){
			SendMessageUpwards("CollideCore", other.gameObject.tag);
		}
	}
}
