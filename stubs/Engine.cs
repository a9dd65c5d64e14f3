// Stand-in for the Unity engine's core (UnityEngine): objects, components, the scene, coroutines and scene loading.
// Engine is the host's side, not a Unity API: it builds scenes and runs frames, as Unity's player would.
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
		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => !Alive(a) && !Alive(b) || ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target is Component c ? c.gameObject : (GameObject)target);

		/// <summary>
		/// Only a GameObject can be copied here, and only its own components, not its children, and
		/// the rotation is ignored. Unity also accepts a component, clones children and applies the
		/// rotation.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = (GameObject)(Object)original;
			var copy = new GameObject(source.name + "(Clone)");
			foreach (var c in source.components.Where(c => !(c is Transform)))
				copy.components.Add(c.CopyTo(copy));
			copy.transform.position = position;
			Engine.Wake(copy);
			return (T)(Object)copy;
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, where Unity gives a plain Transform to
			// objects outside a Canvas.
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Engine.roots.Add(transform);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			// Unity also sends OnEnable and OnDisable; here only Awake runs, for behaviours not
			// yet awoken.
			active = value;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			!includeInactive && !activeInHierarchy ? new T[0]
			: GetComponents<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

		internal virtual Component CopyTo(GameObject target)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = target;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);

		internal override Component CopyTo(GameObject target)
		{
			var c = (MonoBehaviour)base.CopyTo(target);
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		List<Transform> Siblings => parent != null ? parent.children : Engine.roots;

		/// <summary>
		/// Only parent offsets add up here. Unity also applies parent rotation and scale.
		/// </summary>
		public Vector3 position
		{
			get => parent != null ? parent.position + localPosition : localPosition;
			set => localPosition = parent != null ? value - parent.position : value;
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			var world = position;
			Siblings.Remove(this);
			parent = newParent;
			Siblings.Add(this);
			if (worldPositionStays) position = world;
		}

		public int GetSiblingIndex() => Siblings.IndexOf(this);

		public void SetSiblingIndex(int index)
		{
			Siblings.Remove(this);
			Siblings.Insert(Math.Clamp(index, 0, Siblings.Count), this);
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Coroutine
	{
		MonoBehaviour owner;
		IEnumerator routine;
		Func<bool> ready;
		int lastFrame = -1;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			Engine.routines.Add(c);
			c.Step();
			return c;
		}

		// Runs the routine to its next yield once it may go on: a frame later, once its seconds have passed or once its request is done.
		internal void Step()
		{
			// A routine stops here only when its owner is destroyed. Unity also stops it when the
			// object is deactivated.
			if (!owner) Engine.routines.Remove(this);
			if (!owner || lastFrame == Engine.frame || ready != null && !ready()) return;
			lastFrame = Engine.frame;
			bool more = false;
			Engine.Run(() => more = routine.MoveNext());
			if (!more)
			{
				Engine.routines.Remove(this);
				return;
			}
			double until = Time.t + ((routine.Current as WaitForSeconds)?.seconds ?? 0) - 1e-6;
			var request = routine.Current as WWW;
			ready = () => request != null ? request.isDone : Time.t >= until;
		}
	}

	public static class Engine
	{
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int frame, sceneIndex = -1;
		static int pendingScene = -1;
		static bool inFrame, loading;
		public static bool quit;

		// A fresh world: no objects, scenes, time, input or saved prefs.
		public static void Reset()
		{
			foreach (var t in roots.ToArray()) Destroy(t.gameObject);
			kept.Clear();
			routines.Clear();
			scenes.Clear();
			frame = 0;
			sceneIndex = -1;
			quit = false;
			Time.t = 0;
			Input.Reset();
			Screen.width = 1080;
			Screen.height = 1920;
			PlayerPrefs.Clear();
		}

		// A prefab: kept out of the scene, as a prefab asset is.
		public static void KeepOut(GameObject prefab) => roots.Remove(prefab.transform);

		public static IEnumerable<GameObject> Objects(bool includeInactive) =>
			roots.ToArray().SelectMany(t => t.GetComponentsInChildren<Transform>(includeInactive)).Select(t => t.gameObject);

		public static void Frame()
		{
			inFrame = true;
			frame++;
			Time.t += Time.deltaTime;
			Input.NextFrame();
			var behaviours = Objects(false).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
			foreach (var b in behaviours)
				if (!b.started && b && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			// FixedUpdate runs exactly once a frame here. Unity runs it on its own fixed step,
			// zero or several times a frame.
			foreach (var b in behaviours) Call(b, "FixedUpdate");
			foreach (var b in behaviours) Call(b, "Update");
			foreach (var c in routines.ToArray()) c.Step();
			Input.keys.Clear();
			inFrame = false;
			if (pendingScene >= 0) Load(pendingScene);
		}

		public static void Run(Action action)
		{
			try { action(); }
			catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
		}

		static void Call(MonoBehaviour b, string method)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null && b && b.gameObject.activeInHierarchy) Run(() => m.Invoke(b, null));
		}

		// Awake at once, but while a scene loads only once all its objects are built and set, as Unity's loader does.
		internal static void Wake(GameObject go)
		{
			if (loading) return;
			foreach (var b in go.GetComponentsInChildren<MonoBehaviour>())
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
		}

		static void Destroy(GameObject go)
		{
			roots.Remove(go.transform);
			foreach (var t in go.GetComponentsInChildren<Transform>(true))
				foreach (var c in t.gameObject.components.Append<Object>(t.gameObject)) c.destroyed = true;
		}

		// Loads at once outside a frame, else once the frame is over, as Unity does.
		internal static void Load(int index)
		{
			pendingScene = inFrame ? index : -1;
			if (inFrame) return;
			foreach (var t in roots.ToArray())
				if (!kept.Contains(t.gameObject)) Destroy(t.gameObject);
			sceneIndex = index;
			loading = true;
			Run(scenes[index].build);
			loading = false;
			foreach (var t in roots.ToArray()) Wake(t.gameObject);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static int sceneCountInBuildSettings => Engine.scenes.Count;
		public static Scene GetActiveScene() => new Scene { name = Engine.scenes[Engine.sceneIndex].name, buildIndex = Engine.sceneIndex };
		public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
		/// <summary>
		/// An unknown name gives index -1. Inside a frame the load is dropped; outside one, every
		/// unkept object is destroyed and then the lookup throws. Unity only logs an error.
		/// </summary>
		public static void LoadScene(string sceneName) => Engine.Load(Engine.scenes.FindIndex(s => s.name == sceneName));
	}
}
