using UnityEngine;
using UnityEngine.UI;

public class SocreCounter : MonoBehaviour {
	public static int score;
	public Text ScoreShower;
	public Text rewar;
	public GameObject exi_pannel;
	// Use this for initialization
	void Start () {
		// score is static and outlives the scene, so it is reset on each load.
		score = 0;
	}

	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D col){
		score++;
		// Concatenating with an empty string turns the int into text, e.g. 3 gives "3".
		ScoreShower.text = string.Empty + score;
		rewar.text = string.Empty + score;
		exi_pannel.SetActive (true);
		// Pauses the mini-game behind the exit panel.
		Time.timeScale = 0;

	}
}
