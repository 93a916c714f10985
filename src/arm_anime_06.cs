/*
 * arm_anime starts a 1.5 s turn to z = -90 and loads the effect prefab. Update then walks timer
 * down from 3.5 through 0.1-wide windows, issuing a new turn on every frame inside each window.
 * The targets are 180 at 1.5 s, 90 at 2.5 s, 0 at 2.8 s, -90 at 3.0 s and 180 at 3.2 s. From 3.4 s
 * it reissues a return to 0 every frame. At 4.15 s it attaches the effect as a child and stops.
 */
using UnityEngine;

public class arm_anime_06 : MonoBehaviour
{
	bool flg;
	private GameObject biribiri;
	float timer = 3.5f;
	float timer2 = 4.15f;
	void arm_anime()
	{
		flg = true;
		iTween.RotateTo (gameObject, iTween.Hash ("z", -90, "time", 1.5f, "easetype", iTween.EaseType.linear));
		biribiri = (GameObject)Resources.Load ("Prefab/effect/biribiri");
	}
	void ShortenAnimation()
	{
		// Zero is below 0.1 and below every window, so only the final return to 0 and the spawn
		// run, both on the next frame.
		timer = 0f;
		timer2 = 0f;
	}
	void Update()
	{
		if (flg) {
			timer -= Time.deltaTime;
			timer2 -= Time.deltaTime;
			if (timer <= 2f && timer >= 1.9f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}
			if (timer <= 1f && timer >= 0.9f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 90, "time", 0.3f, "easetype", iTween.EaseType.linear));
			}
			if (timer <= 0.7f && timer >= 0.6f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 0.2f, "easetype", iTween.EaseType.easeInOutElastic));
			}
			if (timer <= 0.5f && timer >= 0.4f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", -90, "time", 0.2f, "easetype", iTween.EaseType.easeInOutElastic));
			}
			if (timer <= 0.3f && timer >= 0.2f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 180, "time", 0.1f, "easetype", iTween.EaseType.easeInOutElastic));
			}
			if (timer <= 0.1f) {
				iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 0.1f, "easetype", iTween.EaseType.easeInOutElastic));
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
