/*
 * Swings this object when arm_anime is called. It starts a 1 s linear turn to z = -90 and loads
 * the effect prefab. Update then counts both timers down. While timer is between 1 and 0.9 (1.0 to
 * 1.1 s in) it turns to 100, and from 2 s on it reissues a bouncing return to 0 every frame. At
 * 4.15 s it attaches the effect as a child and stops. ShortenAnimation zeroes both timers, so the
 * return and the effect both happen on the next frame.
 */
using UnityEngine;

public class arm_anime_00 : MonoBehaviour
{
	bool flg;
	private GameObject biribiri;
	float timer = 2f;
	float timer2 = 4.15f;
	void arm_anime()
	{
		flg = true;
		iTween.RotateTo (gameObject, iTween.Hash ("z", -90, "time", 1f, "easetype", iTween.EaseType.linear));
		// The prefab reference is replaced by the spawned instance in Update. Nothing resets the
		// timers, so a second call would spawn on the very next frame.
		biribiri = (GameObject)Resources.Load ("Prefab/effect/biribiri");
	}
	void ShortenAnimation()
	{
		timer = 0f;
		timer2 = 0f;
	}
	void Update()
	{
		if (flg) {
			timer -= Time.deltaTime;
			timer2 -= Time.deltaTime;
			if (timer <= 1f && timer >= 0.9f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 100, "time", 0.9f, "easetype", iTween.EaseType.linear));
			}
			if (timer <= 0f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 1.5f, "easetype", iTween.EaseType.easeInOutBounce));
			}
			if (timer2 <= 0f) {
				biribiri = (GameObject)Instantiate (biribiri, gameObject.transform.position, Quaternion.identity);
				biribiri.transform.parent = gameObject.transform;
				biribiri.transform.localPosition = new Vector3 (-44.4f, -12.21f, 309.4f);
				flg = false;
			}
		}
	}
}
