// Stand-in only, not part of Unity: what the host (the example and the tests) uses to play the
// engine's part: reset the world, run frames, build scenes on load, deliver triggers and collisions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Scene builders by name; Application.LoadLevel calls the one of the scene it loads.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		/// <summary>
		/// An empty scene, PlayerPrefs cleared, time 0, timeScale 1, input released; assets are
		/// loaded anew.
		/// </summary>
		public static void Reset()
		{
			Scene.Clear();
			Resources.loaded.Clear();
			Scenes.Clear();
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.unscaledDeltaTime = 0f;
			Time.timeScale = 1f;
			Random.generator = new System.Random(0);
			Application.loadedLevelName = "";
			Application.isQuitting = false;
			Application.openedURL = null;
			Application.capturedScreenshot = null;
			Application.pendingScreenshot = null;
			Application.systemLanguage = SystemLanguage.English;
			Screen.width = 1280;
			Screen.height = 720;
		}

		/// <summary>One frame of the player loop.</summary>
		public static void Frame(float dt = 1f / 60)
		{
			Scene.Frame(dt);
		}

		/// <summary>Frames of 1/60 s until the given real seconds have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds * 60f - 0.001f);
			for (int i = 0; i < frames; i++) {
				Frame();
			}
		}

		/// <summary>The physics engine's part: other's collider enters target's trigger.</summary>
		public static void Trigger(GameObject target, GameObject other)
		{
			Deliver(target, "OnTriggerEnter", Collider(other));
		}

		/// <summary>The physics engine's part, each physics step: other's collider stays in target's trigger.</summary>
		public static void TriggerStay(GameObject target, GameObject other)
		{
			Deliver(target, "OnTriggerStay", Collider(other));
		}

		/// <summary>The physics engine's part: other's collider hits target.</summary>
		public static void Collide(GameObject target, GameObject other)
		{
			Deliver(target, "OnCollisionEnter", new Collision(Collider(other)));
		}

		static Collider Collider(GameObject other)
		{
			Collider c = other.collider;
			if (c == null) {
				throw new InvalidOperationException(other.name + " has no collider");
			}
			return c;
		}

		static void Deliver(GameObject target, string message, object arg)
		{
			if (!target.activeInHierarchy) {
				return;
			}
			foreach (Component c in target.components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) {
					Scene.Call(c, message, new object[] { arg });
				}
			}
		}
	}
}
