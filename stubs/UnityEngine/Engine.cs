// Stand-in for the Unity player around the scripts: the host side of the engine. The host names
// its scenes, starts one and runs frames; the engine wakes, starts, updates and destroys objects,
// steps physics and coroutines, and loads the scene that Application.LoadLevel asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Builds each scene by name, as Unity loads it from its scene file.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>Set once Application.Quit has been called.</summary>
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static string levelToLoad;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(int frame, Action action)> later = new List<(int, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		/// <summary>Starts afresh: no objects, not even kept ones, the clock at 0, then the scene.</summary>
		public static void Start(string scene)
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			later.Clear();
			doomed.Clear();
			levelToLoad = null;
			quit = false;
			Time.timeScale = 1;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			Load(scene);
		}

		/// <summary>Takes a built object out of the scene to serve as a prefab for Instantiate.</summary>
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			foreach (Transform child in g.transform.children)
				Prefab(child.gameObject);
			return g;
		}

		/// <summary>Runs the action at the start of the frame that many frames on.</summary>
		public static void Later(int frames, Action action) => later.Add((frame + frames, action));

		/// <summary>One frame of 0.02 s real time.</summary>
		public static void Frame()
		{
			frame++;
			Time.realtimeSinceStartup += 0.02f;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var due in later.Where(l => l.frame <= frame).ToArray()) {
				later.Remove(due);
				due.action();
			}
			// Scripts created by a Start start too before anything updates.
			for (MonoBehaviour[] fresh = Scripts(s => !s.started); fresh.Length > 0; fresh = Scripts(s => !s.started))
				foreach (MonoBehaviour s in fresh) {
					s.started = true;
					Call(s, "Start");
				}
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour s in Scripts(s => true))
					Call(s, "FixedUpdate");
				Physics.Step();
			}
			foreach (MonoBehaviour s in Scripts(s => true))
				Call(s, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				Step(c);
			DestroyDoomed();
			if (levelToLoad != null) {
				string scene = levelToLoad;
				levelToLoad = null;
				foreach (GameObject g in objects.Where(g => !g.kept))
					doomed.Add(g);
				DestroyDoomed();
				Load(scene);
			}
			Input.EndFrame();
		}

		static void Load(string scene)
		{
			Application.loadedLevelName = scene;
			Console.WriteLine("[scene] " + scene + " loaded");
			scenes[scene]();
			foreach (GameObject g in objects.ToArray())
				Wake(g);
		}

		internal static void Wake(GameObject g)
		{
			foreach (Component c in g.components.Where(c => !c.awake).ToArray()) {
				c.awake = true;
				Call(c, "Awake");
			}
			foreach (Transform child in g.transform.children.ToArray())
				Wake(child.gameObject);
		}

		static MonoBehaviour[] Scripts(Func<MonoBehaviour, bool> which) =>
			objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(s => s.awake && which(s)).ToArray();

		static void DestroyDoomed()
		{
			foreach (GameObject g in doomed)
				Kill(g);
			doomed.Clear();
			objects.RemoveAll(g => g.destroyed);
		}

		/// <summary>Scripts that woke hear OnDestroy once, as their object goes.</summary>
		static void Kill(GameObject g)
		{
			if (!g.destroyed)
				foreach (MonoBehaviour s in g.components.OfType<MonoBehaviour>().Where(s => s.awake))
					Call(s, "OnDestroy");
			g.destroyed = true;
			foreach (Transform child in g.transform.children)
				Kill(child.gameObject);
		}

		/// <summary>Runs the routine to its first yield at once, as Unity does, then a step a frame.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		/// <summary>Resumes a coroutine unless it waits on another that has not ended.</summary>
		static void Step(Coroutine c)
		{
			if (!c.owner)
				c.done = true;
			else if (!(c.routine.Current is Coroutine inner && !inner.done))
				c.done = !c.routine.MoveNext();
			if (c.done)
				coroutines.Remove(c);
		}

		/// <summary>Calls a script's method by name, public or not, if it has one; its exceptions pass on.</summary>
		internal static void Call(Component target, string name, object argument = null)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
