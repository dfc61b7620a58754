/*
 * Types the objective text one letter at a time and only then enables the go button. The go button
 * clears saved progress and opens store selection after 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GotoScene : MonoBehaviour {
	public string tex2;
	public Text tex;
	public AudioSource dontpla,clk;
	public GameObject go_btn;//for anim enable and btn enable
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(0);
		tex2 = "Go to the super market to buy materials";
		StartCoroutine (ObjectiveInstructionAnim (tex2, tex));
	}
	IEnumerator ObjectiveInstructionAnim(string text, Text tex) {
		Debug.Log ("inside coroutint");
		dontpla.Play ();
		yield return new WaitForSeconds(0.5f);
		tex.text = string.Empty;
		// The 39 characters at 0.04 seconds each take about 1.56 seconds, so with the 0.5 and 0.8
		// second waits the button turns on about 2.86 seconds after typing begins.
		foreach (char currentChar in text)
		{
			yield return new WaitForSeconds(0.04f);
			tex.text += currentChar.ToString();
		}
		yield return new WaitForSeconds(0.8f);
		go_btn.GetComponent<Animator> ().enabled = true;
		go_btn.GetComponent<tk2dButton>().enabled = true;

	}
	void go(){//onbtnclick

		clk.Play ();
		GameDataHelper.DeleteGameProgress ();
		StartCoroutine (next2scene ());
		go_btn.GetComponent<Animator> ().enabled = false;
		go_btn.GetComponent<tk2dButton>().enabled = false;
    }
	IEnumerator next2scene(){
		yield return new WaitForSeconds(2);
		Application.LoadLevel ("3_Store_Selection_Scene");
	}
	// Update is called once per frame
	void Update () {
		
	}
}
