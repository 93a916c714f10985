using UnityEngine;

/// <summary>
/// The Player's power in play. While the right side is held the red power is out, while the left
/// side is held the blue power. A power that is out has its renderer and collider on and its own
/// scale; a power that is in has them off and is shrunk to 0.1, as tmp_goal_slaider_tmp leaves
/// them at the goal. The powers stay active, because other scripts find them by name or tag.
/// LockPower (the pause dialog) takes both in until UnlockPower.
/// </summary>
public class power_output_2 : MonoBehaviour {

	/// <summary>
	/// Scale of a power that is in. redpower_hit_blue_slider takes a red_power scale under 1 as the
	/// end of a slide, so letting go of the right side lets the Player off a slider.
	/// </summary>
	private Vector3 inScale = new Vector3(0.1f, 0.1f, 0.1f);

	private GameObject red_power;
	private GameObject blue_power;

	/// <summary>
	/// Scales of the powers as the scene has them, used while they are out.
	/// </summary>
	private Vector3 redScale;
	private Vector3 blueScale;

	private bool locked;

	// Use this for initialization
	void Start () {
		red_power = FindPower("red_power");
		blue_power = FindPower("blue_power");
		if(red_power != null){
			redScale = red_power.transform.localScale;
		}
		if(blue_power != null){
			blueScale = blue_power.transform.localScale;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(locked){
			return;
		}
		Output(red_power, redScale, InputManager.PressRightSide());
		Output(blue_power, blueScale, InputManager.PressLeftSide());
	}

	/// <summary>
	/// The power is a child of the Player; failing that, it is looked up by name in the scene.
	/// </summary>
	GameObject FindPower(string powerName) {
		Transform child = transform.Find(powerName);
		if(child != null){
			return child.gameObject;
		}
		return GameObject.Find(powerName);
	}

	void Output(GameObject power, Vector3 outScale, bool output) {
		if(power == null){
			return;
		}
		power.renderer.enabled = output;
		power.collider.enabled = output;
		power.transform.localScale = output ? outScale : inScale;
	}

	public void LockPower() {
		locked = true;
		Output(red_power, redScale, false);
		Output(blue_power, blueScale, false);
	}

	public void UnlockPower() {
		locked = false;
	}
}
