// Stand-in for DOTween (not on NuGet): the tweens the scripts start, advanced on the engine's frames by the Update of a
// hidden object that Init adds to the scene.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public enum LogBehaviour { Verbose }

	public class DOTween {
		internal static tweenRunner runner;
		public static DOTween Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) {
			if (!runner || !Host.objects.Contains(runner.gameObject)) runner = new GameObject("[DOTween]", typeof(tweenRunner)).GetComponent<tweenRunner>();
			return new DOTween();
		}
		public DOTween SetCapacity(int tweenersCapacity, int sequencesCapacity) { return this; }
	}

	class tweenRunner : MonoBehaviour {
		internal readonly List<(float start, float duration, Action<float> apply)> tweens = new List<(float, float, Action<float>)>();
		internal void Add(float duration, Action<float> apply) { tweens.Add((Time.timeSinceLevelLoad, duration, apply)); }
		void Update() {
			foreach (var t in tweens.ToArray()) {
				float done = Mathf.Clamp((Time.timeSinceLevelLoad - t.start) / t.duration, 0, 1);
				t.apply(done);
				if (done == 1) tweens.Remove(t);
			}
		}
	}

	public static class ShortcutExtensions {
		public static void DOMoveY(this Transform target, float endValue, float duration, bool snapping) {
			float from = target.position.y;
			DOTween.runner.Add(duration, done => {
				float y = from + (endValue - from) * done;
				target.position.y = snapping ? (float)Math.Round(y) : y;
			});
		}
		// Swings the scale vibrato times, by strength, fading to the start scale when fadeOut is set.
		public static void DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut) {
			Vector3 start = target.localScale;
			DOTween.runner.Add(duration, done => target.localScale =
				start + Vector3.one * (strength * (fadeOut ? 1 - done : 1) * (float)Math.Sin(done * vibrato * 2 * Math.PI)));
		}
	}
}
