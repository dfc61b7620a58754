/*
 * The car moves only while the go button is held: a press turns on the car and background
 * Animators and the engine sound, and a release turns them off. next2 loads the bakery after 2
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoadScene : MonoBehaviour {
	public GameObject car,tires,bg,go_btn;
	public AudioSource clk,car_sou,end;
	// Use this for initialization
	void Start () {
	}
	public void go_btnd(){
		go_btn.GetComponent<Animator> ().enabled = false;
		car.GetComponent<Animator> ().enabled = true;
		bg.GetComponent<Animator> ().enabled = true;
		StartCoroutine (bgmove ());
		car_sou.Play ();
	}
	/// <summary>
	/// Only waits 0.1 seconds and changes nothing.
	/// </summary>
	IEnumerator bgmove(){
		yield return new WaitForSeconds(0.1f);
	}
	public void go_btnup(){
		car_sou.Stop ();
		car.GetComponent<Animator> ().enabled = false;
		bg.GetComponent<Animator> ().enabled = false;
	}
	public void next2(){
		clk.Play ();
		StartCoroutine (next2scene ());
	}
	IEnumerator next2scene(){
		yield return new WaitForSeconds(2);
		Application.LoadLevel ("5_Bakery_Scene");
	}
	// Update is called once per frame
	void Update () {
	}
}
