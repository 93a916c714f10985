/*
 * arm_anime starts a 2.5 s easeInQuad turn to z = 160 and loads the effect prefab. Update counts
 * down from 3.5 s. At 2.5 to 2.6 s it turns linearly to -5. From 3.4 s (timer at or below 0.1) it
 * reissues a 0.1 s turn to 0 every frame. At 4.15 s it attaches the effect and stops.
 */
using UnityEngine;

public class arm_anime_08 : MonoBehaviour
{
	bool flg;
	private GameObject biribiri;
	float timer = 3.5f;
	float timer2 = 4.15f;
	void arm_anime()
	{
		flg = true;
		iTween.RotateTo (gameObject, iTween.Hash ("z", 160, "time", 2.5f, "easetype", iTween.EaseType.easeInQuad));
		biribiri = (GameObject)Resources.Load ("Prefab/effect/biribiri");
	}
	void ShortenAnimation()
	{
		// Zero falls under the 0.1 threshold but outside the -5 window, so the next frame snaps to
		// 0 and spawns the effect.
		timer = 0f;
		timer2 = 0f;
	}
	void Update()
	{
		if (flg) {
			timer -= Time.deltaTime;
			timer2 -= Time.deltaTime;
			if (timer <= 1f && timer >= 0.9f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", -5, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}
			if (timer <= 0.1f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 0.1f, "easetype", iTween.EaseType.linear));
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
