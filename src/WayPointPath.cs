using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A named path in the scene, handed to iTween by slider_line_maker. The points are the path array
/// as set on the object or, when it is empty, the positions of the object's children in order.
/// Every WayPointPath registers itself, and Get finds one by its pathName.
/// </summary>
public class WayPointPath : MonoBehaviour {

	private static List<WayPointPath> paths = new List<WayPointPath>();

	public string pathName;
	public Vector3[] path;

	void Awake () {
		paths.Add(this);
	}

	void OnDestroy () {
		paths.Remove(this);
	}

	/// <summary>
	/// The newest live path of that name, or null. The name is read here, not on registering, so it
	/// may be set after the component is added.
	/// </summary>
	public static WayPointPath Get (string name) {
		for (int i = paths.Count - 1; i >= 0; i--) {
			WayPointPath wayPointPath = paths[i];
			if (wayPointPath != null && wayPointPath.pathName == name) {
				if (wayPointPath.path == null || wayPointPath.path.Length == 0) {
					wayPointPath.path = wayPointPath.ChildPositions();
				}
				return wayPointPath;
			}
		}
		return null;
	}

	Vector3[] ChildPositions () {
		List<Vector3> points = new List<Vector3>();
		foreach (Transform child in transform) {
			points.Add(child.position);
		}
		return points.ToArray();
	}
}
