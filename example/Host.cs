using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that a Unity scene file would do: makes the scene's objects by name, puts the
/// scripts' public fields on them, and gives the player's input steps.
/// </summary>
public static class Host {
	static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	static readonly Type[] wiredComponents = { typeof(AudioSource), typeof(ParticleSystem), typeof(Text), typeof(tk2dTextMesh) };

	/// <summary>Starts a new scene's objects with its MainCamera.</summary>
	public static void NewScene(){
		named.Clear ();
		Make ("Main Camera", null, "MainCamera", typeof(Camera)).transform.position = new Vector3 (0, 0, -10);
	}

	/// <summary>The scene's object of that name, made plain if there is none yet.</summary>
	public static GameObject N(string name){
		return named.TryGetValue (name, out GameObject o) ? o : Make (name);
	}

	/// <summary>Makes an object under parent with a tag and components; later lookups of the name find it.</summary>
	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", params Type[] components){
		var o = new GameObject (name) { tag = tag };
		if (parent != null) o.transform.parent = parent.transform;
		foreach (Type t in components) o.AddComponent (t);
		named [name] = o;
		return o;
	}

	/// <summary>Another name for the same object, where two scripts name one object differently.</summary>
	public static void Alias(string name, GameObject o){
		named [name] = o;
	}

	/// <summary>The scene's object that carries the script.</summary>
	public static T Script<T>(string name, string tag = "Untagged", params Type[] components) where T : MonoBehaviour {
		return Make (name, null, tag, components).AddComponent<T> ();
	}

	/// <summary>Fills each unset public field of the script with the scene's object of the field's name.</summary>
	public static T Wire<T>(T script) where T : MonoBehaviour {
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (f.GetValue (script) != null) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue (script, N (f.Name));
			else if (wiredComponents.Contains (f.FieldType))
				f.SetValue (script, N (f.Name).GetComponent (f.FieldType) ?? N (f.Name).AddComponent (f.FieldType));
		}
		return script;
	}

	public static GameObject Button(string name, GameObject target, string message, bool enabled = true){
		GameObject o = N (name);
		var b = o.AddComponent<tk2dButton> ();
		b.targetObject = target; b.messageName = message; b.enabled = enabled;
		o.AddComponent<Animator> ().enabled = enabled;
		return o;
	}

	/// <summary>A draggable item: Drag (with its BoxCollider) under parent.</summary>
	public static GameObject Item(string name, GameObject parent, string tag, bool draggable = true, params Type[] components){
		GameObject o = Make (name, parent, tag, components);
		o.AddComponent<Drag> ().enabled = draggable;
		o.GetComponent<BoxCollider> ().enabled = draggable;
		if (o.GetComponent<BoxCollider2D> () != null) o.GetComponent<BoxCollider2D> ().enabled = draggable;
		return o;
	}

	/// <summary>Children named name0, name1 ... with the same components.</summary>
	public static GameObject[] Children(GameObject parent, string name, int count, params Type[] components){
		return Enumerable.Range (0, count).Select (i => Make (name + i, parent, "Untagged", components)).ToArray ();
	}

	public static void Hide(params GameObject[] objects){
		foreach (GameObject o in objects) o.SetActive (false);
	}

	// The player's input steps.

	public static void Wait(float seconds){
		Engine.Run (seconds);
	}

	public static void Click(GameObject button){
		button.GetComponent<tk2dButton> ().Click ();
	}

	static void PointAt(GameObject o){
		Input.mousePosition = Camera.main.WorldToScreenPoint (o.transform.position);
	}

	/// <summary>Presses the item, drags it onto the target, where they touch, holds a moment and lets go.</summary>
	public static void Drop(GameObject item, GameObject target){
		PointAt (item);
		Engine.MouseDown (item);
		PointAt (target);
		Engine.MouseDrag (item);
		Engine.Touch (item, target);
		Wait (0.1f);
		Engine.MouseUp (item);
	}
}
