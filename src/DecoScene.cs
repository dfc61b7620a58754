/*
 * Runs a decoration screen with three button panels and three categories of items, each category
 * holding four objects. The open methods show one panel, hide the others and count the click in
 * GameManager.Instance.selcount. Once four clicks are counted, Update springs the next button into
 * view. The selection methods take a 1-based choice, store it zero-based in GameManager and show
 * only that object in its category.
 */
using UnityEngine.SceneManagement;


using UnityEngine;

public class DecoScene : MonoBehaviour
{
    public GameObject[] btn_panels;
    /// <summary>
    /// Each of these arrays needs at least four entries, because the selection loops index 0 to 3.
    /// </summary>
    public GameObject[] forincre;
    public GameObject[] forglass;
    public GameObject[] forplate;
    public GameObject[] forforks;
     public AudioSource done;
     public ParticleSystem comp;
    public GameObject next;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    #region 
    public void openincre()
    {
        btn_panels[0].SetActive(true);
        btn_panels[1].SetActive(false);
        btn_panels[2].SetActive(false);
         GameManager.Instance.selcount++;
    }
    public void openglas()
    {
        btn_panels[0].SetActive(false);
        btn_panels[1].SetActive(true);
        btn_panels[2].SetActive(false);
         GameManager.Instance.selcount++;
    }
    /// <summary>
    /// Shows the same panel, index 1, as openglas.
    /// </summary>
    public void openfork()
    {
        btn_panels[0].SetActive(false);
        btn_panels[1].SetActive(true);
        btn_panels[2].SetActive(false);
         GameManager.Instance.selcount++;
    }
    public void openplates()
    {
        btn_panels[0].SetActive(false);
        btn_panels[1].SetActive(false);
        btn_panels[2].SetActive(true);
        // Every call counts, including reopening a panel already shown, so four clicks on one
        // button also reach the threshold.
        GameManager.Instance.selcount++;
    }
    /// <summary>
    /// num is 1-based: num 2 stores nu = 1 and shows forincre[1]. Any value outside 1 to 4 indexes
    /// out of range.
    /// </summary>
    public void incree(int num){
         done.Play();
         comp.Play();
            GameManager.Instance.nu=num-1;
        for (int a = 0; a <= 3; a++)
        {
            forincre[a].SetActive(false);
        }
        forincre[GameManager.Instance.nu].SetActive(true);
    }  
    public void platesss(int num3){
        done.Play();
        comp.Play();
        GameManager.Instance.nu3=num3-1;
        for (int a = 0; a <= 3; a++)
        {
            forplate[a].SetActive(false);
        }
        forplate[GameManager.Instance.nu3].SetActive(true);
    }  
    public void forksss(int num2){
        done.Play();
         comp.Play();
         GameManager.Instance.nu2=num2-1;
        for (int a = 0; a <= 3; a++)
        {
            forforks[a].SetActive(false);
        }
        forforks[GameManager.Instance.nu2].SetActive(true);
    }  
    #endregion
    public void next2()
    {
        SceneManager.LoadScene("11_final_Scene");
    }
    // Update is called once per frame
    void Update()
    {
        // Once the count reaches 4, MoveTo is issued again on every frame.
        if( GameManager.Instance.selcount>=4){
               iTween.MoveTo(next,iTween.Hash("Position",new Vector3(3.95f,-2.61f,0),"time",1f,"islocal",true,"easetype","Spring"));
               Debug.Log("nex");
           }
    }
}
