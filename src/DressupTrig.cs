/*
 * Reacts when an outfit item's collider enters the character's trigger, and only when this object
 * is tagged dresschr. After a one-frame wait it checks the item's tag against nine cases. Each
 * case shows one of three child meshes in its group (children 0 to 2 for dresses, 3 to 5 for hats,
 * 6 to 8 for shoes) and hides the other two, turns off the item's Drag, snaps the item to a local
 * position and plays the sound and particles. Afterwards the shared dress counter decides whether
 * the next button tweens in and whether the level unlock is saved.
 */
using UnityEngine;
using System.Collections;

public class DressupTrig : MonoBehaviour {

	public GameObject clonparent,next;
	public AudioSource done;
	public ParticleSystem comp;
	// Use this for initialization
	void Start () {
		
	}

	IEnumerator OnTriggerEnter(Collider col){
		
		// A zero-second wait still yields, so the checks run on a later frame rather than inside
		// the physics callback.
		yield return new WaitForSeconds(0);
		
		Debug.Log("ousdid");
		
		Debug.Log("tag" +col.gameObject.tag);
		Debug.Log("tag" +gameObject.tag);
		if(col.gameObject.tag == "dres1" && gameObject.tag == "dresschr")
		{
			Debug.Log("inside1");
			
			col.gameObject.GetComponent<Drag>().enabled = false;
			
			// GetChild throws unless this object has at least nine children, ordered dresses, then
			// hats, then shoes.
			gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
			
			gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
			gameObject.transform.GetChild(2).GetComponent<MeshRenderer>().enabled = false;
			
			// Position is set in the item's parent space: dres1 and hat1 go to (0.52, 0.07) and
			// dres2 and hat2 to (3.06, 0.1), while shoe1 and shoe2 use those two spots swapped,
			// and every third item goes to (1.77, -1.22).
			col.gameObject.transform.localPosition = new Vector3(0.52f,0.07f,0);
			// Only dres1, dres2, dres3, hat1 and shoe1 raise dresscount; the other hat and shoe
			// cases change the meshes without counting.
			GameManager.Instance.dresscount +=1;
			done.Play();
			comp.Play();
		}
		if(col.gameObject.tag == "dres2" && gameObject.tag == "dresschr")
		{
			Debug.Log("inside1");
			
			col.gameObject.GetComponent<Drag>().enabled = false;
			
			gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = true;
			gameObject.transform.GetChild(2).GetComponent<MeshRenderer>().enabled = false;
			
			col.gameObject.transform.localPosition = new Vector3(3.06f,0.1f,0);
			GameManager.Instance.dresscount +=1;
			done.Play();
			comp.Play();
		}
		if(col.gameObject.tag == "dres3" && gameObject.tag == "dresschr")
		{
			Debug.Log("inside1");
			
			col.gameObject.GetComponent<Drag>().enabled = false;
			
			gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
			gameObject.transform.GetChild(2).GetComponent<MeshRenderer>().enabled = true;
			
			col.gameObject.transform.localPosition = new Vector3(1.77f,-1.22f,0);
			GameManager.Instance.dresscount +=1;
			done.Play();
			comp.Play();
		}
		
		
		if(col.gameObject.tag == "hat1" && gameObject.tag == "dresschr")
		{
			Debug.Log("inside2");
			
			col.gameObject.GetComponent<Drag>().enabled = false;
			
			gameObject.transform.GetChild(3).GetComponent<MeshRenderer>().enabled = true;
			
			gameObject.transform.GetChild(4).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(5).GetComponent<MeshRenderer>().enabled = false;
			
			col.gameObject.transform.localPosition = new Vector3(0.52f,0.07f,0);
			GameManager.Instance.dresscount +=1;
			done.Play();
			comp.Play();
		}
		if(col.gameObject.tag == "hat2" && gameObject.tag == "dresschr")
		{
			Debug.Log("inside2");
			
			col.gameObject.GetComponent<Drag>().enabled = false;
			
			gameObject.transform.GetChild(3).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(4).GetComponent<MeshRenderer>().enabled = true;
			
			gameObject.transform.GetChild(5).GetComponent<MeshRenderer>().enabled = false;
			
			col.gameObject.transform.localPosition = new Vector3(3.06f,0.1f,0);
			done.Play();
			comp.Play();
		}
		if(col.gameObject.tag == "hat3" && gameObject.tag == "dresschr")
		{
			Debug.Log("inside2");
			
			col.gameObject.GetComponent<Drag>().enabled = false;
			
			gameObject.transform.GetChild(3).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(4).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(5).GetComponent<MeshRenderer>().enabled = true;
			done.Play();
			comp.Play();
			col.gameObject.transform.localPosition = new Vector3(1.77f,-1.22f,0);
		}
		
		
		if(col.gameObject.tag == "shoe1" && gameObject.tag == "dresschr")
		{
			Debug.Log("inside3");
			
			col.gameObject.GetComponent<Drag>().enabled = false;
			
			gameObject.transform.GetChild(6).GetComponent<MeshRenderer>().enabled = true;
			
			gameObject.transform.GetChild(7).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(8).GetComponent<MeshRenderer>().enabled = false;
			GameManager.Instance.dresscount ++;
			done.Play();
			comp.Play();
			col.gameObject.transform.localPosition = new Vector3(3.06f,0.1f,0);
		}
		if(col.gameObject.tag == "shoe2" && gameObject.tag == "dresschr")
		{
			Debug.Log("inside3");
			
			col.gameObject.GetComponent<Drag>().enabled = false;
			
			gameObject.transform.GetChild(6).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(7).GetComponent<MeshRenderer>().enabled = true;
			
			gameObject.transform.GetChild(8).GetComponent<MeshRenderer>().enabled = false;
			done.Play();
			comp.Play();
			col.gameObject.transform.localPosition = new Vector3(0.52f,0.07f,0);
		}
		if(col.gameObject.tag == "shoe3" && gameObject.tag == "dresschr")
		{
			Debug.Log("inside3");
			
			col.gameObject.GetComponent<Drag>().enabled = false;
			
			gameObject.transform.GetChild(6).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(7).GetComponent<MeshRenderer>().enabled = false;
			
			gameObject.transform.GetChild(8).GetComponent<MeshRenderer>().enabled = true;
			done.Play();
			comp.Play();
			col.gameObject.transform.localPosition = new Vector3(1.77f,-1.22f,0);
		}
		// This check runs on every trigger entry, matched or not, so once any counted item has
		// been placed, any later contact moves next again, even one that matched no case.
		if(GameManager.Instance.dresscount >= 1)
		{
			iTween.MoveTo(next, iTween.Hash("Position",new Vector3(4.0039f,-2.3576f,0.00f), 
			                                "time",1f, "islocal",true,
			                                "easetype", "Spring"));
			// After the increment, currentLevel no longer equals unlockLevel, so while
			// currentLevel is unchanged, repeated triggers unlock and save only once; for example,
			// current 3 and unlock 3 become unlock 4.
			if(GameManager.Instance.currentLevel == GameSaveData.Instance.unlockLevel)
			{
				GameSaveData.Instance.unlockLevel++;
				GameDataHelper.SaveProgess();
			}
		}
	}

	void Update () {
	
	}
	
}
