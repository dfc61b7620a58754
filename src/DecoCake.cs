/*
 * Runs a cake decorating step: a plate slides in, a color button tints the bowl and sends it in,
 * and a topping button finishes the cake. All color choices share forbowlcolor, which makes the
 * bowl draggable once its move is over. All topping choices share one counter, which brings in the
 * next button. GameManager holds the counters, and next2 sets the step count before loading the
 * final scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DecoCake : MonoBehaviour {
	public GameObject to1,to2,to3,ind1,ind2,ind3,ind4,ind5;
	public GameObject pur_btn,blu_btn,sky_btn,bro_btn,bowl,next;
	public AudioSource done,end;
	public ParticleSystem comp;
	public GameObject col_box,plate1,plate2;

	/// <summary>
	/// Start runs as a coroutine, so the plate's child gets its collider and drag only after the 2
	/// second slide has ended, and it cannot be grabbed while it moves.
	/// </summary>
	IEnumerator Start ()
	{		
		// machcount is cleared here but topingcount is not, so the topping count keeps rising with
		// every choice made in this scene.
		GameManager.Instance.machcount =0;

		iTween.MoveTo(plate1, iTween.Hash ("Position", new Vector3(3.36f,-2.3576f,0), "time", 2, "islocal",true, "easetype","linear"));
		yield return new WaitForSeconds(2);
		ind1.SetActive (true);
		plate1.transform.GetChild (0).GetComponent<BoxCollider> ().enabled = true;
		plate1.transform.GetChild (0).GetComponent<Drag> ().enabled = true;
	}
	/// <summary>
	/// Each topping method shows its own topping object and hides the other two, so a second pick
	/// swaps the topping instead of stacking it.
	/// </summary>
	public void top1(){
		to1.SetActive (true);
		to2.SetActive (false);
		to3.SetActive (false);
        GameManager.Instance.topingcount++ ;
		// With the count starting at zero, the first pick already meets this check, so the next
		// button springs in after any one topping.
		if (GameManager.Instance.topingcount >= 1) {
			Debug.Log ("next");
			iTween.MoveTo (next, iTween.Hash ("Position", new Vector3 (4.0039f, -2.3576f, 0), "time", 1, "islocal", true, "easetype", "Spring"));
		}
		done.Play ();
		comp.Play ();
	}
	public void top2(){
		to1.SetActive (false);
		to2.SetActive (true);
		to3.SetActive (false);
		GameManager.Instance.topingcount++ ;
		Debug.Log ("next");
		done.Play ();
		comp.Play ();
		if (GameManager.Instance.topingcount >= 1) {
			Debug.Log ("next");
			iTween.MoveTo (next, iTween.Hash ("Position", new Vector3 (4.0039f, -2.3576f, 0), "time", 1, "islocal", true, "easetype", "Spring"));
		}
	}
	public void top3(){
		to1.SetActive (false);
		to2.SetActive (false);
		to3.SetActive (true);
		GameManager.Instance.topingcount++ ;
		Debug.Log ("next");
		done.Play ();
		comp.Play ();
		if (GameManager.Instance.topingcount >= 1) {
			Debug.Log ("next");
			iTween.MoveTo (next, iTween.Hash ("Position", new Vector3 (4.0039f, -2.3576f, 0), "time", 1, "islocal", true, "easetype", "Spring"));
		}
	}


	/// <summary>
	/// Each color method turns off all four color buttons so only one color can be chosen. It then
	/// stores the bowl child index to show in colorcount: blue 0, purple 1, brown 2, sky 3.
	/// </summary>
	public void pur_col(){
		Debug.Log ("pur");
		ind2.SetActive (false);ind3.SetActive (false);ind4.SetActive (false);ind5.SetActive (false);
		pur_btn.GetComponent<tk2dButton>().enabled = false;
		sky_btn.GetComponent<tk2dButton>().enabled = false;
		bro_btn.GetComponent<tk2dButton>().enabled = false;
		blu_btn.GetComponent<tk2dButton>().enabled = false;

		GameManager.Instance.colorcount = 1;

		// The chosen index stays in GameManager after this method, so the bowl's color child can
		// still be found by index later.
		bowl.transform.GetChild (GameManager.Instance.colorcount).GetComponent<MeshRenderer> ().enabled = true;
		// The 1 second delay plus 2 second move ends at 3 seconds, when forbowlcolor's 3 second
		// wait makes the bowl draggable.
		iTween.MoveTo(bowl, iTween.Hash ("Position", new Vector3 (3.39f,-0.89f,0), "time", 2,"islocal",true, "easetype","linear","delay",1 ));
		StartCoroutine (forbowlcolor ());

	}
	public void blu_col(){
		Debug.Log ("blu");
		ind2.SetActive (false);ind3.SetActive (false);ind4.SetActive (false);ind5.SetActive (false);
		pur_btn.GetComponent<tk2dButton>().enabled = false;
		sky_btn.GetComponent<tk2dButton>().enabled = false;
		bro_btn.GetComponent<tk2dButton>().enabled = false;
		blu_btn.GetComponent<tk2dButton>().enabled = false;
		GameManager.Instance.colorcount = 0;

		bowl.transform.GetChild (GameManager.Instance.colorcount).GetComponent<MeshRenderer> ().enabled = true;
		iTween.MoveTo(bowl, iTween.Hash ("Position", new Vector3 (3.39f,-0.89f,0), "time", 2,"islocal",true, "easetype","linear","delay",1 ));
		StartCoroutine (forbowlcolor ());
	}
	public void sky_col(){
		Debug.Log ("sky");
		ind2.SetActive (false);ind3.SetActive (false);ind4.SetActive (false);ind5.SetActive (false);
		pur_btn.GetComponent<tk2dButton>().enabled = false;
		sky_btn.GetComponent<tk2dButton>().enabled = false;
		bro_btn.GetComponent<tk2dButton>().enabled = false;
		blu_btn.GetComponent<tk2dButton>().enabled = false;
		GameManager.Instance.colorcount = 3;

		bowl.transform.GetChild (GameManager.Instance.colorcount).GetComponent<MeshRenderer> ().enabled = true;
		iTween.MoveTo(bowl, iTween.Hash ("Position", new Vector3 (3.39f,-0.89f,0), "time", 2,"islocal",true, "easetype","linear","delay",1 ));
		StartCoroutine (forbowlcolor ());
	}
	public void bro_col(){
		Debug.Log ("bor");
		ind2.SetActive (false);ind3.SetActive (false);ind4.SetActive (false);ind5.SetActive (false);
		pur_btn.GetComponent<tk2dButton>().enabled = false;
		sky_btn.GetComponent<tk2dButton>().enabled = false;
		bro_btn.GetComponent<tk2dButton>().enabled = false;
		blu_btn.GetComponent<tk2dButton>().enabled = false;
		GameManager.Instance.colorcount = 2;

		bowl.transform.GetChild (GameManager.Instance.colorcount).GetComponent<MeshRenderer> ().enabled = true;
		iTween.MoveTo(bowl, iTween.Hash ("Position", new Vector3 (3.39f,-0.89f,0), "time", 2,"islocal",true, "easetype","linear","delay",1 ));
		StartCoroutine (forbowlcolor ());
	}

	/// <summary>
	/// Every color method starts this. When the wait ends, the bowl can be dragged, ind1 comes back
	/// as the hint, and the color box slides out to x 8 after a further 1 second delay.
	/// </summary>
	IEnumerator forbowlcolor(){
		yield return new WaitForSeconds (3);
		bowl.GetComponent<Drag> ().enabled = true;
		bowl.GetComponent<BoxCollider>().enabled = true;
		ind1.SetActive (true);
		iTween.MoveTo (col_box, iTween.Hash ("Position", new Vector3 (8, 0.03f, 0), "time", 1, "islocal", true, "easetype", "linear","delay",1));
	}
	/// <summary>
	/// next2scene waits 2 seconds before loading, so sc_count is already 9 when the final scene
	/// starts, even though it is set after this call.
	/// </summary>
	public void next2(){
		end.Play ();
		StartCoroutine (next2scene ());
		GameManager.Instance.sc_count = 9;
	}
	IEnumerator next2scene(){
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("11_final_Scene");
	}
	// Update is called once per frame
	void Update () {
		
	}
}
