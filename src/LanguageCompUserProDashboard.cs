/*
 * Localizes the complete user profile view: its title, the personal, household and bank field
 * captions, and three buttons for the profile, family and asset details. On each enable it copies
 * PostJSON.thisObject's font to every Text. It fills each Text from the frm_completeuserpro form,
 * taking field captions from the labels group and button captions from the buttons group.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class LanguageCompUserProDashboard : MonoBehaviour {
    public Text lbl_completeprofile;
    /// <summary>
    /// Player and household captions.
    /// </summary>
    public Text lbl_playername, lbl_familyhead, lbl_membersnum, lbl_monthlyexp, lbl_socialcategory, lbl_ruralurban;
    /// <summary>
    /// Identity and bank captions.
    /// </summary>
    public Text lbl_aadharnum, lbl_bankaccnum, lbl_bankname, lbl_bankbranch;
    /// <summary>
    /// Button captions, read from the buttons group rather than labels.
    /// </summary>
    public Text btn_userprofile, btn_familydtls, btn_assetdtls;
    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// Runs over all fourteen fields without null checks. A missing Inspector reference throws and
    /// leaves every later caption in its old language.
    /// </summary>
    public void changeTextAndLanguage()
    {
        lbl_completeprofile.font = PostJSON.thisObject.font;
        lbl_completeprofile.text = PostJSON.thisObject.getText("frm_completeuserpro","labels", "lbl_completeprofile");
        lbl_playername.font = PostJSON.thisObject.font;
        lbl_playername.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_playername");
        lbl_familyhead.font = PostJSON.thisObject.font;
        lbl_familyhead.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_familyhead");
        lbl_membersnum.font = PostJSON.thisObject.font;
        lbl_membersnum.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_membersnum");
        lbl_monthlyexp.font = PostJSON.thisObject.font;
        lbl_monthlyexp.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_monthlyexp");
        lbl_socialcategory.font = PostJSON.thisObject.font;
        lbl_socialcategory.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_socialcategory");
        lbl_ruralurban.font = PostJSON.thisObject.font;
        lbl_ruralurban.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_ruralurban");
        lbl_aadharnum.font = PostJSON.thisObject.font;
        lbl_aadharnum.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_aadharnum");
        lbl_bankaccnum.font = PostJSON.thisObject.font;
        lbl_bankaccnum.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_bankaccnum");
        lbl_bankname.font = PostJSON.thisObject.font;
        lbl_bankname.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_bankname");
        lbl_bankbranch.font = PostJSON.thisObject.font;
        lbl_bankbranch.text = PostJSON.thisObject.getText("frm_completeuserpro", "labels", "lbl_bankbranch");
        btn_userprofile.font = PostJSON.thisObject.font;
        btn_userprofile.text = PostJSON.thisObject.getText("frm_completeuserpro", "buttons", "btn_userprofile");
        btn_familydtls.font = PostJSON.thisObject.font;
        btn_familydtls.text = PostJSON.thisObject.getText("frm_completeuserpro", "buttons", "btn_familydtls");
        btn_assetdtls.font = PostJSON.thisObject.font;
        btn_assetdtls.text = PostJSON.thisObject.getText("frm_completeuserpro", "buttons", "btn_assetdtls");
    }

}
