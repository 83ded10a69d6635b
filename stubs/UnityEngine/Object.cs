// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return this == o as Object;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static void Destroy (Object o)
		{
			Destroy (o, 0f);
		}

		public static void Destroy (Object o, float delay)
		{
			if (!IsNull (o))
				Engine.destroys.Add (new KeyValuePair<Object, float> (o, Time.time + delay));
		}

		/// <summary>
		/// Unlike Unity, which also clones a component's object and returns the copied component,
		/// this stub casts the original to GameObject, so passing a component throws
		/// InvalidCastException.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)(Object)((GameObject)(Object)original).Clone (null);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject g = o is Component ? ((Component)o).gameObject : (GameObject)o;
			g.keep = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof(T));
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject g in Engine.SceneObjects ())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType (c))
							return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool keep;
		internal bool prefab;
		public string tag = "Untagged";

		public GameObject (string name) : this (name, null)
		{
		}

		public GameObject (string name, Transform parent)
		{
			this.name = name;
			// Every object here starts with a RectTransform at index 0, while Unity gives a plain
			// Transform.
			AddComponent<RectTransform> ();
			if (parent == null)
				Engine.roots.Add (this);
			else
				transform.SetParent (parent, false);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject g in Engine.SceneObjects ())
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		public void SetActive (bool value)
		{
			active = value;
			if (!value)
				Engine.coroutines.RemoveAll (c => !c.owner.gameObject.activeInHierarchy);
		}

		public T GetComponent<T> ()
		{
			return (T)(object)GetComponent (typeof(T));
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			// A missing component of a type the Engine counts as its own is added and returned
			// here, where Unity returns null.
			if (Engine.IsEngineComponent (type))
				return AddComponent (type);
			return null;
		}

		public T[] GetComponents<T> ()
		{
			return components.FindAll (c => c is T).ConvertAll (c => (T)(object)c).ToArray ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null);
		}

		public void SendMessage (string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c is MonoBehaviour ? Engine.Method (c.GetType (), methodName) : null;
				if (m == null)
					continue;
				received = true;
				object result = m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator)
					((MonoBehaviour)c).StartCoroutine ((IEnumerator)result);
			}
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject g = new GameObject (parent == null ? name + "(Clone)" : name, parent);
			g.active = active;
			g.tag = tag;
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			g.transform.localRotation = transform.localRotation;
			for (int i = 1; i < components.Count; i++) {
				Component c = components [i].Copy ();
				c.gameObject = g;
				g.components.Add (c);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone (g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T> ();
		}

		public void SendMessage (string methodName)
		{
			gameObject.SendMessage (methodName);
		}

		public void SendMessage (string methodName, object value)
		{
			gameObject.SendMessage (methodName, value);
		}

		internal virtual Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal AsyncOperation operation;
		internal int steppedFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy ()
		{
			MonoBehaviour b = (MonoBehaviour)base.Copy ();
			b.started = false;
			return b;
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (Engine.Step (c))
				Engine.coroutines.Add (c);
			return c;
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine (methodName, null);
		}

		public Coroutine StartCoroutine (string methodName, object value)
		{
			MethodInfo m = Engine.Method (GetType (), methodName);
			if (value != null && m.GetParameters ().Length == 0) {
				Debug.LogError ("Failed to call function " + methodName + ": it takes no parameter");
				return null;
			}
			return StartCoroutine ((IEnumerator)m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value }));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Invoke { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
		}
	}
}
