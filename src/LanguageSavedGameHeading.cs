/*
 * Puts the saved-game screen's headings and play button into the current language. Every linked
 * label gets the font from PostJSON.thisObject.get_font() and its text from the "frm_savedgame"
 * form, using the "labels" group, or the "buttons" group for the play button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSavedGameHeading : MonoBehaviour
{

    public GameObject lbl_strtyear;             
    public GameObject lbl_crtyear;              
    public GameObject lbl_crtseason;            
    public GameObject lbl_cashinhand;           
    public GameObject lbl_season;                
    public GameObject lbl_gamenamedes;
    public GameObject btn_play;



    /// <summary>
    /// Runs on each activation, so reopening the screen after a language change shows the new
    /// strings with no other call needed.
    /// </summary>
    void OnEnable()
    {
        languageChange();
    }


    public void languageChange()
    {
        lbl_strtyear.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        lbl_strtyear.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_savedgame", "labels", "lbl_strtyear");
        lbl_crtyear.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        lbl_crtyear.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_savedgame", "labels", "lbl_crtyear");
        lbl_crtseason.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        lbl_crtseason.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_savedgame", "labels", "lbl_crtseason");
        lbl_cashinhand.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        lbl_cashinhand.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_savedgame", "labels", "lbl_cashinhand");
        lbl_season.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        lbl_season.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_savedgame", "labels", "lbl_season");
        lbl_gamenamedes.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        // The lookup key is "lbl_gamename/des", which differs from the field name; renaming the
        // field must not change the key.
        lbl_gamenamedes.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_savedgame", "labels", "lbl_gamename/des");
        btn_play.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        btn_play.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_savedgame", "buttons", "btn_play");
    }
}
