/*
 * When a draggable ingredient tagged ma1 to ma6 enters this object's trigger, and this object is
 * tagged "bow", OnTriggerEnter runs a timed pouring sequence on it as a coroutine. The sequence
 * locks the ingredient, tweens it over the bowl and tilts it, plays a pour particle system and
 * scales a bowl layer up to full size. It then clears the ingredient away, plays the done sound
 * and comp particles, and unlocks the next step. ma1 and ma2 unlock children of material in order.
 * ma3 to ma6 bring in machine and enable its Animator and tk2dButton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BowlTig : MonoBehaviour {

	/// <summary>
	/// Bowl content layers. The pour sequences scale only milklayer and florlayer up to (1,1,1).
	/// oillayer and egglayer are not touched in this class.
	/// </summary>
	public GameObject milklayer;
	public GameObject oillayer;
	public GameObject florlayer;
	public GameObject egglayer;
	public	GameObject ind1;//ingridient
	public	GameObject ind2;//ingridient
	public	GameObject ind3;//ingridient
	public	GameObject ind4;
	/// <summary>
	/// done and comp play together once the pour in any branch has finished.
	/// </summary>
	public	AudioSource done;
	public	ParticleSystem comp ;
	/// <summary>
	/// material is a parent object. Its children 1 to 5 become usable when their BoxCollider and
	/// Drag components are enabled, and that is the only way this class hands control to the next
	/// ingredient.
	/// </summary>
	public     GameObject material;
	public GameObject mat3;
	/// <summary>
	/// machine is tweened into view and made clickable at the end of the ma3 to ma6 branches.
	/// </summary>
	public GameObject machine;

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// The tag checks are separate ifs rather than else-ifs, but one collider has one tag, so at
	/// most one branch runs per contact. Each branch is a fixed timeline. For ma1, the move takes
	/// from 0 to 1 s, the tilt runs from 1 to 2 s, the pour particles start at 2 s, the layer grows
	/// from 3 to 6 s, the particles stop at 7 s and the return tweens run from 8 to 9 s.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		// Yields once before the tag checks, so every path through the method goes through the
		// coroutine machinery.
		yield return new WaitForSeconds (0);
		Debug.Log("outside");
		if(col.gameObject.tag == "ma1" && this.gameObject.tag=="bow")
		{
			Debug.Log("inside");
			ind1.SetActive (false);
			// Turning off the collider stops this ingredient from firing the trigger again while
			// its sequence runs. Turning off Drag keeps the player from pulling it away mid-tween.
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;
			// The positions are local. The rotate tween has a 1 s delay, so the tilt starts only
			// once the 1 s move has finished.
			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(1.3559f,-1.1114f,0f),"time", 1f,"islocal",true,"easetype", "linear"));
			iTween.RotateTo(col.gameObject,iTween.Hash("Rotation",new Vector3(0f,0f,85f),"time",1f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds (1);

			// Hides the ingredient's own mesh and shows the mesh on child 0, swapping in a second
			// look for the tilted object. The ingredient must have a MeshRenderer on child 0 and a
			// ParticleSystem on child 1.
			col.gameObject.GetComponent<MeshRenderer>().enabled = false;
			col.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;

			yield return new WaitForSeconds (1);
			col.gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();

			// The 1 s delay plus 3 s duration means the layer reaches full size 4 s after the pour
			// starts. The 5 s wait below lets the particles run 1 s past that.
			iTween.ScaleTo(milklayer,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",3f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds(5);
			col.gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
			// The rotate and move back both carry a 1 s delay, so they run together after the
			// particles stop.
			iTween.RotateTo(col.gameObject,iTween.Hash("Rotation",new Vector3(0f,0f,0f),"time",1f,"islocal",true,"easetype","linear","delay",1.0f));
			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(-3.4385f,-2.4682f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));

			// done and comp fire at once, while the ingredient is still waiting out its 1 s delay
			// before moving back.
			done.Play ();


			comp.Play();

			ind2.SetActive (true);
			// Enables child 1 of material, so ma1 must finish before that child can be dragged.
			material.transform.GetChild (1).GetComponent<BoxCollider> ().enabled = true;
			material.transform.GetChild (1).GetComponent<Drag> ().enabled = true;


		}
		// Same timeline as ma1, but tilted the other way (-85 degrees) from a different spot,
		// filling florlayer. It waits 1 s after the feedback before unlocking the next step.
		if(col.gameObject.tag == "ma2" && this.gameObject.tag=="bow")
		{
			Debug.Log("inside");
			ind2.SetActive (false);
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;

			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(-0.2838694f,-0.84f,0f),"time", 1f,"islocal",true,"easetype", "linear"));
			iTween.RotateTo(col.gameObject,iTween.Hash("Rotation",new Vector3(0f,0f,-85f),"time",1f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds (1);

			col.gameObject.GetComponent<MeshRenderer>().enabled = false;
			col.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;

			yield return new WaitForSeconds (1);
			col.gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();

			iTween.ScaleTo(florlayer,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",3f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds(5);
			col.gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
			iTween.RotateTo(col.gameObject,iTween.Hash("Rotation",new Vector3(0f,0f,0f),"time",1f,"islocal",true,"easetype","linear","delay",1.0f));
			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(-2.5055f,-1.1233f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));

			done.Play ();
			comp.Play();

			yield return new WaitForSeconds(1);
			ind3.SetActive (true);
			material.transform.GetChild (2).GetComponent<BoxCollider> ().enabled = true;
			material.transform.GetChild (2).GetComponent<Drag> ().enabled = true;
			// As well as child 2, one more child is unlocked, chosen by
			// GameManager.Instance.bottlcount: 1 gives child 3, 2 gives child 4 and 3 gives child
			// 5. With any other value, no extra child is enabled.
			if(GameManager.Instance.bottlcount==1)
			{
				material.transform.GetChild (3).GetComponent<BoxCollider> ().enabled = true;
				material.transform.GetChild (3).GetComponent<Drag> ().enabled = true;
			}
			if(GameManager.Instance.bottlcount==2)
			{
				material.transform.GetChild (4).GetComponent<BoxCollider> ().enabled = true;
				material.transform.GetChild (4).GetComponent<Drag> ().enabled = true;
			}
			if(GameManager.Instance.bottlcount==3)
			{
				material.transform.GetChild (5).GetComponent<BoxCollider> ().enabled = true;
				material.transform.GetChild (5).GetComponent<Drag> ().enabled = true;
			}


		}
		// Shorter timeline with no mesh swap. The ParticleSystem is on child 0, and the pour
		// starts 1.4 s in, shortly before the 1 to 2 s tilt ends. The pour stops 3 s later, and
		// the ingredient slides off to local x = 8 instead of returning.
		if(col.gameObject.tag == "ma3" && this.gameObject.tag=="bow")
		{
			Debug.Log("inside");
			ind3.SetActive (false);
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;

			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(1.3559f,-1.1114f,0f),"time", 1f,"islocal",true,"easetype", "linear"));
			iTween.RotateTo(col.gameObject,iTween.Hash("Rotation",new Vector3(0f,0f,85f),"time",1f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds (1.4f);
			col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

			iTween.ScaleTo(milklayer,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",3f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds(3);
			col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(8f,-1.1114f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));


			done.Play ();
			comp.Play();
			// Tweens machine to its working spot and enables its Animator and tk2dButton, which is
			// how the ma3 to ma6 paths pass control on.
			iTween.MoveTo(machine,iTween.Hash("Position", new Vector3(0.838f,-0.8893526f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));
			machine.GetComponent<Animator> ().enabled = true;
			machine.GetComponent<tk2dButton> ().enabled = true;


			yield return new WaitForSeconds(2);
			// Deactivates the ingredient 2 s after the feedback, which is after its 1 s delayed, 1
			// s long slide off has finished.
			col.gameObject.SetActive(false);


		}
		// The ma4, ma5 and ma6 branches repeat the ma3 steps exactly, including hiding ind3 and
		// scaling milklayer.
		if(col.gameObject.tag == "ma4" && this.gameObject.tag=="bow")
		{
			Debug.Log("inside");
			ind3.SetActive (false);
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;

			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(1.3559f,-1.1114f,0f),"time", 1f,"islocal",true,"easetype", "linear"));
			iTween.RotateTo(col.gameObject,iTween.Hash("Rotation",new Vector3(0f,0f,85f),"time",1f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds (1.4f);
			col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

			iTween.ScaleTo(milklayer,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",3f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds(3);
			col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(8f,-1.1114f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));


			done.Play ();
			comp.Play();
			iTween.MoveTo(machine,iTween.Hash("Position", new Vector3(0.838f,-0.8893526f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));
			machine.GetComponent<Animator> ().enabled = true;
			machine.GetComponent<tk2dButton> ().enabled = true;


			yield return new WaitForSeconds(2);
			col.gameObject.SetActive(false);


		}


		if(col.gameObject.tag == "ma5" && this.gameObject.tag=="bow")
		{
			Debug.Log("inside");
			ind3.SetActive (false);
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;

			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(1.3559f,-1.1114f,0f),"time", 1f,"islocal",true,"easetype", "linear"));
			iTween.RotateTo(col.gameObject,iTween.Hash("Rotation",new Vector3(0f,0f,85f),"time",1f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds (1.4f);
			col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

			iTween.ScaleTo(milklayer,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",3f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds(3);
			col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(8f,-1.1114f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));


			done.Play ();
			comp.Play();
			iTween.MoveTo(machine,iTween.Hash("Position", new Vector3(0.838f,-0.8893526f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));
			machine.GetComponent<Animator> ().enabled = true;
			machine.GetComponent<tk2dButton> ().enabled = true;


			yield return new WaitForSeconds(2);
			col.gameObject.SetActive(false);


		}
		if(col.gameObject.tag == "ma6" && this.gameObject.tag=="bow")
		{
			Debug.Log("inside");
			ind3.SetActive (false);
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<Drag> ().enabled = false;

			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(1.3559f,-1.1114f,0f),"time", 1f,"islocal",true,"easetype", "linear"));
			iTween.RotateTo(col.gameObject,iTween.Hash("Rotation",new Vector3(0f,0f,85f),"time",1f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds (1.4f);
			col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

			iTween.ScaleTo(milklayer,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",3f,"islocal",true,"easetype","linear","delay",1.0f));

			yield return new WaitForSeconds(3);
			col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
			iTween.MoveTo(col.gameObject,iTween.Hash("Position", new Vector3(8f,-1.1114f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));


			done.Play ();
			comp.Play();
			iTween.MoveTo(machine,iTween.Hash("Position", new Vector3(0.838f,-0.8893526f,0f),"time", 1f,"islocal",true,"easetype", "linear", "delay",1.0f));
			machine.GetComponent<Animator> ().enabled = true;
			machine.GetComponent<tk2dButton> ().enabled = true;


			yield return new WaitForSeconds(2);
			col.gameObject.SetActive(false);


		}
}

	// Update is called once per frame
	void Update () {
		
	}

}
