/*
 * Holds a row's index into TakeLoan.tot_aray, read when amounts change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class TextLength : MonoBehaviour {
    public int index;
    public bool valuechanged_flag;
   

    void Start() {



    }

    void Update() {

    }
  
}
