/*
 * Checks each item dropped into the trolley against the shop's current request,
 * BakeryScene.CloneItemToBuy. A matching item is hidden and shown in the trolley as child
 * RandItem, and the shop spawns the next request. The sixth match brings in the next button and
 * may unlock a level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemsInTRolly : MonoBehaviour {
	public GameObject[] ProInTro;
	public GameObject prod;
	public BakeryScene startcall;
	public GameObject next,triigwe;
	public AudioSource done;
	public ParticleSystem comp;
	// Use this for initialization
	void Start () {

	}
	IEnumerator OnTriggerEnter (Collider col){
		// Only a collider with the requested clone's tag counts, but the itemcount check below
		// runs for any entry.
		if (col.gameObject.tag == BakeryScene.CloneItemToBuy.gameObject.tag) {
			Debug.Log ("Requied Collected");
			done.Play ();
            comp.Play();
			col.gameObject.GetComponent<Drag>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			triigwe.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<tk2dSprite> ().SortingOrder = 14;
			iTween.MoveTo(col.gameObject, iTween.Hash ("Position", new Vector3 (-1.0323f,-0.7618f,0), "time", 1,"islocal",true, "easetype","linear" ));
			yield return new WaitForSeconds (0.3f);
			col.gameObject.SetActive(false);
			prod.transform.GetChild (BakeryScene.RandItem).GetComponent<MeshRenderer>().enabled = true;
			Debug.Log (col.gameObject);
			yield return new WaitForSeconds (1);
			Destroy (BakeryScene.CloneItemToBuy);
				GameManager.Instance.itemcount++;
				BakeryScene.RandItem++;
			Debug.Log ("randd" + BakeryScene.RandItem);
			// After the sixth item RandItem is 6, so no new request is spawned and itemcount
			// reaches 6.
			if (BakeryScene.RandItem < 6) {
				startcall.Start ();
			}
		}
		Debug.Log (GameManager.Instance.itemcount);
		if (GameManager.Instance.itemcount == 6) {
			iTween.MoveTo(next, iTween.Hash ("Position", new Vector3 (4.0039f, -2.3576f, 0), "time", 1, "islocal",true, "easetype","Spring" ));
			// Replaying an older level leaves unlockLevel alone; finishing level 1 with
			// unlockLevel 1 raises it to 2 and saves.
			if (GameManager.Instance.currentLevel == GameSaveData.Instance.unlockLevel) {
				GameSaveData.Instance.unlockLevel++;
				GameDataHelper.SaveProgess ();
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
