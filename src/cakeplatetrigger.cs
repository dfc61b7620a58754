/*
 * Runs a scripted kitchen sequence on a 2D trigger tagged pla, choosing each step by the tag of
 * whatever enters it. Pie tags flip the pie, reveal a cake and bring in a cream; bott pours a
 * bottle and sets hit1, hit2 or hit3 by the shared botcount; tex through tex8 swap plates and
 * unlock the next texture. While a hit flag is set, Update calls the matching forckae each frame
 * to fade a sprite in, and when the fade completes it sends the cream away and brings the next
 * bowl or plate. Coroutines then make that item draggable and show ind1 again, which is what lets
 * the next step be triggered.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cakeplatetrigger : MonoBehaviour {
	public GameObject cakep1,cakep2,cakep3;
	/// <summary>
	/// Each cream has a particle system as child 0, which the matching forckae stops when its fade
	/// ends.
	/// </summary>
	public GameObject cream,cream2,cream3;
	/// <summary>
	/// Alpha levels raised by 0.003 per frame; from 0 a fade takes about 334 frames, roughly 5.6 s
	/// at 60 fps.
	/// </summary>
	public float temp,temp2,temp3;
	public static int botcount;

	/// <summary>
	/// While a flag is true Update calls the matching forckae every frame; that method clears it
	/// once its fade is done.
	/// </summary>
	public bool hit1,hit2,hit3;

	public GameObject ck1,ck2,ck3;
	/// <summary>
	/// bowl2 and bwol3 arrive after the first and second fades, plate2 after the third; ind1 is
	/// hidden during each step and shown when the next item is ready.
	/// </summary>
	public GameObject bowl2,bwol3,ind1,plate2;
	public GameObject texture,text2;
	/// <summary>
	/// The textures are dropped in order; step n shows one text, slides one plate out and the next
	/// in, then unlocks the following texture.
	/// </summary>
	public GameObject plate3,plate4,plate5,plate6,plate7,plate8,plate9;
	public GameObject texture2,texture3,texture4,texture5,texture6,texture7,texture8;
	public GameObject text3,text4,text5,text6,text7,text8,text9;
	public GameObject next;


	public AudioSource done;
	public ParticleSystem comp;

	// Use this for initialization
	void Start () {
	}
	
	 /// <summary>
	 /// Returning IEnumerator makes Unity run this as a coroutine, and the first yield puts the
	 /// work one frame later. Each branch needs this object tagged pla; otherwise only the print
	 /// runs.
	 /// </summary>
	 IEnumerator OnTriggerEnter2D(Collider2D col)
	{
		yield return null;
		print("cake");

		if(this.gameObject.tag == "pla" && col.gameObject.tag == "pie"){
			ind1.SetActive (false);
			// Turning off Drag and the 2D collider keeps the pie from being moved by Drag or
			// firing this trigger again while it animates.
			col.gameObject.GetComponent<Drag>().enabled = false;
			col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			// The move takes 1 s and the 180 degree turn is delayed 1 s, so it starts when the
			// move ends; the 2.2 s wait covers both plus 0.2 s.
			iTween.MoveTo(col.gameObject, iTween.Hash ("Position", new Vector3(-2.46f, 0.27f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			iTween.RotateTo(col.gameObject, iTween.Hash ("Rotation", new Vector3(0f,0f,180f), "time", 1.0f, "islocal", true, "easetype", "linear","delay",1f));
			yield return new WaitForSeconds (2.2f);
			cakep1.SetActive (true);
			// Child 1 of the pie is hidden once it has turned over, then the pie slides off to x
			// -9.46 while the cream slides in.
			col.gameObject.transform.GetChild (1).gameObject.SetActive (false);
			iTween.MoveTo(col.gameObject, iTween.Hash ("Position", new Vector3(-9.46f, 0.27f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			iTween.MoveTo(cream, iTween.Hash ("Position", new Vector3(2.25f, -1.44f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			yield return new WaitForSeconds (2.2f);
			// The cream's 1 s slide is done within the 2.2 s wait, so it becomes draggable already
			// in place.
			cream.GetComponent<Drag>().enabled = true;
			cream.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "pie2"){
			ind1.SetActive (false);
			col.gameObject.GetComponent<Drag>().enabled = false;
			col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(col.gameObject, iTween.Hash ("Position", new Vector3(-2.49f, 0.17f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			iTween.RotateTo(col.gameObject, iTween.Hash ("Rotation", new Vector3(0f,0f,180f), "time", 1.0f, "islocal", true, "easetype", "linear","delay",1f));
			yield return new WaitForSeconds (2.2f);
			cakep2.SetActive (true);
			col.gameObject.transform.GetChild (1).gameObject.SetActive (false);
			iTween.MoveTo(col.gameObject, iTween.Hash ("Position", new Vector3(-9.46f, 0.27f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			iTween.MoveTo(cream2, iTween.Hash ("Position", new Vector3(2.25f, -1.44f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			yield return new WaitForSeconds (2.2f);
			cream2.GetComponent<Drag>().enabled = true;
			cream2.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "pie3"){
			ind1.SetActive (false);
			col.gameObject.GetComponent<Drag>().enabled = false;
			col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(col.gameObject, iTween.Hash ("Position", new Vector3(-2.48f, 0.23f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			iTween.RotateTo(col.gameObject, iTween.Hash ("Rotation", new Vector3(0f,0f,180f), "time", 1.0f, "islocal", true, "easetype", "linear","delay",1f));
			yield return new WaitForSeconds (2.2f);
			cakep3.SetActive (true);
			col.gameObject.transform.GetChild (1).gameObject.SetActive (false);
			iTween.MoveTo(col.gameObject, iTween.Hash ("Position", new Vector3(-9.46f, 0.27f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			iTween.MoveTo(cream3, iTween.Hash ("Position", new Vector3(2.25f, -1.44f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			yield return new WaitForSeconds (2.2f);
			cream3.GetComponent<Drag>().enabled = true;
			cream3.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "bott"){
			ind1.SetActive (false);
			col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			col.gameObject.GetComponent<Drag>().enabled = false;
			// The bottle tilts 85 degrees after its 1 s move; after 1 s more its own mesh hides
			// and child 1's sprite shows at order 9, and a second later child 0's particles play.
			iTween.MoveTo(col.gameObject, iTween.Hash ("Position", new Vector3(-1.27f, .7f, 0), "time", 1.0f, "islocal", true, "easetype", "linear"));
			iTween.RotateTo(col.gameObject, iTween.Hash ("Rotation", new Vector3(0f,0f,85f), "time", 1.0f, "islocal", true, "easetype", "linear","delay",1f));
			yield return new WaitForSeconds (1f);
			col.gameObject.GetComponent<MeshRenderer> ().enabled = false;
			col.gameObject.transform.GetChild (1).GetComponent<tk2dSprite> ().SortingOrder = 9;
			col.gameObject.transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = true;
			yield return new WaitForSeconds (1f);
			col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds (1f);
			// botcount is static, so every instance shares it and nothing here resets it. Only
			// forbowl2 and forbowl3 raise it, so the first bottle poured fades ck1, the second
			// ck2 and the third ck3. A further bottle at 2 sets hit3 again.
			if(botcount == 0){
				hit1 = true;
			}
			if(botcount == 1){
				hit2 = true;
			}
			if(botcount == 2){
				hit3 = true;
			}
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "tex"){
			ind1.SetActive (false);
			// The dropped texture is deactivated outright, not just locked, so it leaves the
			// scene.
			col.gameObject.SetActive(false);
			text2.SetActive(true);
			// Worked pattern for tex: text2 shows, plate2 leaves to x 8 after 2 s and plate3
			// arrives at x 2.8 after 2.2 s, then texture2 unlocks; tex3 does the same with text4,
			// plate4, plate5 and texture4.
			iTween.MoveTo(plate2, iTween.Hash ("Position", new Vector3(8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			iTween.MoveTo(plate3, iTween.Hash ("Position", new Vector3(2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2.2f));
			done.Play ();
			comp.Play ();
			// The wait matches plate3's 2.2 s delay, so texture2 unlocks as that plate starts its
			// 1 s move.
			yield return new WaitForSeconds (2.2f);
			texture2.GetComponent<Drag>().enabled = true;
			texture2.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "tex2"){
			ind1.SetActive (false);
			col.gameObject.SetActive(false);
			text3.SetActive(true);
			iTween.MoveTo(plate3, iTween.Hash ("Position", new Vector3(8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			iTween.MoveTo(plate4, iTween.Hash ("Position", new Vector3(2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2.2f));
			done.Play ();
			comp.Play ();
			yield return new WaitForSeconds (2.2f);
			texture3.GetComponent<Drag>().enabled = true;
			texture3.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "tex3"){
			ind1.SetActive (false);
			col.gameObject.SetActive(false);
			text4.SetActive(true);
			iTween.MoveTo(plate4, iTween.Hash ("Position", new Vector3(8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			iTween.MoveTo(plate5, iTween.Hash ("Position", new Vector3(2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2.2f));
			done.Play ();
			comp.Play ();
			yield return new WaitForSeconds (2.2f);
			texture4.GetComponent<Drag>().enabled = true;
			texture4.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "tex4"){
			ind1.SetActive (false);
			col.gameObject.SetActive(false);
			text5.SetActive(true);
			iTween.MoveTo(plate5, iTween.Hash ("Position", new Vector3(8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			iTween.MoveTo(plate6, iTween.Hash ("Position", new Vector3(2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2.2f));
			done.Play ();
			comp.Play ();
			yield return new WaitForSeconds (2.2f);
			texture5.GetComponent<Drag>().enabled = true;
			texture5.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "tex5"){
			ind1.SetActive (false);
			col.gameObject.SetActive(false);
			text6.SetActive(true);
			iTween.MoveTo(plate6, iTween.Hash ("Position", new Vector3(8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			iTween.MoveTo(plate7, iTween.Hash ("Position", new Vector3(2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2.2f));
			done.Play ();
			comp.Play ();
			yield return new WaitForSeconds (2.2f);
			texture6.GetComponent<Drag>().enabled = true;
			texture6.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "tex6"){
			ind1.SetActive (false);
			col.gameObject.SetActive(false);
			text7.SetActive (true);
			iTween.MoveTo(plate7, iTween.Hash ("Position", new Vector3(8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			iTween.MoveTo(plate8, iTween.Hash ("Position", new Vector3(2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2.2f));
			done.Play ();
			comp.Play ();
			yield return new WaitForSeconds (2.2f);
			texture7.GetComponent<Drag>().enabled = true;
			texture7.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "tex7"){
			ind1.SetActive (false);
			col.gameObject.SetActive(false);
			text8.SetActive (true);
			iTween.MoveTo(plate8, iTween.Hash ("Position", new Vector3(8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			iTween.MoveTo(plate9, iTween.Hash ("Position", new Vector3(2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2.2f));
			done.Play ();
			comp.Play ();
			yield return new WaitForSeconds (2.2f);
			texture8.GetComponent<Drag>().enabled = true;
			texture8.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		}else if(this.gameObject.tag == "pla" && col.gameObject.tag == "tex8"){
			ind1.SetActive (false);
			col.gameObject.SetActive(false);
			text9.SetActive (true);
			iTween.MoveTo(plate9, iTween.Hash ("Position", new Vector3(8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			done.Play();
			comp.Play();
			iTween.MoveTo(next, iTween.Hash ("Position", new Vector3(4.0039f, -2.3576f, 0), "time", 1.0f, "islocal", true, "easetype", "Spring"));
		}

	}
	
	/// <summary>
	/// Writes temp as ck1's alpha and then adds 0.003. The finish block runs in the same call that
	/// takes temp to 1 or above, e.g. 0.999 is written and becomes 1.002. It clears hit1, so Update
	/// does not call it again, and then hands over to forbowl2 to unlock bowl2.
	/// </summary>
	public void forckae1(){
		if (temp != 1f) {
			ck1.GetComponent<tk2dSprite> ().color = new Color (1,1,1, temp);
			temp += 0.003f;

		}
		if (temp >= 1f) {
			hit1 = false;
			cream.transform.GetChild (0).GetComponent<ParticleSystem> ().Stop (); 
			// The cream leaves after 2 s and the bowl arrives 0.2 s later. forbowl2 waits the
			// same 2.2 s before making the bowl draggable.
			iTween.MoveTo (cream, iTween.Hash ("Position", new Vector3 (6.48f, -1.44f, 0), "time", 1.0f, "islocal", true, "easetype", "linear", "delay", 2f));
			iTween.RotateTo(cream, iTween.Hash ("Rotation", new Vector3(0f,0f,0f), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			done.Play();
			comp.Play ();
			iTween.MoveTo (bowl2, iTween.Hash ("Position", new Vector3 (2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear", "delay", 2.2f));
			StartCoroutine (forbowl2 ());

		}
	}

	/// <summary>
	/// Same fade for ck2 via temp2; once done it sends cream2 away, brings bwol3 in and starts
	/// forbowl3.
	/// </summary>
	public void forckae2(){
		if (temp2 != 1f) {
			ck2.GetComponent<tk2dSprite> ().color = new Color (1,1,1, temp2);
			temp2 += 0.003f;

		}
		if (temp2 >= 1f) {
			hit2 = false;
			cream2.transform.GetChild (0).GetComponent<ParticleSystem> ().Stop (); 
			iTween.MoveTo (cream2, iTween.Hash ("Position", new Vector3 (6.48f, -1.44f, 0), "time", 1.0f, "islocal", true, "easetype", "linear", "delay", 2f));
			iTween.RotateTo(cream2, iTween.Hash ("Rotation", new Vector3(0f,0f,0f), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			done.Play();
			comp.Play ();
			iTween.MoveTo (bwol3, iTween.Hash ("Position", new Vector3 (2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear", "delay", 2.2f));
			StartCoroutine (forbowl3 ());

		}
	}

	/// <summary>
	/// The third fade ends the cream stage: plate2 comes in instead of a bowl and fortexture
	/// unlocks the first texture, which begins the tex chain.
	/// </summary>
	public void forckae3(){
		if (temp3 != 1f) {
			ck3.GetComponent<tk2dSprite> ().color = new Color (1,1,1, temp3);
			temp3 += 0.003f;

		}
		if (temp3 >= 1f) {
			hit3 = false;
			cream3.transform.GetChild (0).GetComponent<ParticleSystem> ().Stop (); 
			iTween.MoveTo (cream3, iTween.Hash ("Position", new Vector3 (6.48f, -1.44f, 0), "time", 1.0f, "islocal", true, "easetype", "linear", "delay", 2f));
			iTween.RotateTo(cream3, iTween.Hash ("Rotation", new Vector3(0f,0f,0f), "time", 1.0f, "islocal", true, "easetype", "linear","delay",2f));
			iTween.MoveTo (plate2, iTween.Hash ("Position", new Vector3 (2.8f, -2.07f, 0), "time", 1.0f, "islocal", true, "easetype", "linear", "delay", 2.2f));
			StartCoroutine (fortexture ());
			done.Play ();
			comp.Play ();

		}
	}

	/// <summary>
	/// Waits out bowl2's 2.2 s move delay, unlocks it and raises botcount to 1, so the next bott
	/// drop sets hit2.
	/// </summary>
	IEnumerator forbowl2()
	{
		yield return new WaitForSeconds (2.2f);
			bowl2.GetComponent<Drag>().enabled = true;
		bowl2.GetComponent<BoxCollider2D> ().enabled = true;
			ind1.SetActive (true);
		botcount++;

	}

	/// <summary>
	/// Unlocks bwol3 and raises botcount to 2, so the next bott drop sets hit3.
	/// </summary>
	IEnumerator forbowl3()
	{
		yield return new WaitForSeconds (2.2f);
		bwol3.GetComponent<Drag>().enabled = true;
		bwol3.GetComponent<BoxCollider2D> ().enabled = true;
		ind1.SetActive (true);
		botcount++; 

	}

	/// <summary>
	/// Unlocks the first texture after plate2's 2.2 s delay; unlike the bowl coroutines it leaves
	/// botcount as it is.
	/// </summary>
	IEnumerator fortexture()
	{
		yield return new WaitForSeconds (2.2f);
		texture.GetComponent<Drag>().enabled = true;
		texture.GetComponent<BoxCollider2D> ().enabled = true;
		ind1.SetActive (true);
	}

	/// <summary>
	/// The three flags are checked independently, so more than one fade can advance in the same
	/// frame if several are set.
	/// </summary>
	void Update()
	{
		if(hit1){
		forckae1 ();
		}
		if(hit2){
		forckae2 ();
		}
		if(hit3){
		forckae3 ();
		}
	}
}
