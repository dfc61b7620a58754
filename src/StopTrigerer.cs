/*
 * Ends the drive when the car reaches this 3D trigger. It stops the sound and Animators, hides the
 * go button so driving cannot resume, and slides the next button in a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StopTrigerer : MonoBehaviour {
	public GameObject bg,car,go_btn,next;
	public AudioSource car_sou,end;
	public ParticleSystem comp;
	// Use this for initialization
	void Start () {
	}
	IEnumerator OnTriggerEnter(Collider col){
		yield return new WaitForSeconds (0);
		car_sou.Stop ();
		end.Play ();
        comp.Play();
		bg.GetComponent<Animator> ().enabled = false;
		car.GetComponent<Animator> ().enabled = false;
		go_btn.SetActive (false);
		// Turning off both colliders keeps this trigger from firing again.
		car.GetComponent<BoxCollider> ().enabled = false;GetComponent<BoxCollider> ().enabled = false;
		yield return new WaitForSeconds (1);
		iTween.MoveTo (next, iTween.Hash ("Position", new Vector3 (4.0039f, -2.3576f, 0), "time", 1, "islocal", true, "easetype", "Spring"));
	}

	// Update is called once per frame
	void Update () {
	}
}
