/*
 * arm_anime starts a 3 s turn to z = -80 and loads the effect prefab. Once timer reaches 0 at 3 s,
 * Update reissues a 0.5 s elastic return to 0 every frame. At 4.15 s it attaches the effect as a
 * child and stops. ShortenAnimation zeroes both timers, so the return and the spawn both happen on
 * the next frame.
 */
using UnityEngine;

public class arm_anime_04 : MonoBehaviour
{
	bool flg;
	private GameObject biribiri;
	float timer = 3f;
	float timer2 = 4.15f;
	void arm_anime()
	{
		flg = true;
		iTween.RotateTo (gameObject, iTween.Hash ("z", -80, "time", 3f, "easetype", iTween.EaseType.easeInOutQuart));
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
