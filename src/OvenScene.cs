using UnityEngine;

public class OvenScene : MonoBehaviour {
	public GameObject Loads,scne;
	// Use this for initialization
	void Start () {
	// Static counter lives on across scene loads, so it is set back to zero every time the scene
	// starts.
	PlaceBowlTriger.counterfor = 0;
	}
	

	public void next2(){
		Application.LoadLevel("10_Deco_Cake");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
