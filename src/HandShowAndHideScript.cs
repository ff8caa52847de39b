using UnityEngine;

public class HandShowAndHideScript : MonoBehaviour
{
    public GameObject HandObj;
    public string tutorialName;
    public int cntrValue;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the hand shows only while the guide is on at this tutorial and
        // step.
        if (dialouges.thisobject.tutorial_mode_ == tutorialName && dialouges.cntr==cntrValue && dialouges.isGuidEnabled )
        {
            HandObj.SetActive(true);
        }
        else
        {
            HandObj.SetActive(false);
        }
    }
}
