// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): what the game's scripts and the example host call, run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob && this == ob; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the bare name, while Unity's ToString adds the type in parentheses after it.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object o) { if (o) Engine.destroyQueue.Add(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			// Marks the root of any object passed, so a child keeps its whole hierarchy; Unity's
			// DontDestroyOnLoad works only for root objects and warns for others.
			if (go) go.transform.root.gameObject.kept = true;
		}
		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Engine.Copy(go, null);
			// Only a GameObject can be copied here. Unity's Instantiate also clones components,
			// returning the copy's component, and other assets, where this stub throws.
			throw new NotSupportedException("Instantiate of " + original);
		}
		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject go in Engine.Live())
				if (go.activeInHierarchy) { T c = go.GetComponent<T>(); if (c) return c; }
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, kept, activeSelfValue = true;
		public Transform transform { get; }
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			prefab = Engine.buildingPrefab;
			transform = new Transform { gameObject = this };
			this.components.Add(transform);
			if (!prefab) Engine.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public GameObject gameObject => this;
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			List<Behaviour> before = value ? null : Engine.BehavioursIn(this).Where(b => b.gameObject.activeInHierarchy).ToList();
			activeSelfValue = value;
			if (value) Engine.Activate(this);
			else foreach (Behaviour b in before) if (b.enabledValue && b.awoken) Engine.Call(b, "OnDisable");
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			if (c is Behaviour b) Engine.Wake(b);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string typeName) { return AddComponent(Engine.FindType(typeName)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>() { return Engine.InChildren(this).SelectMany(g => g.components.OfType<T>()).ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren<Component>().FirstOrDefault(type.IsInstanceOfType); }

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToList())
			{
				MethodInfo m = Engine.FindMethod(c.GetType(), method);
				if (m == null) continue;
				received = true;
				Engine.Invoke(c, m, m.GetParameters().Length == 0 ? new object[0] : new[] { value });
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Output("[error] SendMessage " + method + " has no receiver on " + name);
		}
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }

		/// <summary>
		/// Compares the whole name only. Unity's GameObject.Find treats a name that contains '/' as
		/// a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public new string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(method, value, options); }
		public void SendMessage(string method, SendMessageOptions options) { gameObject.SendMessage(method, null, options); }

		public Renderer renderer => gameObject.renderer;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public AudioSource audio => gameObject.audio;
		public Collider collider => gameObject.collider;
		public Collider2D collider2D => gameObject.collider2D;
		public Camera camera => gameObject.camera;
		public Animation animation => gameObject.animation;
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true, awoken, started;
		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (!gameObject.activeInHierarchy || gameObject.prefab) return;
				if (value) Engine.Wake(this); else if (awoken) Engine.Call(this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string method)
		{
			// A method that isn't found leaves m null, so Invoke throws; Unity's
			// StartCoroutine(string) logs an error instead.
			MethodInfo m = Engine.FindMethod(GetType(), method);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		private Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentValue;
			// Only relinks the hierarchy and keeps the local position, rotation and scale, so the
			// object moves in the world with its new parent; Unity's parent setter keeps the world
			// placement instead.
			set
			{
				parentValue?.children.Remove(this);
				parentValue = value;
				value?.children.Add(this);
			}
		}
		public Transform root => parentValue == null ? this : parentValue.root;
		public int childCount => children.Count;
		public Transform GetChild(int i) { return children[i]; }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localRotation * Vector3.Scale(p, localScale) + localPosition;
			return parentValue == null ? local : parentValue.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = parentValue == null ? p : parentValue.InverseTransformPoint(p);
			local = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}
		public Vector3 position
		{
			get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
			set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
			set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
