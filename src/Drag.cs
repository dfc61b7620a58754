/*
 * Lets an object be dragged with the mouse and returned on release, with extra effects chosen by
 * its name. OnMouseDown stores the offset from the cursor's world point, OnMouseDrag adds it back
 * so the grab point stays under the cursor, and OnMouseUp puts the object back at pos or at a
 * fixed spot. Each handler raises its event last, after its own changes. Other scripts switch this
 * component off to stop the object following the cursor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(BoxCollider))]
public class Drag :  MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
    public event System.Action ActionDownEvent;//鼠标按下
    public event System.Action ActionMoveEvent;//鼠标拖拽
    public event System.Action ActionUpEvent;//鼠标释放
    public GameObject fra;
	public GameObject ind1,ind2,ind3;

	public GameObject wind1, wind2, wind3;
	/// <summary>
	/// Where OnMouseUp's default branch puts the object back; Start copies the local position into
	/// it and moveItem overwrites it.
	/// </summary>
	public Vector3 pos;
	public GameObject nex;

	public static GameObject clone;


	// Use this for initialization
	void Start () {
		pos = transform.localPosition;

	}

    void OnMouseDown()
    {
		if (name == "tools1") {

			Debug.Log("gagag");
		}
		// Children of Bakery_Products use sorting order 14 while held and 2 after release; all
		// three handlers read the parent's name, so the object must have a parent.
		if(gameObject.transform.parent.name == "Bakery_Products")
		{
			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 14;
		}
		if (name == "wood") {
			Debug.Log ("on");
			wind1.SetActive (false);
		}
		if (name == "wood2") {
			Debug.Log ("on");
			wind1.SetActive (false);
		}
		if (name == "wood3") {
			Debug.Log ("on");
			wind1.SetActive (false);
		}
		if (name == "machine") {
			Debug.Log ("on");
			wind2.SetActive (false);
			wind3.SetActive (true);
		}
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		if(name == "RealWAterPiper")
		{
			GameObject.Find("water").GetComponent<Renderer>().enabled = true;
		}
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// With the component off the object stays where it is, and for the pipe the water is
		// hidden instead.
		if (gameObject.GetComponent<Drag> ().enabled) {
			gameObject.transform.position = new Vector3 (curPosition.x, curPosition.y, -1f);
		} else {
			if(name == "RealWAterPiper")
			{
				GameObject.Find("water").GetComponent<Renderer>().enabled = false;
			}
		}
		if(gameObject.transform.parent.name == "Bakery_Products")
		{
			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 14;
		}
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
		
		Cursor.visible = true;
		if (gameObject.GetComponent<Drag> ().enabled) {
			// pinkSoap and towel keep pos's y and z but take a fixed world x; every other name
			// goes back to pos as a local position.
			if (name == "pinkSoap") {
				gameObject.transform.position = new Vector3 (-1.9f, pos.y, pos.z);
			}else if(name == "towel"){

				gameObject.transform.position = new Vector3 (1.09f, pos.y, pos.z);
			}else{

				gameObject.transform.localPosition = pos;
			}
		}
		if(gameObject.transform.parent.name == "Bakery_Products")
		{
			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 2;
		}
		if (name == "knife") {
			Debug.Log ("on");
		}
		// These checks run after the snap-back and whether or not the component is enabled, so
		// they decide the final spot; names must match exactly, spaces included, e.g. Bowl(0) ends
		// at local (3.39, -0.89, 0).
		if (name == "new_pipe") {
			gameObject.transform.localPosition = new Vector3 (.93f, 0f, 0);
  		}	
		if (name == "Bowl(0)") {
			gameObject.transform.localPosition = new Vector3 (3.39f, -0.89f, 0);
		} 
		if (name == "Cake(1)") {
			gameObject.transform.localPosition = new Vector3 (-.8f, 0f, 0);
		} if (name == "Cake (3)") {
			gameObject.transform.localPosition = new Vector3 (.93f, 0f, 0);
		} 
		if (name == "Cookie_tires(0)") {
			gameObject.transform.localPosition = new Vector3 (3.457253f, -.7671478f, 0);
		} 
		if (name == "Cookie_tires (1)") {
			gameObject.transform.localPosition = new Vector3 (3.937f, -.8629344f, 0);
		} 
		if(name == "RealWAterPiper")
		{
			GameObject.Find("water").GetComponent<Renderer>().enabled = false;
		}
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }




	/// <summary>
	/// Tweens the object named name over 1 s to where the object named name plus " (1)" sits, and
	/// keeps that position in pos.
	/// </summary>
	void moveItem(string name){
		pos = GameObject.Find(name +" (1)").transform.position;
		iTween.MoveTo(GameObject.Find(name),iTween.Hash("x", pos.x,"y", pos.y,"time", 1.0f,"easeType", iTween.EaseType.easeInOutSine));

	}
}
