// Stand-in for the Unity engine (UnityEngine): scene objects, components and the frame step that the
// host drives in place of the Unity player. Only what the game, the example host and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		// As in Unity, an object of a scene that has been unloaded tests false.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		/// <summary>
		/// This stub only flips the flag; Unity also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// This stub matches the exact name only; Unity also accepts a slash-separated hierarchy
		/// path.
		/// </summary>
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position, localEulerAngles;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<(float at, string method)> invokes = new List<(float, string)>();
		internal List<(float at, IEnumerator routine)> routines = new List<(float, IEnumerator)>();

		public void Invoke(string methodName, float time) => invokes.Add((Time.time + time, methodName));
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

		// Runs to the first yield at once, as Unity does.
		public void StartCoroutine(IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), routine));
			}
			catch (Exception e) { Engine.Report(e); }
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The player loop: the host builds scenes through buildScene and calls Frame and Click.</summary>
	public static class Engine
	{
		public static Action<string> buildScene;
		internal static string pendingLevel;
		static List<MonoBehaviour> toAwake;
		static string lastError;
		static float lastTimeScale = 1;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Awake runs when a behaviour is added; while a scene is built, once all its objects stand.
		internal static void Added(Component component)
		{
			if (component is MonoBehaviour behaviour)
			{
				if (toAwake != null) toAwake.Add(behaviour);
				else Call(behaviour, "Awake");
			}
		}

		// Calls a script's message by name, private or public; an exception is printed and play goes on.
		internal static object Call(MonoBehaviour behaviour, string method)
		{
			var key = (behaviour.GetType(), method);
			if (!methods.TryGetValue(key, out var info))
				methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { return info?.Invoke(behaviour, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		// Like Unity's collapsed console, an error repeated frame after frame is printed once.
		internal static void Report(Exception e)
		{
			string text = e.GetType().Name + ": " + e.Message + " (" + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")";
			if (text != lastError) Console.WriteLine(text);
			lastError = text;
		}

		public static void Load(string level)
		{
			foreach (var component in GameObject.scene.SelectMany(g => g.components).ToList())
			{
				if (component is MonoBehaviour behaviour) Call(behaviour, "OnDisable");
				// Unloading calls only OnDisable; Unity also calls OnDestroy.
				component.destroyed = component.gameObject.destroyed = true;
			}
			GameObject.scene.Clear();
			pendingLevel = null;
			Application.loadedLevelName = level;
			Console.WriteLine("Loaded scene " + level);
			toAwake = new List<MonoBehaviour>();
			buildScene(level);
			var built = toAwake;
			toAwake = null;
			built.ForEach(b => Call(b, "Awake"));
		}

		static List<MonoBehaviour> Live() => GameObject.scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>())
			.Where(b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy).ToList();

		public static void Click(Vector3 position)
		{
			Input.mousePosition = position;
			Input.clicked = true;
		}

		public static void Frame(float seconds)
		{
			if (Time.timeScale != lastTimeScale) Console.WriteLine("Time scale " + Time.timeScale);
			lastTimeScale = Time.timeScale;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var behaviour in Live().Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (var behaviour in Live().Where(b => b.started)) Call(behaviour, "Update");
			foreach (var behaviour in Live())
			{
				foreach (var invoke in behaviour.invokes.Where(i => i.at <= Time.time).ToList())
				{
					behaviour.invokes.Remove(invoke);
					Call(behaviour, invoke.method);
				}
				foreach (var routine in behaviour.routines.Where(r => r.at <= Time.time).ToList())
				{
					behaviour.routines.Remove(routine);
					behaviour.StartCoroutine(routine.routine);
				}
			}
			// OnGUI runs once per frame here; Unity may call it several times a frame, once per
			// event.
			foreach (var behaviour in Live().Where(b => b.started)) Call(behaviour, "OnGUI");
			Input.clicked = false;
			if (pendingLevel != null) Load(pendingLevel);
		}
	}
}
