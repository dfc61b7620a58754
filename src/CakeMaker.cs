using UnityEngine;

public class CakeMaker : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Resets the static counter on cakeplatetrigger so this scene starts from zero.
        cakeplatetrigger.botcount=0;
    }
    public void next2()
    {
        Application.LoadLevel("10_Deco_Cake");
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
