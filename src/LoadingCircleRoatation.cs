/*
 * Spins a loading circle each frame and keeps its caption in the current localized font and
 * loading message.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingCircleRoatation : MonoBehaviour
{
    public GameObject circle;
    public Text loadingTxt;

    // Update is called once per frame
    void Update()
    {
        // Turns 4 degrees clockwise about the z axis per frame, so the spin speed follows the
        // frame rate.
        circle.transform.Rotate(0,0,-4);
        if(gameObject.activeSelf){
            languageTxt();
        }
    }
     public void languageTxt(){
        loadingTxt.font=PostJSON.thisObject.get_font();
        loadingTxt.text=PostJSON.thisObject.popup_msgs["loading"]["loading"];
    }
}
