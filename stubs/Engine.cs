// Stand-in for the Unity engine's core, not a rebuild: objects and components, messages called by
// reflection as Unity calls them, the frame loop, coroutines, Destroy, Instantiate and scene loading.
// Host is the host's side of it: it starts a fresh scene and runs frames of a given length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>The object is gone at the end of the frame.</summary>
		public static void Destroy(Object obj) => Host.destroying.Add((GameObject)obj);

		/// <summary>A live copy of the GameObject, its components and children, placed at position.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject;
			var copy = Copy(source, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(source.activeSelf);
			return copy as T;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name) { activeSelf = false };
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parent = parent;
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour m) m.awoken = m.started = false;
				copy.components.Add(k);
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy.transform).activeSelf = child.gameObject.activeSelf;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			if (c is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy) m.Activate(true);
			return c;
		}

		/// <summary>Awake and OnEnable, or OnDisable, go to every script whose activity changes.</summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Notify(value);
		}

		void Notify(bool on)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Activate(on);
			foreach (var t in transform.children.ToList())
				if (t.gameObject.activeSelf) t.gameObject.Notify(on);
		}

		/// <summary>Calls the method on every script of this active object, as physics and the pointer do.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Activate(bool on)
		{
			if (on && !awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabled) Call(on ? "OnEnable" : "OnDisable");
		}

		/// <summary>Calls a message by name, private ones too; one that returns IEnumerator runs as a coroutine.</summary>
		internal void Call(string method, object arg = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			var result = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			if (result is IEnumerator routine) StartCoroutine(routine);
		}

		/// <summary>Runs to the first yield at once; the host resumes it when its wait has passed.</summary>
		public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Routine { owner = this, steps = routine });

		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		Vector3 world;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>World position; children move with it.</summary>
		public Vector3 position
		{
			get => world;
			set
			{
				var moved = value - world;
				world = value;
				foreach (var c in children) c.position += moved;
			}
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent { get => parentTransform; set => SetParent(value); }

		public void SetParent(Transform p)
		{
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
		}

		public Transform GetChild(int index) => children[index];
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
		public Vector3 InverseTransformPoint(Vector3 p) => Quaternion.Inverse(rotation) * (p - world);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - world);
		public void Translate(Vector3 translation) => position += rotation * translation;
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin, anchorMax, anchoredPosition;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log("" + message);
	}

	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double at;
			public int frame;
		}

		/// <summary>The live objects of the scene, children and inactive ones included.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>Every line printed, for the host to read back.</summary>
		public static List<string> log = new List<string>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static string scene = "", loading;
		static List<Routine> routines = new List<Routine>();
		static double time;
		static int frame;

		internal static void Log(string line)
		{
			Console.WriteLine(line);
			log.Add(line);
		}

		/// <summary>Unloads every object and starts an empty scene at time 0 with a fixed random seed.</summary>
		public static void NewScene(string name = "")
		{
			foreach (var o in objects.ToList()) Unload(o);
			routines.Clear();
			log.Clear();
			Input.keysDown.Clear();
			time = frame = 0;
			Time.realtimeSinceStartup = Time.deltaTime = 0;
			scene = name;
			Random.InitState(1);
		}

		/// <summary>Runs frames of the given length: Start, Update, coroutines, animations, then destroys and scene loads.</summary>
		public static void Run(int frames, float seconds)
		{
			for (int f = 0; f < frames; f++)
			{
				frame++;
				time += seconds;
				Time.deltaTime = seconds;
				Time.realtimeSinceStartup = (float)time;
				var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
				foreach (var s in scripts.Where(s => !s.started && Live(s)).ToList())
				{
					s.started = true;
					s.Call("Start");
				}
				foreach (var s in scripts.Where(s => s.started && Live(s))) s.Call("Update");
				foreach (var r in routines.ToList())
				{
					if (!objects.Contains(r.owner.gameObject) || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
					else if (r.frame < frame && time + 1e-4 >= r.at) Resume(r);
				}
				foreach (var a in objects.SelectMany(o => o.components.OfType<Animation>()).ToList()) a.Advance(seconds);
				foreach (var o in destroying.ToList()) Unload(o);
				destroying.Clear();
				if (loading != null)
				{
					foreach (var o in objects.ToList()) Unload(o);
					scene = loading;
					loading = null;
				}
				Input.keysDown.Clear();
			}
		}

		static bool Live(MonoBehaviour s) => s.enabled && s.gameObject.activeInHierarchy && objects.Contains(s.gameObject);

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.steps.MoveNext()) return;
			r.at = time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			r.frame = frame;
			routines.Add(r);
		}

		static void Unload(GameObject o)
		{
			if (!objects.Remove(o)) return;
			foreach (var t in o.transform.children.ToList()) Unload(t.gameObject);
			foreach (var s in o.components.OfType<MonoBehaviour>())
			{
				if (s.enabled && o.activeInHierarchy) s.Call("OnDisable");
				s.Call("OnDestroy");
			}
			o.transform.parent = null;
		}
	}
}
