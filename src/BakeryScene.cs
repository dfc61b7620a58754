using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// RandItem is static and indexes items; the trolley increases it after each delivery so each round
/// asks for the next item.
/// </summary>
public class BakeryScene : MonoBehaviour {
	public GameObject[] items;
	public GameObject ItemtoBuyPlace;
	public static int RandItem;
	public static GameObject CloneItemToBuy;
	public AudioSource clk,end;
	public static IEnumerator cor;
    public GameObject triger;
	// Each load of the shop starts from the first request, a replay of the store level too.
	void Awake () {
		RandItem = 0;GameManager.Instance.itemcount = 0;
	}
    /// <summary>
    /// Public because the trolley calls Start again to spawn the next item.
    /// </summary>
    public  void Start () {
        StartCoroutine(InstantItemToBuy());
    }
    IEnumerator InstantItemToBuy()
	{
		yield return new WaitForSeconds(1);
		// The shown item is only a display copy, so its drag and collider are turned off; the
		// trolley matches items by its tag.
		CloneItemToBuy = Instantiate(items [RandItem], ItemtoBuyPlace.transform.position, gameObject.transform.rotation);
		CloneItemToBuy.GetComponent<tk2dSprite> ().SortingOrder = 18;
		CloneItemToBuy.GetComponent<Drag> ().enabled = false;
		CloneItemToBuy.GetComponent<BoxCollider> ().enabled = false;
		// The trolley trigger is turned back on only once a requested item exists.
		triger.GetComponent<BoxCollider>().enabled = true;
	}
	public void next2(){
		
		end.Play ();
		StartCoroutine (next2scene ());
	}
	IEnumerator next2scene(){
		yield return new WaitForSeconds(2);
		Application.LoadLevel ("3_Store_Selection_Scene");
	}
	// Update is called once per frame
	void Update () {
	}
}
