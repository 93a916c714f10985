/*
 * Spins the object about its local z axis at kaiten_y times 60 degrees per second; the default of
 * 1 gives 60.
 */
using UnityEngine;

public class kaiten : MonoBehaviour {
	public float kaiten_y=1;


	void Start () {
	
	}
	
	void Update () {
		Vector3 rotation = new Vector3(0, 0, kaiten_y * 60 * Time.deltaTime);
		transform.Rotate(rotation); 
	}

}
