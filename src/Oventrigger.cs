/*
 * Starts the baking countdown when the bowl tagged mbow enters this oven trigger. The bowl is
 * hidden, the in-oven bowl and closed door are shown, and after 1.5 s a once-per-second tick
 * starts counting timmer down on a label. At zero the tick stops, the rotating animation stops,
 * and the off button and its hint are enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Oventrigger : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
	
	}

	public GameObject in_oven,closed_door,open_door,rot,off_btn;
	public int timmer = 10;
	public Text time;

	public GameObject can,ind6,ind7;

	IEnumerator OnTriggerEnter(Collider col)
	{
		yield return new WaitForSeconds (0.0f);

		Debug.Log ("oustside");
		if (col.gameObject.tag == "mbow"  && gameObject.tag == "ove") 
		{
			ind7.SetActive (false);
			Debug.Log ("inside overn");
			col.gameObject.SetActive (false);

			in_oven.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			closed_door.SetActive (true);
			open_door.SetActive (false);
			can.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			InvokeRepeating ("starttimmer", 1, 1);
			rot.GetComponent<Animator> ().enabled = true;
		}
	}
	void starttimmer()
	{
		timmer--;
		// Values from 9 down to 0 are rewritten with a leading zero, so a start of 10 shows 09, 08
		// and so on down to 00, when CancelInvoke ends the repeating call.
		time.text = string.Empty + timmer;
		if (timmer <= 9)
		{
			time.text = "0" + timmer;
		}
		if (timmer == 0) {
			CancelInvoke ();
			rot.GetComponent<Animator> ().enabled = false;
			off_btn.GetComponent<tk2dButton> ().enabled = true;
			ind6.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
