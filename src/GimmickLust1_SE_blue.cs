using UnityEngine;

/// <summary>
/// Plays the defence sound when blue power enters, then blocks repeats for 1 second.
/// </summary>
public class GimmickLust1_SE_blue : MonoBehaviour {
	
	private float timer = 1.0f;
	private bool SE;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (SE == true) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				SE = false;
				timer = 1.0f;
			}
		}
	}
	void OnTriggerEnter (Collider other) {
		if (SE == false) {
			if (other.gameObject.tag == "blue_power") {
                SoundManager.Instance.PlaySE((int)Se.SE_DEFENCE);
				SE = true;
			}
		}
	}
}
