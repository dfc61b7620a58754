using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainScene : MonoBehaviour {
	public AudioSource clk,bg;
	public GameObject dialo,dialof,von,vof,emp,pan,p,Sound;

	// Use this for initialization
	IEnumerator Start () {
		// Checked before bg_s is cleared below, so the sound object is turned off only on a return
		// from the final scene.
		if (GameManager.Instance.bg_s == true) {
            Sound.SetActive (false);
		}
		// A zero wait delays the reset by one frame, after other objects' Start has run.
		yield return new WaitForSeconds(0);
		// Clears all per-run counters and statics so a new run starts from the first item and
		// step.
		GameManager.Instance.sc_count = 0;GameManager.Instance.biscount = 0;GameManager.Instance.eggcount = 0;
		GameManager.Instance.bottlcount = 0;GameManager.Instance.flour = false;GameManager.Instance.flour2 = false;
		GameManager.Instance.machcount = 0;GameManager.Instance.dresscount = 0;GameManager.Instance.itemcount = 0;
		GameManager.Instance.topingcount =0;GameManager.Instance.nu = 0;GameManager.Instance.nu2 = 0;
		// RandItem and bowlcount are statics, so they keep old values across scenes; the shop
		// clears RandItem and itemcount again on each load.
		GameManager.Instance.nu3 = 0;BakeryScene.RandItem=0;GameManager.Instance.bg_s = false;
		bowlmixtrig.bowlcount = 0;
	}
	public void mdial(){//on btn click 
		dialo.SetActive (false);dialof.SetActive (true);clk.Play ();
		iTween.MoveTo(pan, iTween.Hash ("Position", new Vector3 (4.09f,0.2469851f,0), "time", 1, "islocal",true, "easetype","linear" ));
	}
	public void mdialf(){
		dialo.SetActive (true);dialof.SetActive (false);clk.Play ();
		iTween.MoveTo(pan, iTween.Hash ("Position", new Vector3 ( 5.45f,0.2469851f,0), "time", 1, "islocal",true, "easetype","linear" ));
	}
	public void exit(){//on btn click
		// Pauses the game while the exit dialog is open; cross restores timeScale to 1.
		emp.SetActive (true);Time.timeScale = 0;clk.Play ();
	}
	public void cross(){//on btn click
		emp.SetActive (false);Time.timeScale = 1;clk.Play ();
	}
	public void tick(){
		clk.Play ();
		Debug.Log ("exuit");
		Application.Quit ();
	}
	void von1(){
		Debug.Log("1");
		clk.Play ();
		bg.Play ();
	}
	void voff(){
		clk.Play ();
		Debug.Log("2");
		bg.Stop ();
	}
	void pla(){//on btn click
		clk.Play ();
		StartCoroutine (next2scene ());
		// The play button is disabled during the 2 second wait so it cannot start the load twice.
		p.GetComponent<Animator>().enabled = false;
		p.GetComponent<tk2dButton>().enabled = false;
	}
	IEnumerator next2scene(){
		yield return new WaitForSeconds(2);
		Application.LoadLevel ("2_Goto_Store");
	}
	// Update is called once per frame
	void Update () {
		
	}
}
