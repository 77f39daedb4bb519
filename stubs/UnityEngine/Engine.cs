// Stand-in for Unity's player loop, which the host drives: scenes registered by the host, Awake, Start,
// FixedUpdate, Update, coroutines, trigger messages and scene loads at the end of the frame.
// Also Time, Coroutine, WaitForSeconds, Application, Debug and UnityEngine.SceneManagement.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int pending = -1;
		static bool loading;
		internal static int frame, sceneIndex = -1;
		internal static double now, realTime;

		/// <summary>Registers a scene under the next build index; build creates its objects.</summary>
		public static void AddScene(string name, Action build) => scenes.Add(new KeyValuePair<string, Action>(name, build));

		internal static string sceneName => sceneIndex < 0 ? "" : scenes[sceneIndex].Key;

		internal static void Load(int index)
		{
			if (index < 0 || index >= scenes.Count) Debug.Log("scene " + index + " is not in the build");
			else pending = index;
		}

		internal static void Load(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.Log("scene " + name + " is not in the build");
			else pending = index;
		}

		/// <summary>Finds by name or by a "parent/child" path; inactive objects too unless activeOnly.</summary>
		public static GameObject Find(string path, bool activeOnly)
		{
			string[] names = path.Split('/');
			foreach (GameObject g in objects)
			{
				if (activeOnly && !g.activeInHierarchy) continue;
				Transform t = g.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == names[i]) { t = t.parent; i--; }
				if (i < 0) return g;
			}
			return null;
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Step()
		{
			frame++;
			// Always timeScale/60, unlike Unity, which measures each frame's real duration.
			Time.deltaTime = Time.timeScale / 60f;
			now += Time.deltaTime;
			realTime += 1 / 60.0;
			StartAll();
			// Runs once per frame, unlike Unity, which runs FixedUpdate on its own fixed timestep.
			if (Time.timeScale > 0) Each("FixedUpdate");
			Physics.Step();
			Each("Update");
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) g.GetComponent<NavMeshAgent>()?.Step();
			foreach (Coroutine routine in routines.ToArray())
			{
				if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (routine.frame < frame && now >= routine.until) Advance(routine);
			}
			foreach (GameObject g in doomed) Remove(g);
			doomed.Clear();
			if (pending >= 0) LoadNow();
			Input.EndFrame();
		}

		static void LoadNow()
		{
			sceneIndex = pending;
			pending = -1;
			objects.Clear();
			routines.Clear();
			Physics.Clear();
			Debug.Log("scene " + sceneName);
			loading = true;
			scenes[sceneIndex].Value();
			loading = false;
			foreach (MonoBehaviour script in Scripts()) Awake(script);
			StartAll();
		}

		/// <summary>Start, once, for each live script that has not had it; a new scene's scripts get it as it loads.</summary>
		static void StartAll()
		{
			foreach (MonoBehaviour script in Scripts())
				if (Live(script) && !script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
		}

		static void Remove(GameObject g)
		{
			g.SetActive(false);
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Remove(child.gameObject);
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components)
					if (c is MonoBehaviour script) list.Add(script);
			return list;
		}

		static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy && objects.Contains(script.gameObject);

		static void Each(string method)
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.started && Live(script)) Call(script, method);
		}

		internal static void Awake(MonoBehaviour script)
		{
			if (loading || script.awoken || !script.gameObject.activeInHierarchy) return;
			script.awoken = true;
			Call(script, "Awake");
		}

		internal static void AwakeTree(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour script) Awake(script);
			foreach (Transform child in g.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		/// <summary>Sends a trigger message to the live scripts of an object.</summary>
		internal static void Message(GameObject g, string method, Collider other)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour script && Live(script)) Call(script, method, other);
		}

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) found = m;
			return methods[key] = found;
		}

		internal static void Call(MonoBehaviour script, string name, params object[] args)
		{
			MethodInfo m = Method(script.GetType(), name, args.Length);
			if (m == null) return;
			try
			{
				if (m.Invoke(script, args) is IEnumerator routine) StartCoroutine(script, routine);
			}
			catch (TargetInvocationException e)
			{
				Fault(e.InnerException);
			}
		}

		static void Fault(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.frame = frame;
			try
			{
				if (c.routine.MoveNext())
				{
					c.until = c.routine.Current is WaitForSeconds wait ? now + wait.seconds : 0;
					return;
				}
			}
			catch (Exception e)
			{
				Fault(e);
			}
			routines.Remove(c);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double until;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing here, while Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// Settable here with Android as the default, whereas Unity's platform is read-only and
		/// reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		/// <summary>
		/// Fixed at NotReachable unless set, whereas Unity reports the device's actual connection.
		/// </summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static int loadedLevel => Engine.sceneIndex;
		public static void LoadLevel(string name) => Engine.Load(name);
		public static void LoadLevel(int index) => Engine.Load(index);
		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("url " + url);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
	}
}
