// Stand-in for the Unity engine (4.x API), not a re-creation of it: the objects, components and
// the lifecycle the game's scripts rest on (Awake, OnEnable, Start, Update, OnDisable, Invoke and
// coroutines in scaled time), plus what the host needs to build a scene in code and run its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of what the engine holds; Instantiate copies a prefab and its components into the scene.
	/// </summary>
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name + "(Clone)", false);
			copy.tag = prefab.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(Component part in prefab.components)
			{
				copy.Attach((Component)part.MemberwiseClone());
			}
			copy.Enter();
			return copy;
		}
	}

	/// <summary>
	/// A scene object: a name, a tag, its components and whether it is active.
	/// </summary>
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		private bool mActive = true;

		/// <summary>
		/// A new object in the scene being built or run; a prefab when inScene is false.
		/// </summary>
		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			transform.mGameObject = this;
			if(inScene)
			{
				Enter();
			}
		}

		public bool activeSelf { get { return mActive; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T();
			Attach(part);
			return part;
		}

		/// <summary>
		/// The first active scene object with the tag; inactive objects and prefabs are not found.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.mActive && o.tag == tag);
		}

		public void SetActive(bool value)
		{
			if(mActive == value)
			{
				return;
			}
			mActive = value;
			if(inScene && Engine.running)
			{
				if(value) Activate(); else Deactivate();
			}
		}

		/// <summary>
		/// Calls the named method, whatever its access, on every component that has it.
		/// </summary>
		public void SendMessage(string message, object value)
		{
			foreach(Component part in components.ToList())
			{
				part.Send(message, value);
			}
		}

		internal void Attach(Component part)
		{
			part.mGameObject = this;
			components.Add(part);
		}

		internal void Enter()
		{
			inScene = true;
			Engine.objects.Add(this);
			if(Engine.running && mActive)
			{
				Activate();
			}
		}

		internal void Activate()
		{
			foreach(Behaviour part in components.OfType<Behaviour>().ToList())
			{
				if(!part.awoken)
				{
					part.awoken = true;
					part.Send("Awake");
				}
				if(part.enabled && mActive)
				{
					part.Send("OnEnable");
				}
			}
		}

		internal void Deactivate()
		{
			foreach(Behaviour part in components.OfType<Behaviour>().ToList())
			{
				if(part.awoken && part.enabled)
				{
					part.Send("OnDisable");
				}
			}
		}
	}

	/// <summary>
	/// A part of a GameObject, with Unity's shortcuts to its object and sibling components.
	/// </summary>
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public string tag { get { return mGameObject.tag; } }
		public GUITexture guiTexture { get { return mGameObject.guiTexture; } }
		public GUIText guiText { get { return mGameObject.guiText; } }
		public Renderer renderer { get { return mGameObject.renderer; } }
		public Rigidbody rigidbody { get { return mGameObject.rigidbody; } }

		public T GetComponent<T>() where T : class
		{
			return mGameObject.GetComponent<T>();
		}

		internal object Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	/// <summary>
	/// Position and rotation of an object.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
	}

	/// <summary>
	/// A component that can be enabled; OnEnable and OnDisable follow it while its object is live.
	/// </summary>
	public class Behaviour : Component
	{
		internal bool awoken, started;
		private bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if(mEnabled == value)
				{
					return;
				}
				mEnabled = value;
				if(awoken && gameObject.activeSelf && gameObject.inScene && Engine.running)
				{
					Send(value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	/// <summary>
	/// Base of the game's scripts: delayed calls and coroutines, both in scaled time.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, name = methodName, due = Time.clock + time });
		}

		/// <summary>
		/// Runs the named coroutine up to its first yield now, and on from there in later frames.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			new Engine.Timer { owner = this, name = methodName, steps = (IEnumerator)Send(methodName) }.Step();
		}

		public void StopCoroutine(string methodName)
		{
			Engine.timers.RemoveAll(t => t.owner == this && t.steps != null && t.name == methodName);
		}
	}

	/// <summary>
	/// The host's side of the engine: the scene's objects, loading them and running their frames.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static bool running;

		/// <summary>
		/// A pending Invoke, or a coroutine waiting for its next step.
		/// </summary>
		internal class Timer
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public double due;

			public void Step()
			{
				if(steps.MoveNext())
				{
					WaitForSeconds wait = steps.Current as WaitForSeconds;
					due = Time.clock + (wait == null ? 0f : wait.seconds);
					timers.Add(this);
				}
			}
		}

		/// <summary>
		/// Awake and OnEnable on every active object as the scene loads, then Start.
		/// </summary>
		public static void Load()
		{
			running = true;
			foreach(GameObject obj in objects.ToList())
			{
				if(obj.activeSelf) obj.Activate();
			}
			StartNew();
		}

		/// <summary>
		/// Ends the scene as a level load does: OnDisable on what is active, pending calls dropped.
		/// </summary>
		public static void Unload()
		{
			foreach(GameObject obj in objects.ToList())
			{
				if(obj.activeSelf) obj.Deactivate();
				obj.inScene = false;
			}
			objects.Clear();
			timers.Clear();
			running = false;
		}

		/// <summary>
		/// One frame of 0.02 s: Start where due, Update, then the calls and coroutines whose time has come.
		/// </summary>
		public static void Frame()
		{
			Time.Advance(0.02f);
			StartNew();
			foreach(Behaviour part in Live())
			{
				if(part.started) part.Send("Update");
			}
			foreach(Timer timer in timers.ToList())
			{
				if(timers.Contains(timer) && Time.clock + 1e-6 >= timer.due)
				{
					timers.Remove(timer);
					if(timer.steps == null) timer.owner.Send(timer.name); else timer.Step();
				}
			}
			Input.keyDown = KeyCode.None;
			Input.mouseDown = false;
		}

		private static void StartNew()
		{
			foreach(Behaviour part in Live())
			{
				if(!part.started)
				{
					part.started = true;
					part.Send("Start");
				}
			}
		}

		private static IEnumerable<Behaviour> Live()
		{
			return objects.ToList().Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Behaviour>().ToList())
				.Where(b => b.enabled && b.gameObject.activeSelf && b.gameObject.inScene);
		}
	}
}
