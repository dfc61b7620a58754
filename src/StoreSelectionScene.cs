/*
 * Loads saved progress once per run and unlocks level buttons up to unlockLevel. Each button sets
 * currentLevel, which the trolley compares with unlockLevel, before loading its scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoreSelectionScene : MonoBehaviour {
	public GameObject sto_btn,dre_btn,make_btn,bsto,bdre,bmak;
	public AudioSource clk;
	public GameObject[] buttons;
	public GameObject[] unbuttons;

	// Use this for initialization
	void Start () {
		// gameDataInit keeps later visits to this scene from reloading saved data over the values
		// held in memory.
		if (!GameManager.Instance.gameDataInit) {
			GameManager.Instance.gameDataInit = true;
			GameDataHelper.LoadProgress ();
		}

		for (int a = 0; a < buttons.Length; a++) {
			// With unlockLevel 2, buttons 0 and 1 work and their lock overlays hide, while button
			// 2 stays locked. unbuttons needs at least as many entries as buttons.
			if (a < GameSaveData.Instance.unlockLevel) {
				buttons [a].GetComponent<tk2dButton> ().enabled = true;
				unbuttons [a].SetActive (false);
			} else {
				buttons [a].GetComponent<tk2dButton> ().enabled = false;
				unbuttons [a].SetActive(true);
			}
		}
        AdsHandler.Instance.ShowAdmobInterstitial();
    }
	public void store(){
		StartCoroutine (seltostore ());
		GameManager.Instance.currentLevel = 1;GameManager.Instance.sc_count = 2;
	}
	IEnumerator seltostore(){
		yield return new WaitForSeconds(0);
		Application.LoadLevel ("4_Road_scene");
	}
	public void dress(){
		GameManager.Instance.currentLevel = 2;StartCoroutine (seltodress ());GameManager.Instance.sc_count = 4;
	}
	IEnumerator seltodress(){
		yield return new WaitForSeconds(0);
        // The dress and make paths set up a new interstitial before loading; the store path does
        // not.
        AdsHandler.Instance.InitializeAdmobInterstitial();
        Application.LoadLevel ("LoadingScene");
	}
	public void make(){
		GameManager.Instance.currentLevel = 3;StartCoroutine (seltomake ());GameManager.Instance.sc_count = 6;
	}
	IEnumerator seltomake(){
		yield return new WaitForSeconds(0);
        AdsHandler.Instance.InitializeAdmobInterstitial();
        Application.LoadLevel ("7_Making_Mixture");
	}
	public void resetdata(){
		GameDataHelper.DeleteGameProgress ();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
