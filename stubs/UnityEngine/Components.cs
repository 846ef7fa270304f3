// Stand-in for Unity's built-in components: plain, with no rendering, sound or physics
// simulation. What a player would see or hear is printed instead.
using System.Collections.Generic;

namespace UnityEngine
{
	// The UI camera: orthographic, looking along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// Always treated as orthographic looking along +z, ignoring rotation; Unity's camera uses
		/// its full transform and its projection mode.
		/// </summary>
		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			float unit = Screen.height / (2f * orthographicSize);
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) * unit + Screen.width / 2f, (p.y - c.y) * unit + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 s)
		{
			float unit = Screen.height / (2f * orthographicSize);
			Vector3 c = transform.position;
			return new Ray (new Vector3 (c.x + (s.x - Screen.width / 2f) / unit, c.y + (s.y - Screen.height / 2f) / unit, c.z), Vector3.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// Enabled colliders of active objects, as boxes of their position and scale; nearest first.
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject g in Engine.objects)
			{
				Collider c = g.GetComponent<Collider> ();
				if (c == null || !c.enabled || !g.activeInHierarchy)
					continue;
				Vector3 half = g.transform.lossyScale * 0.5f, min = g.transform.position - half, max = g.transform.position + half;
				float near = 0f, far = float.MaxValue;
				bool miss = false;
				for (int a = 0; a < 3 && !miss; a++)
				{
					float o = a == 0 ? ray.origin.x : a == 1 ? ray.origin.y : ray.origin.z;
					float d = a == 0 ? ray.direction.x : a == 1 ? ray.direction.y : ray.direction.z;
					float lo = a == 0 ? min.x : a == 1 ? min.y : min.z, hi = a == 0 ? max.x : a == 1 ? max.y : max.z;
					if (System.Math.Abs (d) < 1e-6f)
						miss = o < System.Math.Min (lo, hi) || o > System.Math.Max (lo, hi);
					else
					{
						float t1 = (lo - o) / d, t2 = (hi - o) / d;
						near = System.Math.Max (near, System.Math.Min (t1, t2));
						far = System.Math.Min (far, System.Math.Max (t1, t2));
						miss = near > far;
					}
				}
				if (!miss && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		// No simulation: the force is kept as the body's velocity.
		public void AddForce (Vector3 force) { velocity += force; }
	}

	public class Collision
	{
		public Collider collider;

		public Collision (Collider other) { collider = other; }

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.GetComponent<Rigidbody> (); } }
	}

	public class Material : Object
	{
		public Color color = Color.white;

		/// <summary>
		/// The property name is ignored and the one color is always set, unlike Unity, which sets
		/// the named property.
		/// </summary>
		public void SetColor (string property, Color value) { color = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Bounds bounds { get { return new Bounds (transform.position, transform.lossyScale); } }
	}

	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public void SetVertexCount (int count) { }
		public void SetWidth (float start, float end) { }
		public void SetPosition (int index, Vector3 position) { }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			Debug.Log ("Play " + (clip != null ? clip.name : name));
		}

		public void Stop () { }
	}

	public class ParticleSystem : Component
	{
		public void Play () { }
		public void Stop () { }
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawCube (Vector3 center, Vector3 size) { }
	}
}
