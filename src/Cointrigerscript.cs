using UnityEngine;

public class Cointrigerscript : MonoBehaviour {
	public AudioSource clk;
	// Use this for initialization
	void Start () {}

	void OnTriggerEnter2D(Collider2D col){
		clk.Play ();
		// Hides the coin after one touch so it plays its sound only once.
		gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {}
}
