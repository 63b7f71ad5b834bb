// Stand-in for the Unity engine's player loop: scripts' lifecycle, coroutines, frames, scene
// loading and prefab copies. The example host registers the scenes and prefabs and drives frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Where engine events go, one line each.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static bool QuitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool buildingPrefab, buildingScene;
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<(string name, bool additive)> sceneLoads = new List<(string, bool)>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		private static float fixedTime;
		internal static int frame;

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Makes a prefab: a template outside the scenes, with no lifecycle calls.</summary>
		public static GameObject Prefab(string path, Action<GameObject> build)
		{
			buildingPrefab = true;
			try { GameObject go = new GameObject(path); build(go); assets[path] = go; return go; }
			finally { buildingPrefab = false; }
		}

		public static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

		/// <summary>Builds a scene's objects, then wakes them as a loaded scene is woken.</summary>
		public static void BuildScene(Action builder)
		{
			int first = objects.Count;
			buildingScene = true;
			try { builder(); }
			finally { buildingScene = false; }
			foreach (GameObject go in objects.Skip(first).ToList())
				if (go.activeInHierarchy) foreach (Behaviour b in go.components.OfType<Behaviour>().ToList()) Wake(b);
		}

		internal static void LoadScene(string name, bool additive)
		{
			if (!scenes.TryGetValue(name, out Action builder)) { Output("[error] no scene " + name); return; }
			if (!additive) foreach (GameObject go in Live()) if (!go.transform.root.gameObject.kept) DestroyNow(go);
			Output((additive ? "[scene+] " : "[scene] ") + name);
			BuildScene(builder);
		}
		internal static void RequestLoad(string name, bool additive) { sceneLoads.Add((name, additive)); }

		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			RunStarts();
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime) { fixedTime -= Time.fixedDeltaTime; CallAll("FixedUpdate"); }
			CallAll("Update");
			StepCoroutines(false);
			CallAll("LateUpdate");
			GUI.BeginPass();
			CallAll("OnGUI");
			GUI.EndPass();
			ProcessDestroys();
			foreach (var load in sceneLoads.ToList()) { sceneLoads.Remove(load); LoadScene(load.name, load.additive); }
			StepCoroutines(true);
			ProcessDestroys();
		}

		private static void RunStarts()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (Behaviour b in AllBehaviours())
					if (!b.started && b.awoken && b.enabledValue && b.gameObject.activeInHierarchy)
					{ b.started = true; any = true; Call(b, "Start"); }
			}
		}

		private static List<Behaviour> AllBehaviours()
		{
			return objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => !b.destroyed).ToList();
		}

		private static void CallAll(string method)
		{
			foreach (Behaviour b in AllBehaviours())
				if (b.started && b.enabledValue && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, method);
		}

		internal static IEnumerable<GameObject> InChildren(GameObject go)
		{
			if (!go.activeInHierarchy && !go.prefab) yield break;
			yield return go;
			foreach (Transform t in go.transform.children.ToList())
				if (t.gameObject.activeSelf) foreach (GameObject g in InChildren(t.gameObject)) yield return g;
		}
		private static IEnumerable<GameObject> Hierarchy(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.ToList().SelectMany(t => Hierarchy(t.gameObject)));
		}
		internal static List<Behaviour> BehavioursIn(GameObject go) { return Hierarchy(go).SelectMany(g => g.components.OfType<Behaviour>()).ToList(); }

		/// <summary>Awake once, then OnEnable, for a behaviour that is live, active and enabled.</summary>
		internal static void Wake(Behaviour b)
		{
			if (b.gameObject.prefab || buildingScene || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabledValue) Call(b, "OnEnable");
		}
		internal static void Activate(GameObject go)
		{
			if (go.prefab || buildingScene || !go.activeInHierarchy) return;
			foreach (Behaviour b in BehavioursIn(go)) if (b.gameObject.activeInHierarchy) Wake(b);
		}

		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}
		internal static void Call(Component c, string method)
		{
			MethodInfo m = FindMethod(c.GetType(), method);
			// Only parameterless methods run, and a Start, Awake or other message written as an
			// IEnumerator is only invoked: its returned enumerator is dropped, so none of its body
			// runs, whereas Unity runs such a Start as a coroutine.
			if (m != null && m.GetParameters().Length == 0) Invoke(c, m, null);
		}
		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Error(e.InnerException); return null; }
		}
		internal static void Error(Exception e) { Output("[error] " + e.GetType().Name + ": " + e.Message); }

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).First(t => t != null);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}
		private static void Step(Coroutine c)
		{
			try { c.done = !c.routine.MoveNext(); }
			catch (Exception e) { c.done = true; Error(e); }
			c.frame = frame;
			object wait = c.done ? null : c.routine.Current;
			c.endOfFrame = wait is WaitForEndOfFrame;
			c.resumeAt = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
		private static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (c.endOfFrame != endOfFrame || (!endOfFrame && c.frame == frame) || Time.time < c.resumeAt) continue;
				Step(c);
				if (c.done) coroutines.Remove(c);
			}
		}

		private static void ProcessDestroys()
		{
			foreach (Object o in destroyQueue.ToList())
			{
				destroyQueue.Remove(o);
				if (o is GameObject go) DestroyNow(go);
				else if (o is Component c && !c.destroyed)
				{
					if (c is Behaviour b) Retire(b);
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
		}
		/// <summary>OnDisable while enabled and active, then OnDestroy, for a behaviour that woke.</summary>
		private static void Retire(Behaviour b)
		{
			if (!b.awoken) return;
			if (b.enabledValue && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
			Call(b, "OnDestroy");
		}
		private static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Behaviour b in BehavioursIn(go)) Retire(b);
			foreach (GameObject g in Hierarchy(go).ToList()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; objects.Remove(g); }
			go.transform.parent = null;
		}

		/// <summary>Instantiate: copies a GameObject with its children and components; references to
		/// objects and components inside the original point at their copies.</summary>
		internal static GameObject Copy(GameObject original, Transform parent)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			GameObject CopyTree(GameObject src, Transform newParent)
			{
				bool saved = buildingPrefab;
				buildingPrefab = false;
				// The root copy gets "(Clone)" only when no parent is given, whereas Unity's
				// Instantiate adds it to the root's name with or without a parent.
				GameObject dst = new GameObject(newParent == null && src == original ? src.name + "(Clone)" : src.name) { activeSelfValue = src.activeSelfValue, tag = src.tag };
				buildingPrefab = saved;
				map[src] = dst;
				map[src.transform] = dst.transform;
				dst.transform.parent = newParent;
				dst.transform.localPosition = src.transform.localPosition;
				dst.transform.localRotation = src.transform.localRotation;
				dst.transform.localScale = src.transform.localScale;
				foreach (Component c in src.components.Where(c => !(c is Transform)))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					n.gameObject = dst;
					if (c is Behaviour b) ((Behaviour)n).enabledValue = b.enabledValue;
					dst.components.Add(n);
					map[c] = n;
					pairs.Add((c, n));
				}
				foreach (Transform t in src.transform.children.ToList()) CopyTree(t.gameObject, dst.transform);
				return dst;
			}
			GameObject copy = CopyTree(original, parent);
			object Remap(object v)
			{
				if (v is Object o && map.TryGetValue(o, out object m)) return m;
				if (v is Array a && v.GetType().GetElementType().IsSubclassOf(typeof(Object)))
				{
					Array n = (Array)a.Clone();
					for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i)), i);
					return n;
				}
				if (v is IList list && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), list);
				return v;
			}
			// Every instance field, private or public, of each type below MonoBehaviour is copied,
			// unlike Unity, which copies only serialized fields. Generic lists become new lists
			// holding the same elements, without remapping, so a List of objects inside the
			// original still points at the originals. Dictionaries and other reference values are
			// shared with the original rather than copied.
			foreach (var (from, to) in pairs)
				for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(to, Remap(f.GetValue(from)));
			foreach (var (from, to) in pairs) if (to is Behaviour b) Wake(b);
			return copy;
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done, endOfFrame;
		internal float resumeAt;
		internal int frame;
	}
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame : YieldInstruction { }
}
