/*
 * Three button handlers each show one of three selection panels and hide the other two, destroy
 * the clones their previous press made, spawn three fresh copies of that category's prefabs at the
 * emp1 to emp3 positions, parent them under the category's holder and play the done sound. Clones
 * live in static fields, so every DressingScene instance shares them. next2 plays the end sound,
 * sets the shared scene counter and loads the store selection scene two seconds later.
 */
using UnityEngine;
using System.Collections;

public class DressingScene : MonoBehaviour {

	public GameObject for_dress,for_hat,for_shoes,emp1,emp2,emp3,dress1,dress2,dress3;
	/// <summary>
	/// Slots 1 to 3 hold the dress clones, 4 to 6 the hat clones and 7 to 9 the shoe clones; each
	/// handler touches only its own three.
	/// </summary>
	public static GameObject clone1, clone2, clone3, clone4, clone5, clone6, clone7, clone8, clone9;
	public GameObject cloneofdress, cloneofhat, cloneofshoes,hat1,hat2,hat3,sho1,sho2,sho3;
	public AudioSource done,end;

	// Use this for initialization
	void Start () {
		
	}

	public void dress(){

		for_dress.SetActive (true);
		for_hat.SetActive (false);
		for_shoes.SetActive (false);
		// Pressing the button again replaces the earlier set, so the static fields point to the
		// clones on screen.
		Destroy (clone1); Destroy (clone2); Destroy (clone3);
		clone1 = Instantiate (dress1, emp1.transform.position, gameObject.transform.rotation);
		clone2 = Instantiate (dress2, emp2.transform.position, gameObject.transform.rotation);
		clone3 = Instantiate (dress3, emp3.transform.position, gameObject.transform.rotation);
		clone1.transform.parent = cloneofdress.transform;
		clone2.transform.parent = cloneofdress.transform;
		clone3.transform.parent = cloneofdress.transform;
		done.Play ();

	}

	public void hat(){


		for_dress.SetActive (false);
		for_hat.SetActive (true);
		for_shoes.SetActive (false);
		Destroy (clone4); Destroy (clone5); Destroy (clone6);
		clone4 = Instantiate (hat1, emp1.transform.position, gameObject.transform.rotation);
		clone5 = Instantiate (hat2, emp2.transform.position, gameObject.transform.rotation);
		clone6 = Instantiate (hat3, emp3.transform.position, gameObject.transform.rotation);
		clone4.transform.parent = cloneofhat.transform;
		clone5.transform.parent = cloneofhat.transform;
		clone6.transform.parent = cloneofhat.transform;
		done.Play ();
	}
	public void shoes(){


		for_dress.SetActive (false);
		for_hat.SetActive (false);
		for_shoes.SetActive (true);
		Destroy (clone7); Destroy (clone8); Destroy (clone9);
		clone7 = Instantiate (sho1, emp1.transform.position, gameObject.transform.rotation);
		clone8 = Instantiate (sho2, emp2.transform.position, gameObject.transform.rotation);
		clone9 = Instantiate (sho3, emp3.transform.position, gameObject.transform.rotation);
		clone7.transform.parent = cloneofshoes.transform;
		clone8.transform.parent = cloneofshoes.transform;
		clone9.transform.parent = cloneofshoes.transform;
		done.Play ();
	}

	public void next2(){
		end.Play ();
		StartCoroutine (next2scene ());
		// This runs before the scene change, because StartCoroutine returns at the coroutine's
		// first yield.
		GameManager.Instance.sc_count = 1;
	}
	IEnumerator next2scene(){
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("3_Store_Selection_Scene");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
