/*
 * arm_anime starts a 1 s linear turn to z = 180 and loads the effect prefab. At about 1.0 to 1.1 s
 * (timer between 1 and 0.9), Update issues a 2.5 s elastic return to 0. At 4.15 s it spawns the
 * effect as a child at a fixed local offset and stops. ShortenAnimation zeroes the timers, which
 * skips the return and spawns on the next frame.
 */
using UnityEngine;

public class arm_anime_02 : MonoBehaviour
{
	bool flg;
	private GameObject biribiri;
	float timer = 2f;
	float timer2 = 4.15f;
	void arm_anime()
	{
		flg = true;
		iTween.RotateTo (gameObject, iTween.Hash ("z", 180, "time", 1f, "easetype", iTween.EaseType.linear));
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
				iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic));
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
