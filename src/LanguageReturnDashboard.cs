/*
 * Captions the returns dashboard's seven summary labels each time the component is enabled. Each
 * takes PostJSON.thisObject's font and the getText result for form "frm_returns", section "labels"
 * and the field's name.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageReturnDashboard : MonoBehaviour
{
    /// <summary>
    /// Inspector references. lbl_hhexp here reads under "frm_returns", so it can differ from the
    /// field of the same name on the household economics panel.
    /// </summary>
    public Text lbl_costofcult, lbl_hhexp, lbl_totalcost, lbl_totalrevenue, lbl_netsavings, lbl_totalnetworth, lbl_cashinhand;
    /// <summary>
    /// Runs on each activation, so the captions follow the shared font and text current at that
    /// moment.
    /// </summary>
    void OnEnable()
    {
        changeTextAndLanguage();
    }

    public void changeTextAndLanguage()
    {
        lbl_costofcult.font = PostJSON.thisObject.font;
        lbl_costofcult.text = PostJSON.thisObject.getText("frm_returns", "labels", "lbl_costofcult");

        lbl_hhexp.font = PostJSON.thisObject.font;
        lbl_hhexp.text = PostJSON.thisObject.getText("frm_returns", "labels", "lbl_hhexp");

        lbl_totalcost.font = PostJSON.thisObject.font;
        lbl_totalcost.text= PostJSON.thisObject.getText("frm_returns", "labels", "lbl_totalcost");

        lbl_totalrevenue.font = PostJSON.thisObject.font;
        lbl_totalrevenue.text= PostJSON.thisObject.getText("frm_returns", "labels", "lbl_totalrevenue");

        lbl_netsavings.font = PostJSON.thisObject.font;
        lbl_netsavings.text = PostJSON.thisObject.getText("frm_returns", "labels", "lbl_netsavings");

        lbl_totalnetworth.font = PostJSON.thisObject.font;
        lbl_totalnetworth.text= PostJSON.thisObject.getText("frm_returns", "labels", "lbl_totalnetworth");

        lbl_cashinhand.font = PostJSON.thisObject.font;
        lbl_cashinhand.text = PostJSON.thisObject.getText("frm_returns", "labels", "lbl_cashinhand");
    }
}
