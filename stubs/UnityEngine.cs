// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, plus Engine,
// the host's side, which runs the frames as Unity does. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).keep = true;
		public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			// In this stub, Awake runs at the next Engine.Frame, unlike Unity, which calls Awake
			// inside AddComponent when the GameObject is active.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public void SetActive(bool value) => active = value;
		public void SetActiveRecursively(bool value)
		{
			active = value;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(value);
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				var m = b.GetType().GetMethods(Engine.members).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				if (m == null) continue;
				received = true;
				Engine.call(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// In this stub, only each object's own name is compared, unlike Unity, whose
		/// GameObject.Find also takes a path through the hierarchy such as "a/b".
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Transform : Component, IEnumerable
	{
		Transform parent_;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }

		public Transform parent
		{
			get => parent_;
			set { parent_?.children.Remove(this); parent_ = value; value?.children.Add(this); }
		}
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
		public void StartCoroutine(string methodName)
		{
			var routine = (IEnumerator)GetType().GetMethod(methodName, Engine.members).Invoke(this, null);
			if (routine.MoveNext()) Engine.routines.Add((this, routine, methodName));
		}
		// as in Unity, stops only the coroutines started by that name
		public void StopCoroutine(string methodName) =>
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		public static void print(object message) => Debug.Log(message);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		public void SetVector(string name, Vector4 value) => vectors[name] = value;
		public Vector4 GetVector(string name) => vectors.TryGetValue(name, out var v) ? v : default;
	}

	public class Skybox : Behaviour
	{
		public Material material { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animator : Behaviour { }

	// kept in PlayerPrefs.txt in the working directory: read on first use, written on Save
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> data;
		static Dictionary<string, string> Data => data ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static int GetInt(string key) => Data.TryGetValue(key, out var v) ? int.Parse(v) : 0;
		public static void SetInt(string key, int value) => Data[key] = value.ToString();
		public static string GetString(string key, string defaultValue) => Data.TryGetValue(key, out var v) ? v : defaultValue;
		public static void Save() => File.WriteAllLines(file, Data.Select(p => p.Key + "\t" + p.Value));
		public static void DeleteAll() => data = new Dictionary<string, string>();
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Mathf
	{
		public static float PingPong(float t, float length)
		{
			float r = t - (float)Math.Floor(t / (length * 2f)) * length * 2f;
			return length - Math.Abs(r - length);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static event Action quitting;
		/// <summary>
		/// In this stub, Quit only raises quitting, unlike a Unity player, which ends the
		/// application.
		/// </summary>
		public static void Quit() => quitting?.Invoke();

		// every root object not kept by DontDestroyOnLoad goes, then the scene registered under the name is built
		public static void LoadLevelAsync(string name)
		{
			// In this stub, the old scene is removed and the new one built during this call,
			// unlike Unity, whose LoadLevelAsync returns an AsyncOperation and loads over later
			// frames.
			foreach (var o in Engine.objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Engine.destroy(o);
			if (Engine.scenes.TryGetValue(name, out var build)) build();
		}
	}

	// The host's side of the engine: scenes, frames of 1/30 s, and a fresh start.
	public static class Engine
	{
		internal const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine, string name)> routines = new List<(MonoBehaviour, IEnumerator, string)>();
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static readonly Queue<Action> messages = new Queue<Action>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static double clock;

		public static IEnumerable<GameObject> roots => objects.Where(o => o.transform.parent == null).ToList();
		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		public static void Reset()
		{
			objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); messages.Clear(); scenes.Clear();
			clock = 0; Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1f; AudioListener.volume = 1f;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 30); n > 0; --n) Frame();
		}

		// one frame; the host's input (a click, as NGUI sends it) comes after the Start calls, before the Updates
		public static void Frame(Action input = null)
		{
			// In this stub, every frame lasts a fixed 1/30 s scaled by timeScale, unlike Unity,
			// whose deltaTime is the measured length of the last frame.
			Time.deltaTime = Time.timeScale / 30f;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			var live = behaviours();
			foreach (var b in live.Where(b => !b.awake)) if (on(b)) { b.awake = true; send(b, "Awake"); }
			foreach (var b in live.Where(b => !b.started)) if (on(b) && b.enabled) { b.started = true; send(b, "Start"); }
			input?.Invoke();
			foreach (var b in live) if (b.started && b.enabled && on(b)) send(b, "Update");
			foreach (var r in routines.ToList())
				if (routines.Contains(r) && !(on(r.owner) && step(r.routine))) routines.Remove(r);
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (!i.owner.gameObject.destroyed) send(i.owner, i.method);
			}
			foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove(d);
				destroy(d.obj);
			}
			for (int n = messages.Count; n > 0; --n) messages.Dequeue()();
		}

		static List<MonoBehaviour> behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		static bool on(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

		static bool step(IEnumerator routine)
		{
			try { return routine.MoveNext(); }
			catch (Exception e) { Console.WriteLine(e); return false; }
		}

		static void send(MonoBehaviour b, string method)
		{
			var m = b.GetType().GetMethod(method, members, null, Type.EmptyTypes, null);
			if (m != null) call(b, m, null);
		}

		// a script's exception is printed, as Unity's console does, and the frame goes on
		internal static void call(object target, MethodInfo m, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (Exception e) { Console.WriteLine(e.InnerException ?? e); }
		}

		internal static void destroy(Object o)
		{
			// In this stub, only GameObjects can be destroyed: passing a Component makes this cast
			// throw, unlike Unity, which removes just that component.
			var go = (GameObject)o;
			go.transform.parent = null;
			foreach (Transform child in go.transform) destroy(child.gameObject);
			go.destroyed = true;
			objects.Remove(go);
		}
	}
}
