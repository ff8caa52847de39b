/*
 * Applies the current language to the personal info menu's buttons whenever it is enabled, by
 * setting PostJSON's form_name to frm_personalinfo and then calling language_display.
 */
using UnityEngine;

public class LanguagePersonalInfo : MonoBehaviour {

    public static LanguagePersonalInfo thisObject;

    //Labels For Multilingual
    [Header("Labels For Multilingual")]
    public GameObject btn_fmlyinfo;
    public GameObject btn_fmlymem;
    public GameObject btn_assetdtls;
    public GameObject btn_back;

    void Awake()
    {
        thisObject = this;
    }

    void OnEnable()
    {
        personalInfoPageLanguage();
    }

    public void personalInfoPageLanguage()
    {
        PostJSON.thisObject.form_name = "frm_personalinfo";
        PostJSON.thisObject.language_display();
    }

}
