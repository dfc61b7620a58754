/*
 * Buttons for a jump game: jump gives the car an upward impulse of 7, while rep and menu load a
 * scene and set timeScale back to 1 after a trigger paused it at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGame : MonoBehaviour {
	Rigidbody2D myRigidbody;
	public GameObject car;
	// Use this for initialization

	void Start () {
		myRigidbody = car.GetComponent<Rigidbody2D> ();
	}
	public void jump(){
		Debug.Log ("jump");
		myRigidbody.AddForce (Vector2.up * 7, ForceMode2D.Impulse);
	}
	public void rep(){
		Application.LoadLevel ("4_MiniGame");
		Time.timeScale = 1;
	}
	public void exit(){
		Application.Quit ();
	}
	public void menu(){
		Debug.Log ("gotostore");
		Application.LoadLevel ("4_MiniGame4a");
		Time.timeScale = 1;
	}
	// Update is called once per frame
	void Update () {
		
	}
}
