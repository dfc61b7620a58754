/*
 * Handles items dropped onto the car and the colouring step that follows. Items tagged cok1 and
 * cok2 are locked into two slots, each adding to the shared GameManager.Instance.biscount; at 2,
 * indicators appear, cookbox leaves and four material buttons are enabled. A bo1 bowl is tipped, a
 * colorcount-chosen layer empties with its particle, and flour2 is set. After that, Update calls
 * flour_inc every frame to fade in the matching car_color child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarTrig : MonoBehaviour
{
    public GameObject ind1, ind2, ind3, ind4, ind5;
    public GameObject cookbox, car_cake, material, part, blu_layer, bro_layer, sky_layer, pur_layer, car_color, bowl, bowl2, toping_btn;
    /// <summary>
    /// Alpha written to the car_color child; it rises by 0.009 per call, so starting from 0 it
    /// reaches 1 after about 112 frames.
    /// </summary>
    public float temp;

    // Use this for initialization
    void Start()
    {

    }
    IEnumerator OnTriggerEnter(Collider col)
    {
        Debug.Log("outside");
        yield return new WaitForSeconds(0);
        if (col.gameObject.tag == "cok1" && gameObject.tag == "car")
        {
            Debug.Log("inside");
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<Drag>().enabled = false;
            iTween.MoveTo(col.gameObject, iTween.Hash("Position", new Vector3(-0.73f, -0.48f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
            GameManager.Instance.biscount += 1;
            Debug.Log("cook" + GameManager.Instance.biscount);
        }
        if (col.gameObject.tag == "cok2" && gameObject.tag == "car")
        {
            Debug.Log("inside");
            ind1.SetActive(false);
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<Drag>().enabled = false;
            iTween.MoveTo(col.gameObject, iTween.Hash("Position", new Vector3(0.77f, -0.48f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
            GameManager.Instance.biscount += 1;
            Debug.Log("cook" + GameManager.Instance.biscount);
        }
        // Runs on any entry, not just cookie drops, whenever the shared count equals 2.
        if (GameManager.Instance.biscount == 2)
        {
            Debug.Log("biscoutn" + GameManager.Instance.biscount);
            ind2.SetActive(true);
            ind3.SetActive(true);
            ind4.SetActive(true);
            ind5.SetActive(true);
            iTween.MoveTo(cookbox, iTween.Hash("Position", new Vector3(8f, 0.03f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
            // Enables material children 0 to 3; the four increments push biscount from 2 to 6, so
            // later entries no longer match the check above.
            for (int a = 0; a <= 3; a++)
            {
                material.transform.GetChild(a).GetComponent<tk2dButton>().enabled = true;
                GameManager.Instance.biscount++;
            }
        }
        if (col.gameObject.tag == "bo1" && gameObject.tag == "car")
        {
            Debug.Log("bowl");
            ind1.SetActive(false);
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<Drag>().enabled = false;
            iTween.MoveTo(col.gameObject, iTween.Hash("Position", new Vector3(1.0808f, 1.5246f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
            iTween.RotateTo(col.gameObject, iTween.Hash("Rotation", new Vector3(0, 0, 65), "time", 1f, "islocal", true, "easetype", "linear", "delay", 1f));
            // Together the waits last 2 s, which is when the 1 s tilt that starts after a 1 s
            // delay finishes.
            yield return new WaitForSeconds(1);
            yield return new WaitForSeconds(1);
            // colorcount 0 to 3 picks the layer to shrink and the bowl particle child 5 to 8; for
            // example, 2 shrinks bro_layer and plays child 7. Other values do neither but still
            // set flour2.
            if (GameManager.Instance.colorcount == 0)
            {
                iTween.ScaleTo(blu_layer, iTween.Hash("Scale", new Vector3(0, 0, 0), "time", 4f, "islocal", true, "easetype", "linear", "delay", 1f));
                bowl.transform.GetChild(5).GetComponent<ParticleSystem>().Play();
            }
            if (GameManager.Instance.colorcount == 1)
            {
                iTween.ScaleTo(pur_layer, iTween.Hash("Scale", new Vector3(0, 0, 0), "time", 4f, "islocal", true, "easetype", "linear", "delay", 1f));
                bowl.transform.GetChild(6).GetComponent<ParticleSystem>().Play();
            }
            if (GameManager.Instance.colorcount == 2)
            {
                iTween.ScaleTo(bro_layer, iTween.Hash("Scale", new Vector3(0, 0, 0), "time", 4f, "islocal", true, "easetype", "linear", "delay", 1f));
                bowl.transform.GetChild(7).GetComponent<ParticleSystem>().Play();
            }
            if (GameManager.Instance.colorcount == 3)
            {
                iTween.ScaleTo(sky_layer, iTween.Hash("Scale", new Vector3(0, 0, 0), "time", 4f, "islocal", true, "easetype", "linear", "delay", 1f));
                bowl.transform.GetChild(8).GetComponent<ParticleSystem>().Play();
            }

            GameManager.Instance.flour2 = true;
        }
    }
    public void flour_inc()
    {
        // While machcount is nonzero, each call does nothing and flour2 stays set, so the fade
        // waits.
        if (GameManager.Instance.machcount == 0)
        {
            if (temp != 1)
            {
                // The colour is written before temp grows, so the sprite shows the previous alpha.
                car_color.transform.GetChild(GameManager.Instance.colorcount).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, temp);
                temp += 0.009f;
            }
            Debug.Log("temp" + temp);
            // Clearing flour2 ends the Update calls. All four pour particles are stopped because
            // colorcount may have started any of them.
            if (temp >= 1)
            {
                GameManager.Instance.flour2 = false;
                bowl.transform.GetChild(5).GetComponent<ParticleSystem>().Stop();
                bowl.transform.GetChild(6).GetComponent<ParticleSystem>().Stop();
                bowl.transform.GetChild(7).GetComponent<ParticleSystem>().Stop();
                bowl.transform.GetChild(8).GetComponent<ParticleSystem>().Stop();
                iTween.MoveTo(bowl2, iTween.Hash("Position", new Vector3(8, 0.03f, 0), "time", 2f, "islocal", true, "easetype", "linear", "delay", 1f));
                iTween.MoveTo(toping_btn, iTween.Hash("Position", new Vector3(-0.32f, 0, 0), "time", 3f, "islocal", true, "easetype", "linear", "delay", 1f));
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.flour2)
        {
            flour_inc();
        }
    }
}
