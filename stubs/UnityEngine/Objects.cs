// A stand-in for the Unity engine, not Unity itself: only the members that the game's scripts call, doing the
// plain real thing, and Engine, through which a host (the example, the tests) runs frames. This file: objects,
// components, messages and coroutines.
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

		/// <summary>Copies the object with its components (not its children) into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components.Skip(1))
				copy.Attach((Component)c.MemberwiseClone());
			return copy;
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.destroyAt[(GameObject)obj] = Engine.time + t;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			var before = Engine.Live();
			active = value;
			Engine.Notify(before);
		}

		public T AddComponent<T>() where T : Component, new() { return Attach(new T()); }

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T GetComponentInParent<T>() where T : Component
		{
			return GetComponent<T>() ?? (transform.parent == null ? null : transform.parent.gameObject.GetComponentInParent<T>());
		}

		/// <summary>This object's components first, then its children's, depth-first (inactive ones too).</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>Calls the method of that name on each script of the object, as the engine's messages do.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Send(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set { var before = Engine.Live(); on = value; Engine.Notify(before); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		/// <summary>Runs the routine to its first yield now; Engine.Frame resumes it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Engine.Routine { owner = this, body = routine });
		}

		/// <summary>Starts the script's routine of that name, so that StopCoroutine(name) can stop it.</summary>
		public void StartCoroutine(string methodName)
		{
			IEnumerator body = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
			Engine.Step(new Engine.Routine { owner = this, body = body, name = methodName });
		}

		/// <summary>As in Unity, this stops only the routines started by name.</summary>
		public void StopCoroutine(string methodName) { Engine.Stop(this, methodName); }

		internal void Send(string message, object value = null)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				// As in the engine, a script's exception is logged and the frame goes on.
				Debug.Log(e.InnerException);
			}
		}
	}

	/// <summary>The host's side of the engine: the scene's objects and the frame loop.</summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public double resumeAt;
			public int resumeFrame;
		}

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<GameObject, double> destroyAt = new Dictionary<GameObject, double>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static double time;
		static int frame;

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool IsLive(MonoBehaviour b)
		{
			return b.awake && b.enabled && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject);
		}

		internal static HashSet<MonoBehaviour> Live() { return new HashSet<MonoBehaviour>(Scripts().Where(IsLive)); }

		/// <summary>OnEnable to each script that came alive since "before", OnDisable to each that went.</summary>
		internal static void Notify(HashSet<MonoBehaviour> before)
		{
			var now = Live();
			foreach (MonoBehaviour b in now.Except(before).ToList())
				b.Send("OnEnable");
			foreach (MonoBehaviour b in before.Except(now).ToList())
				b.Send("OnDisable");
		}

		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = time + (wait == null ? 0 : wait.seconds) - 1e-6;
			r.resumeFrame = frame + 1;
			if (!routines.Contains(r))
				routines.Add(r);
		}

		internal static void Stop(MonoBehaviour owner, string name)
		{
			routines.RemoveAll(r => r.owner == owner && r.name == name);
		}

		/// <summary>One frame of deltaTime seconds: Awake and OnEnable, Start, Update, coroutines, then
		/// the objects whose time is up are destroyed and a level load unloads the scene.</summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (MonoBehaviour b in Scripts().Where(b => !b.awake && b.gameObject.activeInHierarchy))
			{
				b.awake = true;
				b.Send("Awake");
				if (b.enabled)
					b.Send("OnEnable");
			}
			foreach (MonoBehaviour b in Scripts().Where(b => !b.started && IsLive(b)))
			{
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in Scripts().Where(b => b.started))
				if (IsLive(b))
					b.Send("Update");
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy || !objects.Contains(r.owner.gameObject))
					routines.Remove(r);
				else if (frame >= r.resumeFrame && time >= r.resumeAt)
					Step(r);
			}
			foreach (GameObject o in destroyAt.Keys.Where(o => destroyAt[o] <= time + 1e-6).ToList())
			{
				var before = Live();
				objects.Remove(o);
				destroyAt.Remove(o);
				Notify(before);
			}
			if (Application.loading)
			{
				Application.loading = false;
				Unload();
			}
		}

		/// <summary>Unloads the scene: OnDisable to each live script, and every object and coroutine gone.</summary>
		public static void Unload()
		{
			var before = Live();
			objects.Clear();
			routines.Clear();
			destroyAt.Clear();
			Notify(before);
		}

		/// <summary>A fresh run: the scene unloaded and the engine's state as at its start.</summary>
		public static void Reset()
		{
			Unload();
			time = 0;
			frame = 0;
			PlayerPrefs.values.Clear();
			Input.Clear();
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = null;
			Application.loading = Application.hasQuit = false;
			Screen.width = 1280;
			Screen.height = 720;
		}
	}
}
