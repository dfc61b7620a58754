/*
 * Keeps its GameObject alive across scene loads by calling DontDestroyOnLoad in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnDen : MonoBehaviour
{
  public GameObject Sound;
  void Start(){}
  void Update(){}
  void Awake()
  {
    DontDestroyOnLoad(this.transform.gameObject);
    }
}
