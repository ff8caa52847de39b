/*
 * Picks the title sprite from PostJSON's current language id whenever the object is enabled, or
 * when HomePage calls ImageChange after a language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageAccordingToLanguage : MonoBehaviour {

    public Sprite hindiTextImg;
    public Sprite engTextImg;

    public static ImageAccordingToLanguage thisObj;

    void Awake()
    {
        thisObj = this;
    }

    void OnEnable()
    {
        ImageChange();
    }
	
	public void ImageChange () 
    {
        // Id "1" shows engTextImg and "2" shows hindiTextImg; any other id leaves the current
        // sprite in place.
        if (PostJSON.thisObject.gbl_lang_id == "1")
        {
            GetComponent<Image>().sprite = engTextImg;
        }
        else if (PostJSON.thisObject.gbl_lang_id == "2")
        {
            GetComponent<Image>().sprite = hindiTextImg;
        }
	}
}
