// Stand-in for the Unity engine (UnityEngine.dll): a plain replacement so the game's
// scripts build and run on .NET without Unity. No rendering, sound or physics simulation:
// only the objects, components, lifecycle and messages the scripts rely on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool (Object o) { return !IsNull (o); }

		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object o) { return o is Object other ? this == other : o == null && IsNull (this); }

		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// This stub gives only the name, unlike Unity, which also appends the type in brackets.
		/// </summary>
		public override string ToString () { return name; }

		// Destroyed at the end of the frame, as Unity does.
		public static void Destroy (Object obj, float t = 0f)
		{
			// The delay t is ignored in this stub, so the object goes at the end of the current
			// frame, unlike Unity, which waits t seconds before destroying it.
			if (IsNull (obj))
				return;
			Engine.pendingDestroy.Add (obj);
		}


		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy && g.GetComponent (type) is Object found)
					return found;
			return null;
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			List<T> found = new List<T> ();
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T t && !c.destroyed)
							found.Add (t);
			return found.ToArray ();
		}

		/// <summary>
		/// The body is empty in this stub, so nothing is marked, unlike Unity, which keeps the
		/// target alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { }

		public static Object Instantiate (Object original) { return Engine.Clone (original, null, null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone (original, position, rotation);
		}

		public static T Instantiate<T> (T original) where T : Object { return (T)Engine.Clone (original, null, null); }

		internal Object ShallowCopy () { return (Object)MemberwiseClone (); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		public string tag = "Untagged";


		public GameObject (string name)
		{
			this.name = name;
			AddComponentInternal (new Transform ());
			Engine.objects.Add (this);
		}

		internal GameObject (string name, bool register)
		{
			this.name = name;
			if (register)
				Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isPrefab || !activeSelfValue)
					return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive (bool value)
		{
			if (activeSelfValue == value)
				return;
			activeSelfValue = value;
			Engine.Refresh (this);
		}

		internal void AddComponentInternal (Component c)
		{
			c.go = this;
			components.Add (c);
			if (c is MonoBehaviour mb)
				Engine.behaviours.Add (mb);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			AddComponentInternal (c);
			Engine.Refresh (this);
			return c;
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			AddComponentInternal (c);
			Engine.Refresh (this);
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return null;
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}

		public bool CompareTag (string t) { return tag == t; }

		// Calls the method, public or not, on every script of this object.
		public void SendMessage (string methodName)
		{
			if (activeInHierarchy)
				Engine.Send (this, methodName, null);
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject g in Engine.objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject g in Engine.objects)
				if (g.tag == tag && g.activeInHierarchy)
					found.Add (g);
			return found.ToArray ();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T> () where T : class { return go.GetComponent<T> (); }
		public bool CompareTag (string t) { return go.CompareTag (t); }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				if (go != null)
					Engine.Refresh (go);
			}
		}

	}

	public class Coroutine
	{
		internal System.Collections.IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool endOfFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, isOn;
		internal List<Coroutine> coroutines = new List<Coroutine> ();

		public Coroutine StartCoroutine (System.Collections.IEnumerator routine)
		{
			if (!go.activeInHierarchy)
				return null;
			Coroutine co = new Coroutine { routine = routine };
			coroutines.Add (co);
			Engine.Step (this, co);
			return co;
		}

		public void Invoke (string methodName, float time) { Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, due = Time.time + time }); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (i => i.target == this && i.method == methodName); }

		public static void print (object message) { Debug.Log (message); }
	}
}
