// Stands in for the Unity engine: the player loop that Unity runs and a host drives here. The host
// registers a builder for each scene, sets a frame's input, delivers its messages and runs frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly Dictionary<Tuple<Type, string, int, bool>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int, bool>, MethodInfo>();
		internal static bool building;
		internal static string requestedLevel;
		public static bool Quitting { get; internal set; }

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		/// One frame: the input set for it, the host's messages, Start, Update, OnGUI, then
		/// deferred Destroys and a requested level load.
		public static void Frame(Action messages = null)
		{
			Time.Advance(FrameTime);
			foreach (MonoBehaviour b in Live()) Begin(b);
			if (messages != null) Guard(messages);
			foreach (MonoBehaviour b in Live())
			{
				Begin(b);
				Call(b, "Update");
			}
			GUI.labels.Clear();
			foreach (MonoBehaviour b in Live()) Call(b, "OnGUI");
			Input.Clear();
			foreach (GameObject go in destroyQueue.ToArray()) Remove(go);
			destroyQueue.Clear();
			if (requestedLevel != null) Load(requestedLevel);
		}

		/// The program's start: nothing of an earlier run is left, then the first scene loads.
		public static void Start(string firstLevel)
		{
			foreach (GameObject go in Objects.ToArray()) Remove(go);
			destroyQueue.Clear();
			Quitting = false;
			Time.timeScale = 1;
			Load(firstLevel);
		}

		/// Loads a registered scene now: what is not kept is destroyed, then the builder runs and
		/// the Awakes follow in creation order.
		public static void Load(string name)
		{
			requestedLevel = null;
			Action build;
			if (!levels.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in Objects.ToArray())
				if (!go.kept && !KeptParent(go)) Remove(go);
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (MonoBehaviour b in pendingAwake.ToArray())
				if (b.gameObject.activeInHierarchy) Awake(b);
			pendingAwake.Clear();
		}

		/// Calls a message on every enabled behaviour of an active object, as SendMessage does.
		public static void Send(GameObject target, string message, params object[] args)
		{
			if (!target.activeInHierarchy) return;
			foreach (Component c in target.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.enabled) Call(b, message, args);
			}
		}

		internal static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void AwakeTree(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken) Awake(b);
			}
			foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		static bool KeptParent(GameObject go)
		{
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				if (t.gameObject.kept) return true;
			return false;
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			go.destroyed = true;
			Objects.Remove(go);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static bool Runs(MonoBehaviour b) { return b.awoken && !b.gameObject.destroyed && b.isActiveAndEnabled; }

		static void Begin(MonoBehaviour b)
		{
			if (b.started || !Runs(b)) return;
			b.started = true;
			Call(b, "Start");
		}

		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			if (message != "Awake" && !Runs(b)) return;
			MethodInfo m = Find(b.GetType(), message, args.Length, false);
			if (m != null) Guard(() => m.Invoke(b, args));
		}

		/// Finds a method by name and number of parameters, declared on the type or a base type:
		/// a message's, public or not, or else a public one, static ones included, as a UI event calls.
		public static MethodInfo Find(Type type, string name, int count, bool publicOnly)
		{
			Tuple<Type, string, int, bool> key = Tuple.Create(type, name, count, publicOnly);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) methods[key] = found = Search(type, name, count, publicOnly);
			return found;
		}

		static MethodInfo Search(Type type, string name, int count, bool publicOnly)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
			flags |= publicOnly ? BindingFlags.Static : BindingFlags.NonPublic;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(flags))
					if (m.Name == name && m.GetParameters().Length == count) return m;
			return null;
		}

		/// An exception from a script is written to standard error and the frame goes on.
		public static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}
	}
}
