/*
 * Holds the add-cash form's label objects. Each time the form is enabled, it applies the current
 * language by pointing PostJSON's shared form_name at frm_addcash and then calling
 * language_display.
 */
using UnityEngine;

public class LanguageAddReduceCash : MonoBehaviour {

    public static LanguageAddReduceCash thisObject;

    //Labels For Multilingual
    [Header("Labels For Multilingual")]
    public GameObject lbl_addcash;
    public GameObject lbl_amount;
    public GameObject btn_ok;
    public GameObject btn_cancel;
    public GameObject lbl_amountplaceholder;

    void Awake()
    {
        thisObject = this;
    }

    void OnEnable()
    {
        newFamilyInfoLanguage();
    }

    public void newFamilyInfoLanguage()
    {
        PostJSON.thisObject.form_name = "frm_addcash";
        PostJSON.thisObject.language_display();
    }

}
