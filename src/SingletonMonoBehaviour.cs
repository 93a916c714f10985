using UnityEngine;

/// <summary>
/// Base of the game's managers. Instance is the scene's T, or, when the scene has none, a new
/// GameObject named after T that carries one, so a manager exists wherever it is first asked for.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			// A destroyed instance compares equal to null, so a manager lost with its scene is
			// looked up again.
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));

				if (instance == null) {
					// Awake runs inside AddComponent and asks for Instance; the component is
					// already attached then, so the lookup above finds it.
					GameObject obj = new GameObject(typeof(T).Name);
					instance = obj.AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
