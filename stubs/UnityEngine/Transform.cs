// Stand-in for Unity's Transform: position, rotation and scale, local and in the world.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent (value, true); }
		}

		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null)
				p.children.Add (this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3 (Div (scale.x, ps.x), Div (scale.y, ps.y), Div (scale.z, ps.z));
			}
			Engine.Refresh (gameObject);
		}

		static float Div (float a, float b) { return b == 0f ? a : a / b; }

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				for (Transform p = parentTransform; p != null; p = p.parentTransform)
					s = Vector3.Scale (s, p.localScale);
				return s;
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 TransformPoint (float x, float y, float z) { return TransformPoint (new Vector3 (x, y, z)); }

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3 (Div (local.x, s.x), Div (local.y, s.y), Div (local.z, s.z));
		}

		public void LookAt (Vector3 worldPosition) { LookAt (worldPosition, Vector3.up); }
		public void LookAt (Transform target, Vector3 worldUp) { LookAt (target.position, worldUp); }

		public void LookAt (Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero)
				rotation = Quaternion.LookRotation (dir, worldUp);
		}

		// Turns about the object's own axes.
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }

		public void Rotate (Vector3 eulers) { Rotate (eulers.x, eulers.y, eulers.z); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public Transform Find (string n)
		{
			// This stub matches only a direct child's exact name, unlike Unity, which also follows
			// slash-separated paths down through descendants.
			foreach (Transform c in children)
				if (c.name == n)
					return c;
			return null;
		}

		public Transform FindChild (string n) { return Find (n); }
	}
}
