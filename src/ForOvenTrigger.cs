/*
 * When an object tagged bow enters this oven trigger, it hides that object and shows the bowl
 * inside. After 1.5 seconds it closes the oven and starts a once-a-second countdown from the
 * static timmer. At zero the countdown stops, reopens the oven, swaps mac1's mesh for mac2's and
 * makes sbowl draggable again.
 */
using UnityEngine;
using System.Collections;

public class ForOvenTrigger : MonoBehaviour {
	public GameObject openoven,bowl_ins_ove,mac1,mac2,ind1,circle,clos_ove,emp_obj;
	public AudioSource done;
	public ParticleSystem comp;
	public tk2dTextMesh texttim;
	public GameObject tim,sbowl,ind2;
	public static int timmer = 10; 
	// Use this for initialization
	void Start () {
	
		timmer = 10;
		texttim.text = string.Empty + timmer;

	}

	IEnumerator OnTriggerEnter2D(Collider2D col){

		yield return null;

		if(col.gameObject.tag == "bow" && gameObject.tag == "ove")
		{
			Debug.Log ("ovenclosed");
			ind1.SetActive(false);
			col.gameObject.GetComponent<Drag>().enabled = false;
			col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			col.gameObject.transform.localPosition = new Vector3 (2.8f, -2.07f, 0f);
			col.gameObject.SetActive(false);
			bowl_ins_ove.SetActive(true);
			comp.Play();
			done.Play();
			yield return new WaitForSeconds(1.5f);
			gameObject.GetComponent<MeshRenderer>().enabled = true;
			openoven.SetActive(false);
			circle.SetActive(true);
			tim.SetActive(true);
			texttim.text = string.Empty + timmer;
			// The first tick comes after one second and then one per second, so a start of 10
			// reaches zero after about ten seconds.
			InvokeRepeating("starttimmer", 1,1);
		}

	}
	void starttimmer()
	{
		texttim.text = string.Empty + timmer;
		timmer--;
		texttim.text = string.Empty + timmer;
		// From 10, every tick leaves 9 or less, so this zero-padded text replaces the two
		// assignments above: 9 shows as "09" and 0 as "00".
		if(timmer <= 9)
		{
			texttim.text = "0" +timmer;
		}
		if(timmer == 0)
		{
			CancelInvoke();
			circle.SetActive(false);
			tim.SetActive(false);
			clos_ove.GetComponent<MeshRenderer>().enabled = false;
			openoven.SetActive(true);
			mac1.GetComponent<MeshRenderer>().enabled = false;
			mac2.GetComponent<MeshRenderer>().enabled = true;
			comp.Play();
			done.Play();
			sbowl.GetComponent<Drag>().enabled = true;
			sbowl.GetComponent<BoxCollider2D>().enabled = true;
			ind2.SetActive(true);
			emp_obj.SetActive(true);
	
		}

	}

	void Update () {
	
	}
}
