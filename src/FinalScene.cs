/*
 * Shows an interstitial on arrival. next2 sets bg_s, which the main menu reads to turn its Sound
 * object off, then returns to the main scene after 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FinalScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        AdsHandler.Instance.ShowAdmobInterstitial();
    }
	public void next2(){
		StartCoroutine (next2scene ());
		GameManager.Instance.bg_s = true;
	}
	IEnumerator next2scene(){
		yield return new  WaitForSeconds(2);
        AdsHandler.Instance.InitializeAdmobInterstitial();
        Application.LoadLevel ("1_Main_Scene");
	}
	// Update is called once per frame
	void Update () {
		
	}
}
