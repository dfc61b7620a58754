// Stand-in for the Unity engine (namespaces UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement).
// Not Unity's code: only the types and members that the game's scripts, GameDataHelper and the
// example call, doing what those scripts rest on. The host's side (frame loop, scene builders,
// pointer and touching) is in Engine.cs beside this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only a GameObject original can be copied here: for any other Object the cast gives null and
	/// CopyOf throws, whereas Unity's Instantiate also clones a component (with its whole object)
	/// or an asset.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public override string ToString() => $"({x:0.####}, {y:0.####})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.####}, {y:0.####}, {z:0.####})";
	}

	/// <summary>Kept as Euler angles: the scripts only pass rotations on, never compose them.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Object
	{
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = (original as GameObject).CopyOf(null, original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken();
			return copy as T;
		}

		/// <summary>
		/// Destruction happens at once here: a tree leaves Engine.objects and a component leaves
		/// its list immediately, whereas Unity delays destruction until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c) c.gameObject.components.Remove(c);
		}

		/// <summary>The components of that type on the scene's active objects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
		public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();

		public static void DontDestroyOnLoad(Object obj) => ((obj as GameObject) ?? ((Component)obj).gameObject).keep = true;

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep, destroyed;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (!value) Engine.StopCoroutines(this);
			active = value;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// This matches the exact name among active objects only, whereas Unity also reads a name
		/// containing '/' as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SendMessage(string methodName) => Engine.Send(this, methodName);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);

		internal bool IsUnder(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.IsUnder(root));

		internal GameObject CopyOf(Transform parent, string copyName)
		{
			var copy = new GameObject(copyName) { tag = tag, active = active };
			copy.transform.localEulerAngles = transform.localEulerAngles;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component c in components.Where(c => !(c is Transform)))
				copy.components.Add(c.CopyFor(copy));
			foreach (Transform child in transform.children.ToList())
				child.gameObject.CopyOf(copy.transform, child.gameObject.name);
			return copy;
		}

		internal void DestroyTree()
		{
			foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyTree();
			Engine.StopCoroutines(this);
			Engine.objects.Remove(this);
			destroyed = true;
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component CopyFor(GameObject owner)
		{
			// This is a shallow field copy, so references to objects inside the copied tree still
			// point at the originals, whereas Unity's Instantiate remaps them to the clones.
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.InvokeRepeating(this, methodName, time, repeatRate);
		public void CancelInvoke() => Engine.CancelInvoke(this);
		public static void print(object message) => Debug.Log(message);

		internal override Component CopyFor(GameObject owner)
		{
			var c = (MonoBehaviour)base.CopyFor(owner);
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting it keeps the world position and puts this last among the new parent's children.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		/// <summary>The parent's position plus localPosition; parents' rotation and scale are not composed.</summary>
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Quaternion rotation
		{
			get => new Quaternion { eulerAngles = localEulerAngles };
			set => localEulerAngles = value.eulerAngles;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		internal override Component CopyFor(GameObject owner) => throw new InvalidOperationException();
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>Set GAME_DATA_PATH to keep saved progress elsewhere (tests and runs do).</summary>
		public static string persistentDataPath => Environment.GetEnvironmentVariable("GAME_DATA_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bakery-game");

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void Quit() => Engine.quit = true;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// Here isPlaying stays true until Stop, whereas in Unity it turns false by itself when a
		/// non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour { }

	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			// Only an impulse changes velocity here: Force mode is ignored, whereas Unity applies
			// it over physics steps.
			if (mode == ForceMode2D.Impulse) velocity = velocity + force / mass;
		}
	}

	/// <summary>An orthographic camera: orthographicSize world units from the centre to the top edge.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 1280, pixelHeight = 720;

		/// <summary>
		/// This takes the first object tagged MainCamera, even an inactive one, and gives null if
		/// that object has no Camera, whereas Unity returns the first enabled Camera with that tag.
		/// </summary>
		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();

		float Unit => orthographicSize * 2 / pixelHeight;

		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position
			+ new Vector3((p.x - pixelWidth / 2f) * Unit, (p.y - pixelHeight / 2f) * Unit, p.z);

		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
			(p.x - transform.position.x) / Unit + pixelWidth / 2f, (p.y - transform.position.y) / Unit + pixelHeight / 2f, p.z - transform.position.z);
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	/// <summary>Kept in a plain key=value file under Application.persistentDataPath; each change is written at once.</summary>
	public static class PlayerPrefs
	{
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, string> Read() => File.Exists(FilePath)
			? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		static void Write(Dictionary<string, string> values)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;

		public static void SetInt(string key, int value)
		{
			var values = Read();
			values[key] = value.ToString();
			Write(values);
		}

		public static void DeleteKey(string key)
		{
			var values = Read();
			if (values.Remove(key)) Write(values);
		}

		/// <summary>Every change is already on disk.</summary>
		public static void Save() { }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame, as Unity does.</summary>
		public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
	}
}
