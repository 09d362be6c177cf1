// Stand-in for the Unity engine's object model: objects, game objects, components and the null test for destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static implicit operator bool(Object o) { return Alive(o); }

		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(b, null)) return !Alive(a);
			if (ReferenceEquals(a, null)) return !Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o)
		{
			if (o) Engine.doomed.Add(o);
		}

		public static void DestroyImmediate(Object o)
		{
			// This only marks the object, its child objects and its components as destroyed. No
			// OnDisable or OnDestroy message is sent, unlike Unity.
			if (!o) return;
			if (o is GameObject go) {
				go.transform.Unlink();
				go.Kill();
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			} else {
				o.destroyed = true;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			// Every game object gets a RectTransform here, whereas in Unity a new game object gets
			// a plain Transform.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.roots.Add(transform);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Activation only sends Awake to behaviours that have not yet woken. OnEnable and
		/// OnDisable are never sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy) Engine.Wake(transform);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			if (typeof(T).IsAssignableFrom(typeof(RectTransform))) return (T)(Component)transform;
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) {
				Engine.behaviours.Add(m);
				if (activeInHierarchy) Engine.Wake(m);
			}
			return c;
		}

		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
		public IEnumerable<T> GetComponents<T>() { return components.OfType<T>().ToList(); }

		/// <summary>
		/// A name containing '/' is compared as a whole here, where Unity reads it as a path.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (Transform t in Engine.roots.ToList()) {
				GameObject found = Find(t, name);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject Find(Transform t, string name)
		{
			if (!t.gameObject.activeSelf || t.destroyed) return null;
			if (t.gameObject.name == name) return t.gameObject;
			foreach (Transform child in t.children) {
				GameObject found = Find(child, name);
				if (found != null) return found;
			}
			return null;
		}

		public void SendMessage(string methodName) { Send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Send(methodName, new object[] { value }); }

		void Send(string methodName, object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour m in GetComponents<MonoBehaviour>()) {
				received |= Engine.Call(m, methodName, args);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal void Kill()
		{
			foreach (Transform child in transform.children.ToList()) child.gameObject.Kill();
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>
		/// Includes inactive children and their components, while Unity's parameterless call leaves
		/// inactive ones out.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponents<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.Start(this, routine);
		}
	}

	public class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent { get { return _parent; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		List<Transform> Siblings() { return _parent == null ? Engine.roots : _parent.children; }

		internal void Unlink()
		{
			Siblings().Remove(this);
			_parent = null;
		}

		/// <summary>
		/// worldPositionStays is ignored and the local position is kept, so the world position
		/// changes. In Unity, passing true keeps the world position instead.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Siblings().Remove(this);
			_parent = parent;
			Siblings().Add(this);
			if (gameObject.activeInHierarchy) Engine.Wake(this);
		}

		public void SetAsLastSibling()
		{
			Siblings().Remove(this);
			Siblings().Add(this);
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToList()) child.SetParent(null, false);
		}

		// World position and scale, for the screen dump and taps.
		internal Vector3 worldScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.worldScale, localScale); } }
		internal Vector3 worldPosition { get { return _parent == null ? localPosition : _parent.worldPosition + Vector3.Scale(_parent.worldScale, localPosition); } }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);

		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }

		public Vector2 offsetMin {
			get { return (Vector2)localPosition - sizeDelta / 2; }
			set { Resize(value, offsetMax); }
		}

		public Vector2 offsetMax {
			get { return (Vector2)localPosition + sizeDelta / 2; }
			set { Resize(offsetMin, value); }
		}

		void Resize(Vector2 min, Vector2 max)
		{
			sizeDelta = max - min;
			localPosition = new Vector3((min.x + max.x) / 2, (min.y + max.y) / 2, localPosition.z);
		}
	}
}
