// Stand-in for DaikonForge Tween's Transform extensions: TweenMoveTo builds a Tween<Vector3> that
// moves the transform in a straight line from where it is when played to endPosition (world, or
// local when useLocalPosition is set).
using UnityEngine;

namespace DaikonForge.Tween {

	public static class TweenTransformExtensions {

		public static Tween<Vector3> TweenMoveTo(this Transform transform, Vector3 endPosition, bool useLocalPosition = false) {
			if (useLocalPosition) {
				return new Tween<Vector3>(transform.gameObject, () => transform.localPosition, v => transform.localPosition = v, endPosition, Lerp);
			}
			return new Tween<Vector3>(transform.gameObject, () => transform.position, v => transform.position = v, endPosition, Lerp);
		}

		static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * t;
		}
	}
}
