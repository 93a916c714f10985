using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Carries this object (the Player) along a numbered blue slider; each onRedpowerBlueSlinderHit_NN
/// is reached by name through SendMessageUpwards from redpower_hit_blue_slider on red_power, so
/// renaming a method silently breaks its slider. The exit messages give the Player back to play.
/// </summary>
public class redpower_hit_blue_slinder_recive : MonoBehaviour {
	/// <summary>
	/// Seconds a slide takes when no time was set for its slider, the same as slider_line_maker's
	/// default tween time.
	/// </summary>
	private const float defaultSlideTime = 2f;

	/// <summary>
	/// Slide times by slider id ("00".."19"); end_less_Gmmick_instance sets one before each slider
	/// it spawns.
	/// </summary>
	private Dictionary<string, float> slideTimes = new Dictionary<string, float>();

	private GameObject Eff_Heal_3;

	void Start () {
		Eff_Heal_3 = (GameObject)Resources.Load("Prefab/effect/Eff_Heal_3");
	}

	public void ChangeSlideTime(string slideId, float time)
	{
		slideTimes[slideId] = time;
	}

	/// <summary>
	/// The slider's end, blue_slider_end_NN, is looked up on each hit rather than in Start, because
	/// endless sliders are spawned during play; a missing end throws here.
	/// </summary>
	private void Slide(string id)
	{
		Vector3 end = GameObject.Find("blue_slider_end_" + id).transform.position;
		float time;
		if (!slideTimes.TryGetValue(id, out time)) {
			time = defaultSlideTime;
		}
		// Gravity is off while the tween carries the Player, so no speed builds up on the way.
		rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = false;
		// The iTween component stays on the Player for the whole slide; redpower_hit_blue_slider
		// only reports the exit while it is there.
		iTween.MoveTo(gameObject, iTween.Hash("x", end.x, "y", end.y, "z", end.z, "time", time, "easetype", iTween.EaseType.linear));
	}

	private void onRedpowerBlueSlinderHit_00()
	{
		Slide("00");
	}

	private void onRedpowerBlueSlinderHit_01()
	{
		Slide("01");
	}

	private void onRedpowerBlueSlinderHit_02()
	{
		Slide("02");
	}

	private void onRedpowerBlueSlinderHit_03()
	{
		Slide("03");
	}

	private void onRedpowerBlueSlinderHit_04()
	{
		Slide("04");
	}

	private void onRedpowerBlueSlinderHit_05()
	{
		Slide("05");
	}

	private void onRedpowerBlueSlinderHit_06()
	{
		Slide("06");
	}

	private void onRedpowerBlueSlinderHit_07()
	{
		Slide("07");
	}

	private void onRedpowerBlueSlinderHit_08()
	{
		Slide("08");
	}

	private void onRedpowerBlueSlinderHit_09()
	{
		Slide("09");
	}

	private void onRedpowerBlueSlinderHit_10()
	{
		Slide("10");
	}

	private void onRedpowerBlueSlinderHit_11()
	{
		Slide("11");
	}

	private void onRedpowerBlueSlinderHit_12()
	{
		Slide("12");
	}

	private void onRedpowerBlueSlinderHit_13()
	{
		Slide("13");
	}

	private void onRedpowerBlueSlinderHit_14()
	{
		Slide("14");
	}

	private void onRedpowerBlueSlinderHit_15()
	{
		Slide("15");
	}

	private void onRedpowerBlueSlinderHit_16()
	{
		Slide("16");
	}

	private void onRedpowerBlueSlinderHit_17()
	{
		Slide("17");
	}

	private void onRedpowerBlueSlinderHit_18()
	{
		Slide("18");
	}

	private void onRedpowerBlueSlinderHit_19()
	{
		Slide("19");
	}

	/// <summary>
	/// Sent when red_power is taken in during a slide: the slide stops where the Player is.
	/// </summary>
	private void onRedpowerBlueSlinderHitExit()
	{
		iTween tween = GetComponent<iTween>();
		if (tween != null) {
			Destroy(tween);
		}
		rigidbody.useGravity = true;
	}

	/// <summary>
	/// Sent by redpower_hit_blue_slider_end when the Player reaches the slider's end. Once a slide
	/// held to its end is over, no iTween is left for the exit check, so gravity comes back here too.
	/// </summary>
	private void onRedpowerBlueSlinderHitExit_eff()
	{
		Instantiate(Eff_Heal_3, transform.position, Quaternion.identity);
		rigidbody.useGravity = true;
	}
}
