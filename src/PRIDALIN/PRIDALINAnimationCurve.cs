using UnityEngine;

namespace PRIDALIN
{
	// The curve that shapes a tween: values sampled evenly over 0..1 (linear when empty).
	[System.Serializable]
	public class PRIDALINAnimationCurve {
		public float[] keys;

		public float Evaluate(float t)
		{
			if (keys == null || keys.Length == 0)
				return t;
			if (keys.Length == 1)
				return keys[0];
			t = Mathf.Clamp01(t);
			float pos = t * (keys.Length - 1);
			int i = Mathf.Min((int)pos, keys.Length - 2);
			return keys[i] + (keys[i + 1] - keys[i]) * (pos - i);
		}
	}
}
