/*
 * arm_anime starts a 2.5 s spring turn to z = 180 and loads the effect prefab. When timer is
 * between 1 and 0.9 (2.5 to 2.6 s in, as the first turn ends), Update issues a 1.5 s spring return
 * to 0. At 4.15 s it spawns the effect as a child and stops. ShortenAnimation zeroes the timers,
 * which skips the return.
 */
using UnityEngine;

public class arm_anime_07 : MonoBehaviour
{
	bool flg;
	private GameObject biribiri;
	float timer = 3.5f;
	float timer2 = 4.15f;
	void arm_anime()
	{
		flg = true;
		iTween.RotateTo (gameObject, iTween.Hash ("z", 180, "time", 2.5f, "easetype", iTween.EaseType.spring));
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
				iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 1.5f, "easetype", iTween.EaseType.spring));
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
