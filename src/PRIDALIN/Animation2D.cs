/*
 * Moves, turns and scales transforms over time from one static list of tweens. DoAnimate queues a
 * tween and makes sure a driver exists. Only the driver's Update advances tweens, so each one
 * steps once per frame whatever the number of Animation2D components. A tween waits out its delay,
 * reads its start value at that moment and eases toward its goal through the optional curve. It
 * then ends or, when repeating, starts over.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PRIDALIN
{
	// Tweens transforms. The tweens are advanced by the Animation2D on the "PRIDALIN" object, made on first use.
	public class Animation2D : MonoBehaviour {
		public enum AnimationMode { Position, LocalPosition, EulerAngles, LocalEulerAngles, LocalScale }

		class Tween {
			public Transform target;
			public AnimationMode mode;
			public Vector3 from, to;
			public bool repeat, started;
			public float delay, duration, time;
			public PRIDALINAnimationCurve curve;
		}

		/// <summary>
		/// These are shared by every caller; the driver is the single instance allowed to advance
		/// them.
		/// </summary>
		static List<Tween> tweens = new List<Tween>();
		static Animation2D driver;

		// only reserves room for that many tweens
		public static void CacheAnimation2D(int count)
		{
			if (tweens.Capacity < count)
				tweens.Capacity = count;
		}

		// tweens target from where it is (after delay) to "to" over duration; repeat restarts it until stopped.
		// scale is accepted for the callers and does not change the movement.
		public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool repeat, float delay, PRIDALINAnimationCurve curve, float duration, Vector3 scale = default(Vector3))
		{
			// A new tween replaces any tween on the same target and mode. Position and scale can
			// run together, but a second position tween cancels the first.
			tweens.RemoveAll(t => t.target == target && t.mode == mode);
			Tween tw = new Tween();
			tw.target = target;
			tw.mode = mode;
			tw.to = to;
			tw.repeat = repeat;
			tw.delay = delay;
			tw.duration = duration;
			tw.curve = curve;
			tweens.Add(tw);

			// The driver lives on the PRIDALIN root object and is added there only when none is
			// found.
			if (!driver) {
				GameObject root = PRIDALINHandling.Root;
				driver = root.GetComponent<Animation2D>();
				if (!driver)
					driver = root.AddComponent<Animation2D>();
			}
		}

		public static void StopAndRemoveAllAnimations(Transform target)
		{
			tweens.RemoveAll(t => t.target == target);
		}

		void Awake()
		{
			if (!driver)
				driver = this;
		}

		void Update()
		{
			// Any other Animation2D returns here, so tweens are not advanced twice in a frame.
			if (driver != this)
				return;
			float dt = Time.deltaTime;
			// The list is walked backwards so that RemoveAt does not skip the next tween.
			for (int i = tweens.Count - 1; i >= 0; i--) {
				Tween tw = tweens[i];
				// A tween whose target has been destroyed is dropped without a write.
				if (!tw.target) {
					tweens.RemoveAt(i);
					continue;
				}
				tw.time += dt;
				if (!tw.started) {
					if (tw.time < tw.delay)
						continue;
					// Time beyond the delay is carried in. The start value is read now, not when
					// DoAnimate was called.
					tw.time -= tw.delay;
					tw.from = Read(tw.target, tw.mode);
					if (tw.mode == AnimationMode.EulerAngles || tw.mode == AnimationMode.LocalEulerAngles)
						tw.from = tw.to + new Vector3(Wrap(tw.from.x - tw.to.x), Wrap(tw.from.y - tw.to.y), Wrap(tw.from.z - tw.to.z));
					tw.started = true;
				}
				// A duration of zero or less gives p = 1 at once: the target jumps to the goal.
				float p = tw.duration > 0 ? Mathf.Clamp01(tw.time / tw.duration) : 1f;
				float k = tw.curve != null ? tw.curve.Evaluate(p) : p;
				Write(tw.target, tw.mode, tw.from + (tw.to - tw.from) * k);
				if (p >= 1f) {
					// Repeating keeps the old start, so each pass jumps back to where the first
					// one began.
					if (tw.repeat)
						tw.time = 0f;
					else
						tweens.RemoveAt(i);
				}
			}
		}

		// an angle difference brought into -180..180, so an angle turns the short way
		static float Wrap(float a)
		{
			// C# % keeps the sign: 270 becomes -90, and -540 becomes -180, which is left as it is.
			a %= 360f;
			if (a > 180f)
				a -= 360f;
			else if (a < -180f)
				a += 360f;
			return a;
		}

		static Vector3 Read(Transform t, AnimationMode mode)
		{
			switch (mode) {
			case AnimationMode.Position: return t.position;
			case AnimationMode.LocalPosition: return t.localPosition;
			case AnimationMode.EulerAngles: return t.eulerAngles;
			case AnimationMode.LocalEulerAngles: return t.localEulerAngles;
			// LocalScale is the default case here and in Write.
			default: return t.localScale;
			}
		}

		static void Write(Transform t, AnimationMode mode, Vector3 v)
		{
			switch (mode) {
			case AnimationMode.Position: t.position = v; break;
			case AnimationMode.LocalPosition: t.localPosition = v; break;
			case AnimationMode.EulerAngles: t.eulerAngles = v; break;
			case AnimationMode.LocalEulerAngles: t.localEulerAngles = v; break;
			default: t.localScale = v; break;
			}
		}
	}
}
