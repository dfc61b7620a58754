/*
 * Handles a dragged item tagged c1 or c2 entering this cake's trigger: it locks the item, tweens
 * it onto the cake, parents it there, and slides the staging objects along. The c1 path swaps
 * plate1 out for plate2. The c2 path also pulls in biscuitbox and colorbot, makes the box's two
 * children draggable, moves them under car, shows tray and hides this object. ind1 is hidden while
 * either sequence runs and shown again at its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CakeOntrig : MonoBehaviour
{
    public GameObject plate2, plate1, tray, biscuitbox, colorbot;
    public AudioSource done;
    public ParticleSystem comp;
    public GameObject ind1, car;
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Unity runs this as a coroutine, so the waits delay later steps without blocking the frame;
    /// each trigger entry starts its own run.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        yield return new WaitForSeconds(0);
        Debug.Log("outside");
        if (col.gameObject.tag == "c1" && gameObject.tag == "cake")
        {
            Debug.Log("worekonf");
            ind1.SetActive(false);
            // Turning off the collider and Drag first stops the item from being dragged away or
            // triggering again while it tweens.
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<Drag>().enabled = false;
            iTween.MoveTo(col.gameObject, iTween.Hash("Position", new Vector3(-0.0211f, 0.3376f, 0), "time", 1f, "islocal", true, "easetype", "linear", "delay", 1f));
            yield return new WaitForSeconds(0.4f);
            // The tween above starts only after its 1 s delay, so by then the item is a child of
            // the cake and its local target is measured in the cake's space.
            col.gameObject.transform.parent = gameObject.transform;
            iTween.MoveTo(plate1, iTween.Hash("Position", new Vector3(9f, -2.3576f, 0), "time", 2f, "islocal", true, "easetype", "linear"));
            yield return new WaitForSeconds(1.3f);
            iTween.MoveTo(plate2, iTween.Hash("Position", new Vector3(3.36f, -2.3576f, 0), "time", 2f, "islocal", true, "easetype", "linear"));
            ind1.SetActive(true);
        }

        if (col.gameObject.tag == "c2" && gameObject.tag == "cake")
        {
            Debug.Log("worekonf");
            ind1.SetActive(false);
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<Drag>().enabled = false;
            iTween.MoveTo(col.gameObject, iTween.Hash("Position", new Vector3(0.18f, 0.6647f, 0), "time", 1f, "islocal", true, "easetype", "linear", "delay", 1f));
            yield return new WaitForSeconds(0.4f);
            col.gameObject.transform.parent = gameObject.transform;
            iTween.MoveTo(plate2, iTween.Hash("Position", new Vector3(9f, -2.3576f, 0), "time", 2f, "islocal", true, "easetype", "linear"));
            yield return new WaitForSeconds(1f);
            iTween.MoveTo(biscuitbox, iTween.Hash("Position", new Vector3(3.75725f, -2.3329f, 0), "time", 2f, "islocal", true, "easetype", "linear"));
            iTween.MoveTo(colorbot, iTween.Hash("Position", new Vector3(0f, 0f, 0), "time", 2f, "islocal", true, "easetype", "linear"));
            yield return new WaitForSeconds(1f);
            biscuitbox.transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
            biscuitbox.transform.GetChild(0).GetComponent<Drag>().enabled = true;
            biscuitbox.transform.GetChild(1).GetComponent<BoxCollider>().enabled = true;
            biscuitbox.transform.GetChild(1).GetComponent<Drag>().enabled = true;
            yield return new WaitForSeconds(2);
            // Once the first child is reparented, the other child becomes index 0, so repeating
            // GetChild(0) moves both to car.
            biscuitbox.transform.GetChild(0).transform.parent = car.transform;
            biscuitbox.transform.GetChild(0).transform.parent = car.transform;
            tray.SetActive(true);
            // Deactivating this object halts the coroutine at its next yield, but the remaining
            // lines still run in this frame.
            gameObject.SetActive(false);
            ind1.SetActive(true);
            done.Play();
            comp.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
