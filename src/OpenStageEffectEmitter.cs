/*
 * Spawns effect prefabs at a stage's position when marker scripts below it call EmitOpenEffect or
 * EmitShikakuEffect through SendMessageUpwards.
 */
using UnityEngine;

public class OpenStageEffectEmitter : MonoBehaviour
{
	public GameObject openEffectBase;
	private GameObject openEffect;	
	
	public GameObject shikakuEffectBase;

	private void Start ()
	{
	}

	private void Update ()
	{

	}

	private void EmitOpenEffect (GameObject stage)
	{
		// Only the latest open effect is remembered, so ShortenAnimation can destroy just that one
		// early.
		openEffect = (GameObject)Instantiate (openEffectBase, stage.transform.position, Quaternion.identity);
		openEffect.transform.parent = stage.transform;
		openEffect.transform.localPosition = new Vector3(0f, 0f, 20f);
	}

	private void EmitShikakuEffect (GameObject stage)
	{
		Instantiate (shikakuEffectBase, stage.transform.position, Quaternion.identity);
	}

	void ShortenAnimation ()
	{
		if (openEffect != null) {
			Destroy(openEffect);
		}
	}
}
