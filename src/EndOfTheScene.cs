/*
 * When something enters its 2D trigger, it stops that object's sprite and Animator animations,
 * plays the end sound and fire effect, and slides the next button in one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndOfTheScene : MonoBehaviour {
	public AudioSource end;
	public ParticleSystem fire;
	public GameObject next;
	// Use this for initialization
	void Start () {		
	}
	IEnumerator OnTriggerEnter2D(Collider2D col){
		Debug.Log ("is it working");
		col.gameObject.GetComponent<tk2dSpriteAnimator> ().enabled = false;
		col.gameObject.GetComponent<Animator> ().enabled = false;
		end.Play ();
		fire.Play ();
		yield return new WaitForSeconds (1);
		iTween.MoveTo (next, iTween.Hash ("Position", new Vector3 (4.0039f, -2.3576f, 0), "time", 1, "islocal", true, "easetype", "Spring"));
	}
	void Update () {
	}
}
