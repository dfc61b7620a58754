/*
 * Runs the ingredient-pouring sequence for a bowl. When a tagged ingredient enters this object's
 * trigger, a coroutine locks the ingredient and tweens it over the bowl. It then swaps its mesh
 * for a child sprite and plays its pour particles while the matching layer inside the bowl grows.
 * Finally it sends the ingredient off-screen and plays the completion sound and effect. Each
 * branch hides the current hint indicator, shows the next one and unlocks a child of material for
 * dragging, chaining the steps ma1, ma2, ma3 and ma5. The egg branch ma4 instead counts eggs in
 * GameManager and, on the third egg, brings in the machine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MakingMixture : MonoBehaviour 
{
	
	/// <summary>
	/// Layers inside the bowl that are tweened to a scale of one when their ingredient is poured:
	/// over three seconds for milk, oil and flour, and over one second for eggs.
	/// </summary>
	public GameObject milklayer;
	public GameObject oillayer;
	public GameObject florlayer;
	public GameObject egglayer;
	/// <summary>
	/// Hint indicators: each branch hides the one for the ingredient it handles and shows the one
	/// for the following step; ind1 and ind4 are only ever hidden here.
	/// </summary>
	public GameObject ind1;
	public GameObject ind2;
	public GameObject ind3;
	public GameObject ind4;
	public GameObject ind5;

	/// <summary>
	/// Completion sound and particle effect, always played together when an ingredient finishes,
	/// and on the third egg.
	/// </summary>
	public AudioSource done;
	public ParticleSystem comp;

	/// <summary>
	/// material's children at indices 1, 2 and 4 are unlocked after ma1, ma2 and ma3 respectively;
	/// mat3 is moved off on the third egg, and machine is moved in and made clickable at the end of
	/// the egg and ma5 sequences.
	/// </summary>
	public GameObject material,mat3,machine;

	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// Unity runs an IEnumerator trigger handler as a coroutine, so the WaitForSeconds yields below
	/// pace the animation without blocking the frame. Nothing happens unless this object is tagged
	/// bow.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		yield return new WaitForSeconds (0.0f);

		Debug.Log ("outside");
		// Timeline from entry: the move runs 0 to 1 s, and the 85 degree tilt runs 1 to 2 s
		// because of its one-second delay. At 1 s the mesh is swapped for child 0's sprite, and at
		// 2 s the pour particles on child 1 start. The layer grows from 3 to 6 s. At 7 s the
		// particles stop, and the ingredient leaves between 8.5 and 9.5 s.
		if (col.gameObject.tag == "ma1"  && gameObject.tag == "bow") 
		{
			Debug.Log ("inside");
			ind1.SetActive (false);
			// Disabling the collider and Drag before animating stops the player grabbing the
			// ingredient mid-pour and stops it re-entering this branch.
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;
			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (-1.5f, -0.39f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear"));

			iTween.RotateTo (col.gameObject, iTween.Hash ("Rotation", new Vector3 (0.0f, 0.0f, 85.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));


			yield return new WaitForSeconds (1.0f);

			col.gameObject.GetComponent<MeshRenderer> ().enabled = false;
			// Sorting order sets how the pouring sprite layers against the bowl sprites; the oil
			// branch uses 5 and the flour branches keep the sprite's existing value.
			col.gameObject.transform.GetChild (0).GetComponent <tk2dSprite> ().SortingOrder = 9;
			col.gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;

			yield return new WaitForSeconds (1.0f);


			// Each ingredient needs its tilted sprite as child 0 and its pour ParticleSystem as
			// child 1; a missing child or component throws and ends the coroutine at that point.
			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Play ();

			iTween.ScaleTo (milklayer, iTween.Hash ("Scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 3f, "islocal", true, "easetype", "linear","delay",1f));

			yield return new WaitForSeconds (5f);

			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Stop ();

			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (8.0f, -1.1114f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1.5f));
			done.Play ();
			comp.Play ();

			// Shows the oil hint and re-enables the collider and Drag on material's child 1 so the
			// next ingredient can be dragged in.
			ind2.SetActive (true);

			material.transform.GetChild (1).GetComponent<BoxCollider> ().enabled = true;
			material.transform.GetChild (1).GetComponent<Drag> ().enabled = true;
		}

		else if (col.gameObject.tag == "ma2"  && gameObject.tag == "bow") 
		{
			Debug.Log ("inside");
			ind2.SetActive (false);
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;
			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (-1.39f, -0.6f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear"));

			iTween.RotateTo (col.gameObject, iTween.Hash ("Rotation", new Vector3 (0.0f, 0.0f, 85.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));


			yield return new WaitForSeconds (1.0f);

			col.gameObject.GetComponent<MeshRenderer> ().enabled = false;
			col.gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
			col.gameObject.transform.GetChild (0).GetComponent <tk2dSprite> ().SortingOrder = 5;

			yield return new WaitForSeconds (1.0f);


			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Play ();

			iTween.ScaleTo (oillayer, iTween.Hash ("Scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 3f, "islocal", true, "easetype", "linear","delay",1f));

			yield return new WaitForSeconds (5f);

			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Stop ();

			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (8.0f, -1.1114f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1.5f));
			done.Play ();
			comp.Play ();

			ind3.SetActive (true);
			material.transform.GetChild (2).GetComponent<BoxCollider> ().enabled = true;
			material.transform.GetChild (2).GetComponent<Drag> ().enabled = true;
		}

		else if (col.gameObject.tag == "ma3"  && gameObject.tag == "bow") 
		{
			Debug.Log ("inside");
			ind3.SetActive (false);
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;
			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (-2.02f, -0.6f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear"));

			iTween.RotateTo (col.gameObject, iTween.Hash ("Rotation", new Vector3 (0.0f, 0.0f, 85.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));


			yield return new WaitForSeconds (1.0f);

			col.gameObject.GetComponent<MeshRenderer> ().enabled = false;
			col.gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;

			yield return new WaitForSeconds (1.0f);


			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Play ();

			iTween.ScaleTo (florlayer, iTween.Hash ("Scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 3f, "islocal", true, "easetype", "linear","delay",1f));

			yield return new WaitForSeconds (5f);

			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Stop ();

			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (8.0f, -1.1114f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));
			done.Play ();
			comp.Play ();

			// After this step the hint ind5 is shown and material's child 4 is unlocked, so the
			// ma5 step comes next rather than ma4.
			ind5.SetActive (true);
			material.transform.GetChild (4).GetComponent<BoxCollider> ().enabled = true;
			material.transform.GetChild (4).GetComponent<Drag> ().enabled = true;
		}

		else if (col.gameObject.tag == "ma4"  && gameObject.tag == "bow") 
		{
			Debug.Log ("inside");
			ind4.SetActive (false);
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;
			// Eggs skip the tilt and mesh swap: the sprite animator plays from 1 s, the egg layer
			// grows from 2 to 3 s, and the egg is then sent far off to x = 88.
			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (-2.65f, 0.64f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear"));




			yield return new WaitForSeconds (1.0f);
			col.gameObject.GetComponent<tk2dSpriteAnimator> ().enabled = true;
			iTween.ScaleTo (egglayer, iTween.Hash ("Scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));


			yield return new WaitForSeconds (1.0f);





			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (88.0f, 2.04f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));

			// eggcount is kept on GameManager so that it adds up across separate egg objects; the
			// block below runs only when the count is exactly 3.
			GameManager.Instance.eggcount++;

			if (GameManager.Instance.eggcount == 3) 
			{
				iTween.MoveTo (mat3, iTween.Hash ("Position", new Vector3 (8.0f, -2.773725f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));
				done.Play ();
				comp.Play ();

				// After one second the machine's button and animator are enabled and its child
				// sprite is set to order 6, while the machine's own tween, delayed by one second,
				// is still moving it.
				GameManager.Instance.machcount = 1;
				iTween.MoveTo (machine, iTween.Hash ("Position", new Vector3 (-1.94f, -0.72f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));

				yield return new WaitForSeconds (1.0f);
				machine.GetComponent<tk2dButton> ().enabled = true;
				machine.GetComponent<Animator> ().enabled = true;
				machine.transform.GetChild (0).GetComponent<tk2dSprite> ().SortingOrder = 6;
			}
		}


		else if (col.gameObject.tag == "ma5" && gameObject.tag == "bow") 
		{
			Debug.Log ("inside");
			ind5.SetActive (false);
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;
			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (-1.82f, -0.64f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear"));

			iTween.RotateTo (col.gameObject, iTween.Hash ("Rotation", new Vector3 (0.0f, 0.0f, 85.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));


			yield return new WaitForSeconds (1.0f);

			col.gameObject.GetComponent<MeshRenderer> ().enabled = false;
			col.gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;

			yield return new WaitForSeconds (1.0f);


			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Play ();

			// Grows florlayer, the same layer the ma3 branch grows.
			iTween.ScaleTo (florlayer, iTween.Hash ("Scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 3f, "islocal", true, "easetype", "linear","delay",1f));

			yield return new WaitForSeconds (5f);

			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Stop ();

			iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (8.0f, -1.1114f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));
			done.Play ();
			comp.Play ();

			yield return new WaitForSeconds (1.0f);

			// The particles stop at 7 s; the machine then moves from 9.5 to 10.5 s, and its button
			// is enabled at 9 s. Unlike the egg branch, machcount is not touched here.
			iTween.MoveTo (machine, iTween.Hash ("Position", new Vector3 (-1.89f, -0.73f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1.5f));

			yield return new WaitForSeconds (1.0f);
			machine.GetComponent<tk2dButton> ().enabled = true;
			machine.GetComponent<Animator> ().enabled = true;
			machine.transform.GetChild (0).GetComponent<tk2dSprite> ().SortingOrder = 6;
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
