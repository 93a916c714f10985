using UnityEngine;

public class CameraEffectController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Applied once at start, so a later change of the graphics setting takes effect only when
		// this camera starts again.
		ApplyGraphicMode();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// グラフィック設定に基づいた設定を行う
	private void ApplyGraphicMode(){
		
		bool hg = SystemManager.Instance.IsHighGraphicMode();
		
		// HDR
		GetComponent<Camera>().hdr = hg;
		
		// Bloom
		SENaturalBloomAndDirtyLens bloom = gameObject.GetComponent<SENaturalBloomAndDirtyLens>();
		// Effect components are optional and missing ones are skipped. The Camera component is
		// required.
		if (bloom != null){
			bloom.enabled = hg;
		}
		
		// Vignetting
		Vignetting vignetting = gameObject.GetComponent<Vignetting>();
		if (vignetting != null){
			vignetting.enabled = hg;
		}
	}
}
