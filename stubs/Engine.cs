// Stand-in for the Unity engine, the host's side: the frame loop with Awake/Start/Update,
// coroutines and InvokeRepeating on scaled time, scene loads handed to the host's builders,
// messages, and the pointer and touching as the host's input. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const int FramesPerSecond = 60;
		const double Epsilon = 1e-4;

		/// <summary>The host's builder for each scene name.</summary>
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string LoadedScene, pendingScene;
		public static bool quit;

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<Repeat> repeats = new List<Repeat>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static double now;
		static int frame;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double at; }
		class Repeat { public MonoBehaviour owner; public string method; public double next, rate; }

		/// <summary>Empties the whole scene, kept objects too, and sets time back to its start.</summary>
		public static void Reset()
		{
			objects.Clear(); routines.Clear(); repeats.Clear();
			now = frame = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			LoadedScene = pendingScene = null;
			quit = false;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the named scene.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) o.DestroyTree();
			LoadedScene = name;
			Console.WriteLine("-- scene " + name);
			Scenes[name]();
			Awaken();
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / FramesPerSecond;
			now += Time.deltaTime;
			Time.time = (float)now;
			Awaken();
			foreach (MonoBehaviour b in Live().Where(b => !b.started && b.enabled).ToList())
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started).ToList())
				if (b.enabled && b.gameObject.components.Contains(b) && !b.gameObject.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (Repeat r in repeats.ToList())
				while (repeats.Contains(r) && now >= r.next - Epsilon)
				{
					r.next += r.rate;
					Call(r.owner, r.method);
				}
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && frame >= r.frame && now >= r.at - Epsilon) Step(r);
			if (pendingScene != null) LoadScene(pendingScene);
		}

		/// <summary>Runs the frame loop for that much simulated time, or until the game quits.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * FramesPerSecond) && !quit; i++) Frame();
		}

		static IEnumerable<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

		internal static void Awaken()
		{
			foreach (MonoBehaviour b in Live().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			if (!owner.gameObject.activeInHierarchy) return;
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext()) routines.Remove(r);
			if (!routines.Contains(r)) return;
			r.frame = frame + 1;
			r.at = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		/// <summary>Coroutines end when their object is deactivated or destroyed.</summary>
		internal static void StopCoroutines(GameObject root) => routines.RemoveAll(r => r.owner.gameObject.IsUnder(root));

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float first, float rate) =>
			repeats.Add(new Repeat { owner = owner, method = method, next = now + first, rate = rate });

		internal static void CancelInvoke(MonoBehaviour owner) => repeats.RemoveAll(r => r.owner == owner);

		/// <summary>Calls the method, public or private, on every MonoBehaviour of the object.</summary>
		internal static void Send(GameObject target, string method, params object[] args)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, method, args);
		}

		/// <summary>A result that is an IEnumerator runs as a coroutine.</summary>
		static void Call(MonoBehaviour b, string method, params object[] args)
		{
			var key = (b.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m?.Invoke(b, args) is IEnumerator body) StartCoroutine(b, body);
		}

		static Collider Collider3D(GameObject o) => o.GetComponents<Collider>().FirstOrDefault(c => c.enabled);
		static Collider2D Collider2D(GameObject o) => o.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled);

		/// <summary>Two objects touch: trigger messages go to both when both are active with enabled colliders.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy) return;
			Collider a3 = Collider3D(a), b3 = Collider3D(b);
			Collider2D a2 = Collider2D(a), b2 = Collider2D(b);
			if (a3 != null && b3 != null)
			{
				Send(a, "OnTriggerEnter", b3);
				Send(b, "OnTriggerEnter", a3);
			}
			if (a2 != null && b2 != null)
			{
				Send(a, "OnTriggerEnter2D", b2);
				Send(b, "OnTriggerEnter2D", a2);
			}
		}

		static void Pointer(GameObject o, string message)
		{
			if (o.activeInHierarchy && (Collider3D(o) != null || Collider2D(o) != null)) Send(o, message);
		}

		public static void MouseDown(GameObject o) => Pointer(o, "OnMouseDown");
		public static void MouseDrag(GameObject o) => Pointer(o, "OnMouseDrag");
		public static void MouseUp(GameObject o) => Pointer(o, "OnMouseUp");
	}
}
