using UnityEngine;

/// <summary>
/// The opening's red power alone, on the Player. U_rotate_2 enables it once the right side has been
/// held for two seconds, and U_rotate_blue_2 swaps it for opening_power_output. While enabled, each
/// push on the right side puts out a red power at the Player; the opening waits for it by its
/// clone name, opening_red_power(Clone).
/// </summary>
public class opening_power_output_red : MonoBehaviour {

	/// <summary>
	/// The loaded prefab. It is never overwritten with a spawned copy, so every power is a clone of
	/// the prefab and keeps the name the opening looks for.
	/// </summary>
	private GameObject opening_red_power;

	// Use this for initialization
	void Start () {
		opening_red_power = (GameObject)Resources.Load("Prefab/opening/opening_red_power");
	}
	
	// Update is called once per frame
	void Update () {
		if( InputManager.PushRightSide() ) {
			Instantiate(opening_red_power, transform.position, Quaternion.identity);
		}
	}
}
