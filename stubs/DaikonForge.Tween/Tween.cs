// Stand-in for the DaikonForge Tween library (namespace DaikonForge.Tween): a tween of one value
// over time, built fluently (SetDuration, SetLoopType) and started by Play(). It runs on the
// engine stand-in's frame loop through a hidden TweenRunner component on the tweened object.
using System;
using UnityEngine;

namespace DaikonForge.Tween {

	public enum TweenLoopType { None, Loop, Pingpong }

	public class Tween<T> {
		readonly GameObject owner;
		readonly Func<T> read;
		readonly Action<T> write;
		readonly Func<T, T, float, T> lerp;
		readonly T endValue;
		T startValue;
		float duration = 1f;
		float elapsed;
		bool forward = true;
		TweenLoopType loopType = TweenLoopType.None;
		TweenRunner runner;

		internal Tween(GameObject owner, Func<T> read, Action<T> write, T endValue, Func<T, T, float, T> lerp) {
			this.owner = owner;
			this.read = read;
			this.write = write;
			this.endValue = endValue;
			this.lerp = lerp;
		}

		public Tween<T> SetDuration(float duration) {
			this.duration = duration;
			return this;
		}

		public Tween<T> SetLoopType(TweenLoopType loopType) {
			this.loopType = loopType;
			return this;
		}

		// Starts (or restarts) the tween from the value the target has now.
		public Tween<T> Play() {
			startValue = read();
			elapsed = 0f;
			forward = true;
			if (runner == null) runner = owner.AddComponent<TweenRunner>();
			runner.step = Step;
			return this;
		}

		// One frame of the tween; false once it has ended.
		bool Step(float dt) {
			elapsed += dt;
			if (duration <= 0f || elapsed >= duration) {
				if (loopType == TweenLoopType.None) {
					write(endValue);
					runner = null;
					return false;
				}
				elapsed = duration > 0f ? elapsed % duration : 0f;
				if (loopType == TweenLoopType.Pingpong) forward = !forward;
			}
			float t = duration > 0f ? elapsed / duration : 1f;
			write(lerp(startValue, endValue, forward ? t : 1f - t));
			return true;
		}
	}

	// Hidden component that drives a playing tween every frame and removes itself when it ends.
	internal class TweenRunner : MonoBehaviour {
		internal Func<float, bool> step;

		void Update() {
			if (step == null) return;
			if (!step(Time.deltaTime)) {
				step = null;
				Destroy(this);
			}
		}
	}
}
