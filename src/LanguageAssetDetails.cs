/*
 * Groups the asset details screen's label and button objects under cash, land and other-asset
 * headers. Each time the screen is enabled, it applies the current language to them by setting
 * PostJSON's shared form_name to frm_assetdtlslist and then calling language_display. Awake stores
 * the instance in thisObject so other scripts can call assetDetailsListLanguage on it.
 */
using UnityEngine;

public class LanguageAssetDetails : MonoBehaviour
{
    public static LanguageAssetDetails thisObject;

    //Labels For Multilingual
    [Header("Labels For Multilingual")]
    public GameObject lbl_assetdtlslist;
    public GameObject btn_back;

    /// <summary>
    /// The leading spaces in these header strings only indent the group titles in the Inspector.
    /// </summary>
    [Header("         *Cash")]
    public GameObject lbl_cash;
    public GameObject btn_addcash;
    public GameObject btn_reducecash;

    [Header("         *Land")]
    public GameObject lbl_landdtls;
    public GameObject lbl_plot;
    public GameObject lbl_area;
    public GameObject lbl_land_value;
    public GameObject lbl_land_ownership;
    public GameObject lbl_irrtype;
    public GameObject lbl_land_actions;
    public GameObject btn_addland;

    [Header("         *Others")]
    public GameObject lbl_otherdtls;
    public GameObject lbl_asset;
    public GameObject lbl_name;
    public GameObject lbl_units;
    public GameObject lbl_others_value;
    public GameObject lbl_others_ownership;
    public GameObject lbl_others_actions;
    public GameObject btn_addasset;

    void Awake()
    {
        thisObject = this;
    }

    void OnEnable()
    {
        assetDetailsListLanguage();
    }

    public void assetDetailsListLanguage()
    {
        PostJSON.thisObject.form_name = "frm_assetdtlslist";
        PostJSON.thisObject.language_display();
    }
}
