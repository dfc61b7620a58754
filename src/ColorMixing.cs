/*
 * Runs a four-stage flour machine in which each stage fades one flour sprite in and then swaps the
 * bowls. play() sets GameManager.Instance.flour, and while that flag is true Update calls
 * flour_inc once per frame. flour_inc uses GameManager.Instance.machcount to choose which sprite
 * and alpha field to advance. When the alpha reaches 1, it stops the machine and starts a
 * coroutine that moves machcount on to the next stage after four seconds. After the fourth stage
 * the next button springs in, and next2 loads the cake-cutting scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ColorMixing : MonoBehaviour
{
    public GameObject milk_bottle,machine,flour1,flour2,flour4,machine2,material,flour3,bowl,bowl2,bowl3,bowl4;
    public AudioSource mach_s,end;
    /// <summary>
    /// Per-stage alpha values for flour1, flour2, flour3 and flour4. They are never reset here, so
    /// each stage continues from wherever its value was left.
    /// </summary>
    public float temp,temp2,temp3,temp4;
    public GameObject ind1, ind4, ind5, ind6, ind7, ind8;
    public GameObject next;
    // Start is called before the first frame update
    void Start(){
        // Resetting the stage counter here makes the first fill always target flour1 and bowl.
        GameManager.Instance.machcount=0;
        ind1.SetActive(true);
    }
    /// <summary>
    /// Starts filling. Update reacts to the flag on the next frame, and machine2's Animator is
    /// paused while the machine runs.
    /// </summary>
    public void play(){
         machine.GetComponent<tk2dSpriteAnimator>().enabled=true;
         GameManager.Instance.flour=true;
         machine2.GetComponent<Animator>().enabled=false;
         mach_s.Play();
    }
        /// <summary>
        /// Pauses filling without touching the temp fields, so a later play() resumes the fade from
        /// the same alpha.
        /// </summary>
        public void stop(){
         machine.GetComponent<tk2dSpriteAnimator>().enabled=false;
         GameManager.Instance.flour=false;
         Debug.Log("stop");
         machine2.GetComponent<Animator>().enabled=true;
        mach_s.Stop();
    }
    /// <summary>
    /// Each frame adds 0.01 to the current stage's alpha, so a fill starting from 0 takes about 100
    /// frames of running. Exactly one branch matches, chosen by machcount.
    /// </summary>
    public void flour_inc(){
       
        if(GameManager.Instance.machcount==0){
        if(temp!=1){
            flour1.GetComponent<tk2dSprite>().color=new Color(1,1,1,temp);
            temp+=0.01f;
        }
        Debug.Log("temp"+temp);
        // Completion clears flour so Update stops calling this method. It also disables machine2's
        // button, and nothing in this file enables it again.
        if(temp>=1){
            Debug.Log("tempflour1");
            machine2.GetComponent<tk2dButton>().enabled=false;
            GameManager.Instance.flour=false;
                    machine2.GetComponent<Animator>().enabled=false;
         machine.GetComponent<tk2dSpriteAnimator>().enabled=false;
             // The delays stagger the moves: machine2 moves at 1 s, the full bowl slides away from
             // 2 s to 3 s, and bowl2 arrives from 3 s to 4 s. The coroutine's 4 s wait lets all of
             // them finish before the old bowl is hidden.
             iTween.MoveTo(machine2,iTween.Hash("Position",new Vector3(6.028795f,-0.499243f,0),"time",1f,"islocal",true,"easetype","linear","delay",1f));
         mach_s.Stop();
         // Enables the collider and Drag on the first child of material so the player can drag it
         // during the transition.
         material.transform.GetChild(0).GetComponent<BoxCollider>().enabled=true;
         material.transform.GetChild(0).GetComponent<Drag>().enabled=true;
         // The outgoing bowl's collider is turned off here, and the coroutine turns on the
         // incoming bowl's collider only after the swap.
         bowl.GetComponent<BoxCollider>().enabled=false;
         iTween.MoveTo(bowl,iTween.Hash("Position",new Vector3(6.028795f,-0.499243f,0),"time",1f,"islocal",true,"easetype","linear","delay",2f));
         iTween.MoveTo(bowl2,iTween.Hash("Position",new Vector3(0.5283169f,-2.156881f,0),"time",1f,"islocal",true,"easetype","linear","delay",3f));
         bowl2.SetActive(true);
         GameManager.Instance.bottlcount++;
          StartCoroutine(flour1bowl());
        }
        }
         // These blocks are separate ifs, not else-ifs. That is harmless because machcount only
         // changes later, inside the coroutines.
         if(GameManager.Instance.machcount==1){
        if(temp2!=1){
            flour2.GetComponent<tk2dSprite>().color=new Color(1,1,1,temp2);
            temp2+=0.01f;
        }
          if(temp2>=1){
            Debug.Log("tempflour2");
            machine2.GetComponent<tk2dButton>().enabled=false;
            GameManager.Instance.flour=false;
                    machine2.GetComponent<Animator>().enabled=false;
         machine.GetComponent<tk2dSpriteAnimator>().enabled=false;
             iTween.MoveTo(machine2,iTween.Hash("Position",new Vector3(6.028795f,-0.499243f,0),"time",1f,"islocal",true,"easetype","linear","delay",1f));
         mach_s.Stop();
         material.transform.GetChild(0).GetComponent<BoxCollider>().enabled=true;
         material.transform.GetChild(0).GetComponent<Drag>().enabled=true;
         bowl2.GetComponent<BoxCollider>().enabled=false;
         iTween.MoveTo(bowl2,iTween.Hash("Position",new Vector3(6.028795f,-0.499243f,0),"time",1f,"islocal",true,"easetype","linear","delay",2f));
         iTween.MoveTo(bowl3,iTween.Hash("Position",new Vector3(0.5283169f,-2.156881f,0),"time",1f,"islocal",true,"easetype","linear","delay",3f));
         bowl3.SetActive(true);
         GameManager.Instance.bottlcount++;
          StartCoroutine(flour2bowl());

        }
        }
         if(GameManager.Instance.machcount==2){
        if(temp3!=1){
            flour3.GetComponent<tk2dSprite>().color=new Color(1,1,1,temp3);
            temp3+=0.01f;
        }
          if(temp3>=1){
            Debug.Log("tempflour2");
            machine2.GetComponent<tk2dButton>().enabled=false;
            GameManager.Instance.flour=false;
                    machine2.GetComponent<Animator>().enabled=false;
         machine.GetComponent<tk2dSpriteAnimator>().enabled=false;
             iTween.MoveTo(machine2,iTween.Hash("Position",new Vector3(6.028795f,-0.499243f,0),"time",1f,"islocal",true,"easetype","linear","delay",1f));
         mach_s.Stop();
         material.transform.GetChild(0).GetComponent<BoxCollider>().enabled=true;
         material.transform.GetChild(0).GetComponent<Drag>().enabled=true;
         bowl3.GetComponent<BoxCollider>().enabled=false;
         iTween.MoveTo(bowl3,iTween.Hash("Position",new Vector3(6.028795f,-0.499243f,0),"time",1f,"islocal",true,"easetype","linear","delay",2f));
         iTween.MoveTo(bowl4,iTween.Hash("Position",new Vector3(0.5283169f,-2.156881f,0),"time",1f,"islocal",true,"easetype","linear","delay",3f));
         bowl4.SetActive(true);
         GameManager.Instance.bottlcount++;
         StartCoroutine(flour3bowl());

        }
        }
         // The last stage has no next bowl and no coroutine, so machcount stays at 3. Instead of
         // swapping bowls, it brings the next button into view.
         if(GameManager.Instance.machcount==3){
        if(temp4!=1){
            flour4.GetComponent<tk2dSprite>().color=new Color(1,1,1,temp4);
            temp4+=0.01f;
        }
          if(temp4>=1){
            Debug.Log("tempflour2");
            machine2.GetComponent<tk2dButton>().enabled=false;
            GameManager.Instance.flour=false;
            machine2.GetComponent<Animator>().enabled=false;
            machine.GetComponent<tk2dSpriteAnimator>().enabled=false;
            iTween.MoveTo(machine2,iTween.Hash("Position",new Vector3(6.028795f,-0.499243f,0),"time",1f,"islocal",true,"easetype","linear","delay",1f));
            mach_s.Stop();
             iTween.MoveTo(next,iTween.Hash("Position",new Vector3(4.0039f,-2.3576f,0),"time",1f,"islocal",true,"easetype","Spring","delay",1f));
          }
        }
    }
    /// <summary>
    /// Runs once per completed stage. machcount changes only after the 4 s wait, which keeps the
    /// same stage branch selected until the bowl swap is done.
    /// </summary>
    IEnumerator flour1bowl(){
        yield return new WaitForSeconds(4f);
        bowl.SetActive(false);
         GameManager.Instance.machcount=1;
      ind1.SetActive(true);
         bowl2.GetComponent<BoxCollider>().enabled=true;
         yield return new WaitForSeconds(2);
    }
      IEnumerator flour2bowl(){
        yield return new WaitForSeconds(4f);
        bowl2.SetActive(false);
         GameManager.Instance.machcount=2;
        ind1.SetActive(true);
         bowl3.GetComponent<BoxCollider>().enabled=true;
         yield return new WaitForSeconds(2);
    }
    IEnumerator flour3bowl(){
        yield return new WaitForSeconds(4f);
        bowl3.SetActive(false);
         GameManager.Instance.machcount=3;
      ind1.SetActive(true);
         bowl4.GetComponent<BoxCollider>().enabled=true;
         yield return new WaitForSeconds(2);
    }
    /// <summary>
    /// sc_count is set at once, while the scene change waits 2 s so the end sound can play.
    /// </summary>
    public void next2()
    {
       end.Play();
         StartCoroutine(next2scene());
         GameManager.Instance.sc_count=7;
    }
    IEnumerator next2scene()
 {
     yield return new WaitForSeconds(2);
     Application.LoadLevel("9_Cake_Cutting");
 }
    // Update is called once per frame
    void Update()
    {
        
        
         if(GameManager.Instance.flour==true){
             Debug.Log("start");
             flour_inc();
         }
    }
}
