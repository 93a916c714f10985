using UnityEngine;

/// <summary>
/// The opening's full power, on the Player. U_rotate_blue_2 enables it in place of
/// opening_power_output_red once the left side has been held for two seconds. While enabled, each
/// push on the right side puts out a red power and each push on the left side a blue power at the
/// Player; the opening waits for opening_blue_power(Clone) by name. When the Player reaches the
/// closing cube, the opening erases its closing caption and the cover fades in.
/// </summary>
public class opening_power_output : MonoBehaviour {

	/// <summary>
	/// The loaded prefabs. They are never overwritten with spawned copies, so every power keeps the
	/// plain clone name.
	/// </summary>
	private GameObject opening_red_power;
	private GameObject opening_blue_power;

	// Use this for initialization
	void Start () {
		opening_red_power = (GameObject)Resources.Load("Prefab/opening/opening_red_power");
		opening_blue_power = (GameObject)Resources.Load("Prefab/opening/opening_blue_power");
	}
	
	// Update is called once per frame
	void Update () {
		if( InputManager.PushRightSide() ) {
			Instantiate(opening_red_power, transform.position, Quaternion.identity);
		}
		
		if( InputManager.PushLeftSide() ) {
			Instantiate(opening_blue_power, transform.position, Quaternion.identity);
		}
	}

	void OnCollisionEnter(Collision collision) {
		if( collision.gameObject.name == "opening_Lust_CUBE(Clone)" ) {
			GameObject.Find("Opening").SendMessage("Giji_fade");
			GameObject.Find("Main Camera/giji_fade").SendMessage("Giji_fade");
		}
	}
}
