/*
 * Pours a dragged bowl tagged bow into this mixing bowl tagged mbow. The static bowlcount chooses
 * the pour position, which mix layer grows, how far mix_layer_bowl shrinks and where the emptied
 * bowl goes. Because bowlcount is static, every instance shares one value. After each pour the
 * completion sound and effect play and ind5 is shown again. A separate block at the end runs on
 * any trigger entry while bowlcount is 0; it moves next in, raises the sorting orders of mixbowl
 * and mixbowl2, and slides mixbowl toward the centre.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bowlmixtrig : MonoBehaviour 
{
	public GameObject ind5;
	public GameObject ind6;
	public GameObject mix_layer,mix_layer_bowl,mix_layer2,mix_layer3;

	public AudioSource done;
	public ParticleSystem comp;
	// Use this for initialization
	void Start () 
	{
		
	}

	public GameObject on_btn;

	public GameObject mixbowl,mixbowl2,mixbowl3,next;
	/// <summary>
	/// Only the values 0, 1 and 2 have positions and layers; with any other value the bowl is still
	/// locked, tilted and made to emit particles, but it is not moved and no layer grows.
	/// </summary>
	public static int bowlcount = 0;

	IEnumerator OnTriggerEnter(Collider col)
	{
		yield return new WaitForSeconds (0.0f);

		Debug.Log ("oustside");
		if (col.gameObject.tag == "bow"  && gameObject.tag == "mbow") 
		{
			Debug.Log ("inmsuicswe");
			ind5.SetActive (false);
			// The bowl is locked before the pour so it can't be dragged away mid-animation or
			// trigger this branch a second time.
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;

			Debug.Log (bowlcount);
			if (bowlcount == 0)
			{
				iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (0.92f, -0.69f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear"));	
			}
			if (bowlcount == 1)
			{
				iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (1.38f, 0.13f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear"));
			}
			if (bowlcount == 2)
			{
				iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (1.59f, 0.13f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear"));
			}
				
			// The tilt to -65 degrees starts after the one-second move, and the 1.8 s wait starts
			// the particles just before the tilt ends at 2 s.
			iTween.RotateTo (col.gameObject, iTween.Hash ("Rotation", new Vector3 (0.0f, 0.0f, -65.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));


			yield return new WaitForSeconds (1.8f);

			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Play ();

			if (bowlcount == 0) 
			{
				iTween.ScaleTo (mix_layer, iTween.Hash ("Scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 3f, "islocal", true, "easetype", "linear", "delay", 1f));
				iTween.ScaleTo (mix_layer_bowl, iTween.Hash ("Scale", new Vector3 (0f, 0f, 0f), "time", 4f, "islocal", true, "easetype", "linear", "delay", 1f));
			}
			if(bowlcount==1)
			{
				iTween.ScaleTo (mix_layer2, iTween.Hash ("Scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 3f, "islocal", true, "easetype", "linear", "delay", 1f));
				// mix_layer_bowl shrinks to 0.4 in x and y on the second pour and to zero on the
				// first and third, over four seconds while the new layer grows over three.
				iTween.ScaleTo (mix_layer_bowl, iTween.Hash ("Scale", new Vector3 (0.4f, 0.4f, 0f), "time", 4f, "islocal", true, "easetype", "linear", "delay", 1f));
			}
			if(bowlcount==2)
			{
				iTween.ScaleTo (mix_layer3, iTween.Hash ("Scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 3f, "islocal", true, "easetype", "linear", "delay", 1f));
				iTween.ScaleTo (mix_layer_bowl, iTween.Hash ("Scale", new Vector3 (0f, 0f, 0f), "time", 4f, "islocal", true, "easetype", "linear", "delay", 1f));
			}

			yield return new WaitForSeconds (5f);

			col.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Stop ();
			if(bowlcount==0)
			{
				// Only the first case also moves mixbowl off to the right; the third case sends
				// the emptied bowl to x = 8 instead of setting it back down unrotated.
				iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (-2.34f, -2.14f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));	

				iTween.RotateTo (col.gameObject, iTween.Hash ("Rotation", new Vector3 (0.0f, 0.0f, 0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));

				iTween.MoveTo (mixbowl, iTween.Hash ("Position", new Vector3 (7.32433f, -2.3465f, 0.0f), "time", 2f, "islocal", true, "easetype", "linear","delay",1f));	
			}
			if(bowlcount==1)
			{
				iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (-2.45f, -2.26f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));	

				iTween.RotateTo (col.gameObject, iTween.Hash ("Rotation", new Vector3 (0.0f, 0.0f, 0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));

			}
			if(bowlcount==2)
			{
				iTween.MoveTo (col.gameObject, iTween.Hash ("Position", new Vector3 (8.0f, -1.1114f, 0.0f), "time", 1f, "islocal", true, "easetype", "linear","delay",1f));	
			}


			done.Play ();
			comp.Play ();

			ind5.SetActive (true);
		}
		if (col.gameObject.tag == "mbow"  && gameObject.tag == "ove") 
		{
			Debug.Log ("inside overn");
		}
		// This block sits outside the tag checks, so while bowlcount is 0 it also runs right after
		// a pour, hiding the ind5 just shown and issuing a second move for mixbowl.
		if (bowlcount == 0) 
		{
			iTween.MoveTo (next, iTween.Hash ("Position", new Vector3 (4.0039f, -2.3576f, 0.0f), "time", 1f, "islocal", true, "easetype", "Spring"));

			// Orders 17 to 19 stack each bowl sprite below its first and second children, so the
			// children draw over the bowl.
			mixbowl.GetComponent<tk2dSprite> ().SortingOrder = 17;
			mixbowl.transform.GetChild (0).GetComponent <tk2dSprite> ().SortingOrder = 18;
			mixbowl.transform.GetChild (1).GetComponent <tk2dSprite> ().SortingOrder = 19;

			mixbowl2.GetComponent<tk2dSprite> ().SortingOrder = 17;
			mixbowl2.transform.GetChild (0).GetComponent <tk2dSprite> ().SortingOrder = 18;
			mixbowl2.transform.GetChild (1).GetComponent <tk2dSprite> ().SortingOrder = 19;

			iTween.MoveTo (mixbowl, iTween.Hash ("Position", new Vector3 (0.229383f, -2.232632f, 0.0f), "time", 2f, "islocal", true, "easetype", "linear", "delay", 1f));

			ind5.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
