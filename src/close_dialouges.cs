/*
 * Closes the guide dialogue: it hides the guider canvas, stops the dialogue loop, clears the guide
 * state and hides the pointing hands. It then follows up according to dialouges.tutorial_mode_.
 * The cultivation tutorial resumes the clock, the planning tutorial may turn on outlines, and
 * normal mode switches to button descriptions. The mode switch happens before the last check, so
 * the button-description cleanup also runs in the same call.
 */
using UnityEngine;
using UnityEngine.UI;

public class close_dialouges : MonoBehaviour
{
    public GameObject guiderCanvas;
    public static close_dialouges thisObj;
    
    void Start()
    {
        thisObj = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void clse_dialouge_box()
    {
        guiderCanvas.SetActive(false);
        dialouges.thisobject.breakloop = true;
        dialouges.thisobject.dialouge_Text.text = " ";
        dialouges.isGuidEnabled = false;
        if (!dialouges.thisobject.isCycleEnds)
        {
            dialouges.thisobject.maninscreenUI_btns[9].gameObject.SetActive(false); 
           
        }
        handDisabler();


        if (dialouges.thisobject.tutorial_mode_ =="cropsHarvested")
        {


        }
        else if (dialouges.thisobject.tutorial_mode_ == "crop_cultivation_tutorial") //resume game after tutorial delievery
        {
            // Time resumes only if the clock object is active.
            if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
            {
                Clock_.thisGameObject.stopTimeFlag = false;
            }
        }
        else if (dialouges.thisobject.tutorial_mode_ == "crop_planing_tutorial")
        {
            if (PlayerPrefs.GetString("cropPlaning") == "yes")
            {
                dialouges.isOutlineEnbl = true;
            }
        }
        else if (dialouges.thisobject.tutorial_mode_ == "nrml")
        {
            dialouges.thisobject.is_first_tym = false;
            dialouges.thisobject.tutorial_mode_ = "buttons_des";
            dialouges.thisobject.yesbtn.SetActive(false);
            dialouges.thisobject.nobtn.SetActive(false);
        }
        // This is reached either directly or through the "nrml" branch above, which has just set
        // the mode to this value.
        if (dialouges.thisobject.tutorial_mode_ == "buttons_des")
        {
            dialouges.thisobject.yesbtn.SetActive(false);
            dialouges.thisobject.nobtn.SetActive(false);
            dialouges.thisobject.maninscreenUI_btns[9].gameObject.SetActive(false);

        }
    }


    public void handDisabler()
    {
        for (int a = 0; a < dialouges.thisobject.maninscreenUI_btns.Length; a++)
        {
             // Child index 1 of each main-screen button is the object being hidden, so every
             // button needs at least two children.
             dialouges.thisobject.maninscreenUI_btns[a].transform.GetChild(1).gameObject.SetActive(false);
        }
    }


}
