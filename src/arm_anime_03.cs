/*
 * arm_anime starts a 3.5 s easeInBack turn to z = 0 and loads the effect prefab. Update counts one
 * timer down and, at 4.15 s, attaches the effect as a child at a fixed local offset and stops.
 * ShortenAnimation zeroes the timer, so the effect appears on the next frame.
 */
using UnityEngine;

public class arm_anime_03 : MonoBehaviour
{
	bool flg;
	private GameObject biribiri;
	float timer2 = 4.15f;
	void arm_anime()
	{
		flg = true;
		iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 3.5f, "easetype", iTween.EaseType.easeInBack));
		biribiri = (GameObject)Resources.Load ("Prefab/effect/biribiri");
	}
	void ShortenAnimation()
	{
		timer2 = 0f;
	}
	void Update()
	{
		if (flg) {
			timer2 -= Time.deltaTime;
			if (timer2 <= 0f) {
				biribiri = (GameObject)Instantiate (biribiri, gameObject.transform.position, Quaternion.identity);
				biribiri.transform.parent = gameObject.transform;
				biribiri.transform.localPosition = new Vector3 (-44.4f, -12.21f, 309.4f);
				flg = false;
			}
		}
	}
}
