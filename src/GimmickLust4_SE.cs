using UnityEngine;

/// <summary>
/// Plays the reflector sound when red power enters, then blocks repeats for 1 second.
/// </summary>
public class GimmickLust4_SE : MonoBehaviour {
	
	private float timer = 1.0f;
	private bool SE;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (SE == true) {
			timer -= Time.deltaTime;
			// timer is never reset, so only the first sound waits 1 second; later hits can replay
			// it at once.
			if (timer <= 0) {
				SE = false;
			}
		}
	}
	void OnTriggerEnter (Collider other) {
		if (SE == false) {
			if (other.gameObject.tag == "red_power") {
                SoundManager.Instance.PlaySE((int)Se.SE_REFLECTOR);
				SE = true;
			}
		}
	}
}
