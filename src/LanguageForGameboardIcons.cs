/*
 * Publishes itself as a static instance in Awake and, in Start, asks PostJSON to display the
 * frm_gameicons labels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class LanguageForGameboardIcons : MonoBehaviour {
    public static LanguageForGameboardIcons thisObject;
    [Header("Labels For Multilingual")]
    public GameObject lbl_cropplan, lbl_cultivation, lbl_loan, lbl_loanrepayment, lbl_claim, lbl_guide, lbl_gamediary, lbl_dashboard, lbl_market, lbl_nextseason, lbl_exitgame;

    private void Awake()
    {
        thisObject = this;
    }

    // Use this for initialization
    void Start () {
        iconsGameboardLanguage();        
    }

    /// <summary>
    /// Sets PostJSON's form_name before calling language_display. It runs once from Start rather
    /// than on every enable, but being public it can be called again.
    /// </summary>
    public void iconsGameboardLanguage()
    {
        PostJSON.thisObject.form_name = "frm_gameicons";
        PostJSON.thisObject.language_display();
    }
}
