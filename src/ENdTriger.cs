using UnityEngine;

public class ENdTriger : MonoBehaviour {
	public GameObject dial,text;
	// Use this for initialization
	void Start () {
		
	}
	void OnTriggerEnter2D(Collider2D col){
		// Freezes the game while the dialog shows; whatever closes it must set timeScale back to
		// 1.
		Time.timeScale = 0;
		dial.SetActive (true);
		text.SetActive (true);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
