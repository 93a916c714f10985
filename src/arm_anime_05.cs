/*
 * arm_anime starts a 1.5 s linear turn to z = -90 and loads the effect prefab. Update counts down
 * from 3 s. While timer is between 1.5 and 1.4 (1.5 to 1.6 s in) it turns to 180. From 3 s on it
 * reissues an elastic return to 0 every frame. At 4.15 s it attaches the effect and stops.
 */
using UnityEngine;

public class arm_anime_05 : MonoBehaviour
{
	bool flg;
	private GameObject biribiri;
	float timer = 3f;
	float timer2 = 4.15f;
	void arm_anime()
	{
		flg = true;
		iTween.RotateTo (gameObject, iTween.Hash ("z", -90, "time", 1.5f, "easetype", iTween.EaseType.linear));
		biribiri = (GameObject)Resources.Load ("Prefab/effect/biribiri");
	}
	void ShortenAnimation()
	{
		timer = 0f;
		// With both timers at zero, the 180 window is skipped, and the return and the spawn happen
		// together on the next frame.
		timer2 = 0f;
	}
	void Update()
	{
		if (flg) {
			timer -= Time.deltaTime;
			timer2 -= Time.deltaTime;
			if (timer <= 1.5f && timer >= 1.4f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 180, "time", 1.5f, "easetype", iTween.EaseType.linear));
			}
			if (timer <= 0f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutElastic));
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
