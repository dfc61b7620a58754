using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogShow : MonoBehaviour
{

	public GameObject StartDialog, DialogText;
    // Use this for initialization
    IEnumerator Start()
    {
        StartDialog.SetActive(true);
        DialogText.SetActive(true);
        // Start runs as a coroutine, so the dialog stays up five seconds, then hides.
        yield return new WaitForSeconds(5);
        StartDialog.SetActive(false);
        DialogText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
