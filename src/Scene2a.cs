using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene2a : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	public void next2(){
 		// Loads by name, so this name must be in the build's scene list.
 		SceneManager.LoadScene ("5_Bakery_Scene");
	}
	// Update is called once per frame
	void Update () {
	}
}
