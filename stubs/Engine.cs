// Stand-in for Unity's engine (UnityEngine): the frame loop, messages, coroutines, collisions, scene
// loading, time, input, random numbers and PlayerPrefs. Engine is not a Unity type: it is what the
// start (play/) uses to drive the scripts, as the Unity player would. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene, pendingLoad;
		public static List<string> sounds = new List<string>();
		internal static bool loading;
		internal static List<Object> destroyQueue = new List<Object>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Live() => objects.Where(g => g.live && g.activeInHierarchy).ToList();

		internal static List<Collider> Colliders() =>
			Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		/// <summary>A prefab: an object kept beside the scene that gets no messages and is not found.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		/// <summary>Every scene object goes; the named scene is built, then each object is woken.</summary>
		public static void LoadLevel(string name)
		{
			foreach (var g in objects)
				foreach (var c in g.components) c.destroyed = g.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			touching.Clear();
			scene = name;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (var g in objects.ToList())
				if (g.transform.parent == null && g.live) Awake(g);
		}

		internal static void Awake(GameObject root)
		{
			foreach (var c in root.GetComponentsInChildren().ToList())
				if (c.gameObject.activeInHierarchy) Send(c, "Awake");
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message by name on a script; an IEnumerator result runs as a coroutine.</summary>
		internal static void Send(Component c, string name, params object[] args)
		{
			if (c is not MonoBehaviour b) return;
			var m = Method(c.GetType(), name);
			if (m == null) return;
			var result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			if (result is IEnumerator e) b.StartCoroutine(e);
		}

		/// <summary>Copies an object with its children and components, as Unity's Instantiate does.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(original, null, map);
			foreach (var pair in map)
				if (pair.Key is Component from)
					CopyFields(from, (Component)pair.Value, map);
			return copy;
		}

		static GameObject CloneTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(g.name) { tag = g.tag, layer = g.layer, active = g.active };
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			foreach (var c in g.components.Skip(1))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (var child in g.transform.children.ToList())
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Scripts keep their serialized fields (public, not NonSerialized); engine parts keep all.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			if (from is Transform) return;
			bool script = from is MonoBehaviour;
			for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && (!f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute)))) continue;
					var v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
					if (v is Material m) v = m.Copy();
					f.SetValue(to, v);
				}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			if (Advance(co)) coroutines.Add(co);
			return co;
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		static bool Advance(Coroutine co)
		{
			if (!co.routine.MoveNext()) return false;
			co.resumeFrame = Time.frameCount + 1;
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds - 1e-6 : 0;
			return true;
		}

		/// <summary>One frame: contacts, Start, Update, coroutines, LateUpdate, OnGUI, Destroy, scene load.</summary>
		public static void Step()
		{
			Time.frameCount++;
			// Every frame is taken as a sixtieth of a second scaled by timeScale, whatever time
			// really passes, unlike Unity, which measures each frame's duration.
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			Contacts();
			foreach (var c in Scripts()) Start(c);
			foreach (var c in Scripts()) { Start(c); if (Running(c)) Send(c, "Update"); }
			foreach (var co in coroutines.ToList())
			{
				if (!co.owner.gameObject.live || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
				else if (Time.frameCount >= co.resumeFrame && Time.time >= co.resumeAt && !Advance(co)) coroutines.Remove(co);
			}
			foreach (var c in Scripts()) if (Running(c)) Send(c, "LateUpdate");
			GUI.BeginFrame();
			foreach (var c in Scripts()) if (Running(c)) Send(c, "OnGUI");
			foreach (GameObject g in destroyQueue.ToList())
			{
				foreach (var c in g.GetComponentsInChildren()) c.destroyed = c.gameObject.destroyed = true;
				g.transform.parent = null;
			}
			objects.RemoveAll(x => x.destroyed);
			destroyQueue.Clear();
			if (pendingLoad != null) { var name = pendingLoad; pendingLoad = null; LoadLevel(name); }
		}

		static List<Component> Scripts() => Live().SelectMany(g => g.components).Where(c => c is MonoBehaviour || c is Animation).ToList();

		static bool Running(Component c) => c.gameObject.live && c.gameObject.activeInHierarchy && ((Behaviour)c).enabled && !c.destroyed;

		static void Start(Component c)
		{
			if (c.started || !Running(c)) return;
			c.started = true;
			if (c is Animation a) { if (a.playAutomatically && a.clips.Count > 0) a.Play(a.clips[0].name); }
			else Send(c, "Start");
		}

		/// <summary>Pairs of live colliders that overlap in x-y and did not the frame before.</summary>
		static void Contacts()
		{
			var colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var a = colliders[i];
					var b = colliders[j];
					// Boxes only need to overlap in x and y, and no Rigidbody is asked for; in
					// Unity, 3D colliders must overlap in z as well, and contact messages need a
					// Rigidbody on one side.
					if (a.gameObject == b.gameObject || !a.Overlaps(b.transform.position, b.worldSize)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Message(a, "OnTriggerEnter", b);
						Message(b, "OnTriggerEnter", a);
					}
					else
					{
						Message(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Message(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			// Only solid pairs get an exit message; triggers get none, and no Stay message is ever
			// sent, whereas Unity also sends OnTriggerExit and the Stay messages.
			foreach (var (a, b) in touching)
				if (!now.Contains((a, b)) && !a.isTrigger && !b.isTrigger)
				{
					Message(a, "OnCollisionExit", new Collision { gameObject = b.gameObject });
					Message(b, "OnCollisionExit", new Collision { gameObject = a.gameObject });
				}
			touching = now;
		}

		static void Message(Collider to, string name, object arg)
		{
			foreach (var c in to.gameObject.components.ToList())
				if (c is MonoBehaviour && Running(c)) Send(c, name, arg);
		}
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
		public static int frameCount;
		internal static double time;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>Set by the start each frame.</summary>
	public static class Input
	{
		public static HashSet<string> keys = new HashSet<string>(), lastKeys = new HashSet<string>();
		public static bool buttonDown, buttonUp;
		public static Vector3 mousePosition, acceleration;
		public static int touchCount;
		public static TouchPhase phase;

		public static bool GetKey(string key) => keys.Contains(key);
		public static bool GetKeyDown(string key) => keys.Contains(key) && !lastKeys.Contains(key);
		public static bool GetKeyUp(string key) => !keys.Contains(key) && lastKeys.Contains(key);
		/// <summary>
		/// Only the name Fire1 is ever answered; any other button gives false, while Unity reads
		/// whichever button its input settings define.
		/// </summary>
		public static bool GetButtonDown(string button) => button == "Fire1" && buttonDown;
		public static bool GetButtonUp(string button) => button == "Fire1" && buttonUp;
		/// <summary>
		/// The index is ignored and every touch reports the same phase, unlike Unity, which returns
		/// the touch at that index and throws for one out of range.
		/// </summary>
		public static Touch GetTouch(int index) => new Touch { phase = phase };
	}

	public static class Screen
	{
		public static int width = 640, height = 960;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static void LoadLevel(string name) => Engine.pendingLoad = name;
	}

	/// <summary>Integers kept in a file, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		static string file = "playerprefs.txt";
		static Dictionary<string, int> values;

		public static string path
		{
			get => file;
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values() => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => Values().TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			// The whole file is rewritten on every SetInt, while Unity writes its prefs to disk
			// only on quit or on PlayerPrefs.Save.
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
