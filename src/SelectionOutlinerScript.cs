/*
 * Turns a cakeslice Outline on this object on or off every frame. While dialouges.isOutlineEnbl is
 * true and crop planning has not ended, only the object whose noValue equals
 * SelectioMarkScript.shadeNoClicked is outlined. Once planning ends the outline is switched off,
 * and when the flag is false the outline stays on.
 */
using UnityEngine;

public class SelectionOutlinerScript : MonoBehaviour
{

    /// <summary>
    /// Shade number this outline answers to, compared with the number of the last clicked shade.
    /// </summary>
    public int noValue;
    private bool isOnce;

    public static SelectionOutlinerScript thisObj;
    public static bool isOutlineEnbl;

    private void Awake()
    {
        thisObj = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        isOnce = true;
        isOutlineEnbl = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (dialouges.isOutlineEnbl)
        {
            if (!CropPlanning.thisObject.isPlanningEnded)
            {
                if (SelectioMarkScript.shadeNoClicked == noValue)
                {
                    outlineEnable();
                }
                else
                {
                    outlineDisable();
                }
            }
            if (CropPlanning.thisObject.isPlanningEnded && isOnce)
            {
                outlineDisable();
            }
        }
        else
            outlineEnable();
    }

    /// <summary>
    /// The current state is checked first, so enabled is written only when it changes.
    /// </summary>
    public void outlineEnable()
    {
        if (!GetComponent<cakeslice.Outline>().isActiveAndEnabled)
            GetComponent<cakeslice.Outline>().enabled = true;
    }

    public void outlineDisable()
    {
        if (GetComponent<cakeslice.Outline>().isActiveAndEnabled)
            GetComponent<cakeslice.Outline>().enabled = false;
    }
}
