/*
 * Holds the family member list screen's column labels and back button. On every enable it applies
 * the current language by setting PostJSON's shared form_name to frm_fmlymemdtlslist and then
 * calling language_display, in that order.
 */
using UnityEngine;

public class LanguageFamilyMemList : MonoBehaviour {

    public static LanguageFamilyMemList thisObject;

    //Labels For Multilingual
    [Header("Labels For Multilingual")]
    public GameObject lbl_fmlymemdtlslist;
    public GameObject lbl_sno;
    public GameObject lbl_name;
    public GameObject lbl_age;
    public GameObject lbl_gender;
    public GameObject lbl_edu;
    public GameObject lbl_relation;
    public GameObject lbl_edit;
    public GameObject btn_back;

    void Awake()
    {
        thisObject = this;
    }

    void OnEnable()
    {
        familyMemDetailsListLanguage();
    }

    public void familyMemDetailsListLanguage()
    {
        PostJSON.thisObject.form_name = "frm_fmlymemdtlslist";
        PostJSON.thisObject.language_display();
    }
}
