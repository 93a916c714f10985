// Stand-in for two camera image effects: Vignetting (Unity 4 Standard Assets, Image Effects (Pro))
// and SENaturalBloomAndDirtyLens (Sonic Ether's natural bloom asset). Nothing is rendered here, so
// each is an empty component; CameraEffectController only switches its enabled flag.
using UnityEngine;

public class Vignetting : MonoBehaviour {
}

public class SENaturalBloomAndDirtyLens : MonoBehaviour {
}
