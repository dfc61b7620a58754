/*
 * When an object tagged bowo enters this trigger tagged emp, it hides that object, resets its mesh
 * children and advances the baking step chosen by the static counterfor, which OvenScene.Start
 * sets to 0. Each step shows a bowl, swaps two markers and locks that bowl's dragging. The sound
 * and particles then play, and four seconds later this trigger turns itself off.
 */
using UnityEngine;
using System.Collections;

public class PlaceBowlTriger : MonoBehaviour {
	public GameObject bowl,bak1,bak2,ind2,next,ind1;
	public AudioSource done;
	public ParticleSystem comp;
	public GameObject bowl2,bowl3,bba1,bba2,bba3,bba4;
	public static int counterfor = 0;
	// Use this for initialization
	void Start () {
		
	}

	IEnumerator OnTriggerEnter2D(Collider2D col){
		
		yield return new WaitForSeconds(0);
		
		if(col.gameObject.tag == "bowo" && gameObject.tag == "emp")
		{
			ind2.SetActive(false);
			Debug.Log("empty");
			col.gameObject.SetActive(false);
			col.gameObject.transform.localPosition = new Vector3(-0.09f,-0.23f,0);
			col.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
			col.gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
			
			
			// Step 0 sets counterfor to 3, so once its 2.2-second wait ends, the counterfor == 3
			// block below also runs in this same call and tweens next into view.
			if(counterfor == 0)
			{
				bowl.SetActive (true);
				bak1.SetActive (false);
				bak2.SetActive (true);
				bowl.GetComponent<Drag>().enabled = false;
				bowl.GetComponent<BoxCollider2D>().enabled = false;
				// Reset so the next oven countdown starts again from 10.
				ForOvenTrigger.timmer = 10;
				counterfor = 3;
				yield return new WaitForSeconds(2.2f);
				bowl2.GetComponent<Drag>().enabled = true;
				bowl2.GetComponent<BoxCollider2D>().enabled = true;

				
			}
			if(counterfor == 1)
			{
				bowl2.SetActive (true);
				bba1.SetActive (false);
				bba2.SetActive (true);
				bowl2.GetComponent<Drag>().enabled = false;
				bowl2.GetComponent<BoxCollider2D>().enabled = false;
				iTween.MoveTo(bowl2, iTween.Hash("Position",new Vector3(10f,-1.86f,0.00f),"time",1f, "islocal",true,
				                                "easetype", "linear", "delay",1.5f));
				iTween.MoveTo(bowl3, iTween.Hash("Position",new Vector3(2.75f,-1.86f,0.00f),"time",1f, "islocal",true,
				                                "easetype", "linear", "delay",1.5f));
				ForOvenTrigger.timmer = 10;
				yield return new WaitForSeconds(2.2f);
				bowl3.GetComponent<Drag>().enabled = true;
				bowl3.GetComponent<BoxCollider2D>().enabled = true;
			}
			if (counterfor == 2)
			{
				bowl3.SetActive (true);
				bba3.SetActive (false);
				bba4.SetActive (true);
				bowl3.GetComponent<Drag>().enabled = false;
				bowl3.GetComponent<BoxCollider2D>().enabled = false;
				
			}
			comp.Play();
			done.Play();
			if (counterfor == 3)
			{
				iTween.MoveTo(next, iTween.Hash("Position",new Vector3(4.0039f,-2.3576f,0.00f), 
				                                "time",1f, "islocal",true,
				                                "easetype", "Spring"));
				ind2.SetActive(false);
			}

			yield return new WaitForSeconds(4f);
			// An inactive object receives no trigger callbacks, so this trigger stays silent until
			// something activates it again.
			gameObject.SetActive(false);
			
			
		}

	}

	void Update () {
	
	}
}
