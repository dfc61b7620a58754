/*
 * When an object tagged "afbow" enters the trigger of this object tagged "trout", the object is
 * hidden, tra_out is shown with feedback, and next springs into view 1 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class outTRig : MonoBehaviour {

	public	GameObject ind7;
	public GameObject tra_out;
	public GameObject next;

	public AudioSource done;
	public ParticleSystem comp ;

	// Use this for initialization
	void Start () {

	}

	IEnumerator OnTriggerEnter(Collider col)
	{
		Debug.Log("outside");
		yield return new WaitForSeconds (0);
		if(col.gameObject.tag == "afbow" && this.gameObject.tag=="trout")
		{
			ind7.SetActive (false);
			Debug.Log("indisdd");
			col.gameObject.SetActive(false);
			tra_out.SetActive(true);
			done.Play();
			comp.Play();
			yield return new WaitForSeconds(1); 

			iTween.MoveTo(next,iTween.Hash("Position", new Vector3(4.0039f,-2.3576f,0f),"time", 1f,"islocal",true,"easetype", "Spring"));


		}

	}
	// Update is called once per frame
	void Update () {
		
	}
}
