/*
 * Drives a mixing and baking scene. Start reveals the first step and shows an interstitial ad.
 * play and stop switch GameManager.Instance.flour, which Update reads each frame to call flour_dec
 * and flour_inc. Those two fade one sprite out while fading the next in, by 0.01 alpha per frame,
 * with GameManager.Instance.machcount picking the pair. When a fade hits its exact end value, the
 * scene advances. onov and offov set oven door, button and tray states. next2 plays end and loads
 * "8_OvenScene" after 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class mixture : MonoBehaviour {
	public GameObject ind1;
	public GameObject ind4;
	public GameObject ind5;
	public GameObject ind6;
	public GameObject ind7;
	public GameObject ind8;

	public GameObject milk_bottle;
	public GameObject machine;
	public GameObject flour;
	public GameObject flour2;
	public GameObject machine2;
	public GameObject mat3;
	public	GameObject flour3;

	public	GameObject bowl;
	public	GameObject mix_bowl;
	public	GameObject bowl2;

	/// <summary>
	/// Alpha counters for the fades. temp goes down on flour, temp2 goes up on flour2 and later
	/// down, and temp4 goes up on flour3.
	/// </summary>
	public   float  temp = 1;
	public  float temp2;
	public  float temp4;
	public GameObject on_btn;
	public GameObject off_btn;
	public GameObject close_dor;
	public GameObject open_dor;

	public GameObject trayInOven;
	public GameObject can;
	public	GameObject trayin;
	public	GameObject bakedmuf;
	public GameObject trayout;
	public GameObject oven_body;
	public GameObject in_oven;
	public AudioSource mach_s;
	public AudioSource end;

	/// <summary>
	/// Waits 1 s before enabling ind1 and the milk bottle's collider, so the bottle cannot be
	/// dragged in the first second.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		ind1.SetActive(true);
		milk_bottle.GetComponent<BoxCollider>().enabled = true;
		AdsHandler.Instance.ShowAdmobInterstitial();
	}
		
	/// <summary>
	/// Starts the machine animation and sets the shared flag that makes Update run the fades each
	/// frame.
	/// </summary>
	public void play()
	{
		machine.GetComponent<tk2dSpriteAnimator>().enabled = true;
		GameManager.Instance.flour = true;

		machine2.GetComponent<Animator>().enabled = false;
		mach_s.Play ();


	}

	public void stop()
	{
		machine.GetComponent<tk2dSpriteAnimator>().enabled = false;
		GameManager.Instance.flour = false;
		Debug.Log ("stop");
		machine2.GetComponent<Animator>().enabled = true;
		mach_s.Stop ();

	}

	/// <summary>
	/// The color is set before the counter changes, so the sprite shows the previous value. For
	/// example, temp 1 gives alpha 1, after which temp becomes 0.99.
	/// </summary>
	public void flour_dec()
	{
		if(GameManager.Instance.machcount==0)
		{
			if(temp != 0)
			{
				flour.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, temp);
				temp -= 0.01f;

			}
			Debug.Log("temp" +temp);
			// The finishing block runs only on the frame when temp equals this literal exactly. It
			// clears the flag so Update stops calling the fades, then moves machine2 away.
			if(temp == -0.009999329f)
			{
				GameManager.Instance.flour = false;
				iTween.MoveTo(machine2,iTween.Hash("Position", new Vector3(6.0287f,1.25f,0f),"time", 2f,"islocal",true,"easetype", "linear"));
				machine.GetComponent<tk2dSprite> ().SortingOrder = 14;
				machine2.GetComponent<tk2dButton>().enabled = false;
				machine2.GetComponent<Animator>().enabled = false;
				mach_s.Stop();


				machine.GetComponent<tk2dSpriteAnimator>().enabled = false;
				ind4.SetActive(true);
				// Unlocks mat3's children 0, 1 and 2 together.
				for(int i = 0; i<=2; i++)
				{
					mat3.transform.GetChild (i).GetComponent<BoxCollider> ().enabled = true;
					mat3.transform.GetChild (i).GetComponent<Drag> ().enabled = true;

				}	


			}

		}
		if(GameManager.Instance.machcount==1)
		{
			if(temp2 != 0)
			{
				flour2.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, temp2);
				temp2 -= 0.01f;

			}
			Debug.Log("temp2" +temp2);
			// Same finish for the second stage, but it also swaps bowl for bowl2, tweens mix_bowl
			// in after a 1 s delay and shows ind5.
			if(temp2 == -1.279999f)

			{
				GameManager.Instance.flour = false;
				iTween.MoveTo(machine2,iTween.Hash("Position", new Vector3(6.0287f,-0.4992f,0f),"time", 2f,"islocal",true,"easetype", "linear"));
				machine2.GetComponent<tk2dButton>().enabled = false;
				machine2.GetComponent<Animator>().enabled = false;
				machine.GetComponent<tk2dSprite> ().SortingOrder = 14;
				mach_s.Stop();

				machine.GetComponent<tk2dSpriteAnimator>().enabled = false;

				bowl.SetActive(false);
				bowl2.SetActive(true);
				iTween.MoveTo(mix_bowl,iTween.Hash("Position", new Vector3(1.885f,-2.3465f,0f),"time", 2f,"islocal",true,"easetype", "linear", "delay",1.0f));

				ind5.SetActive(true);

			}

		}


	}
	/// <summary>
	/// Mirrors flour_dec. At machcount 0, flour2 fills while flour empties. At machcount 1, flour3
	/// fills while flour2 empties, so the content moves from one sprite to the next.
	/// </summary>
	public void flour_inc()
	{
		if(GameManager.Instance.machcount==0)
		{
			if(temp2 != 1)
			{
				flour2.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, temp2);
				temp2 += 0.01f;

			}
		}
		if(GameManager.Instance.machcount==1)
		{
			if(temp4 != 1)
			{
				flour3.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, temp4);
				temp4 += 0.01f;

			}
		}
		Debug.Log("temp2" +temp2);

	}

	/// <summary>
	/// Opens the oven door and makes mix_bowl draggable again with its bowlmixtrig turned off, so
	/// it can be carried onto oven_body.
	/// </summary>
	public void  onov()
	{
		close_dor.SetActive (false);
		open_dor.SetActive (true);
		on_btn.SetActive (false);
		off_btn.SetActive (true);
		can.SetActive (false);
		ind6.SetActive (false);
		ind7.SetActive (true);
		oven_body.GetComponent<BoxCollider>().enabled = true;
		mix_bowl.GetComponent<Drag>().enabled = true;
		mix_bowl.GetComponent<bowlmixtrig>().enabled = false;




	}
	/// <summary>
	/// Replaces the tray with baked muffins, makes in_oven draggable and turns off oven_body's
	/// collider.
	/// </summary>
	public void offov()
	{
		close_dor.SetActive (false);
		open_dor.SetActive (true);
		trayin.SetActive (false);
		bakedmuf.SetActive (true);
		can.SetActive (false);
		in_oven.GetComponent<BoxCollider> ().enabled = true;
		in_oven.GetComponent<Drag> ().enabled = true;
		trayout.SetActive (true);
		ind6.SetActive (false);
		ind7.SetActive (true);
		oven_body.GetComponent<BoxCollider> ().enabled = false;




	}

	public void next2()
	{
		end.Play ();
		StartCoroutine (next2scene ());

	}

	/// <summary>
	/// The 2 s wait gives the end sound time to play before the scene change.
	/// </summary>
	IEnumerator next2scene()
	{
		yield return new WaitForSeconds (2);

		AdsHandler.Instance.InitializeAdmobInterstitial();
		Application.LoadLevel("8_OvenScene");

	}


	/// <summary>
	/// Both fades run on every frame while the flag is set, so their speed depends on frame rate.
	/// </summary>
	void Update () {
		if(GameManager.Instance.flour)
		{
			Debug.Log("start");
			flour_dec();
			flour_inc();

		}
		
	}
}
