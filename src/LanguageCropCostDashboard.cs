/*
 * Translates the eight column headings of the crop cost table, from plot and area through cost,
 * revenue, profit, damage and remarks. It uses keys of the frm_cropandcost form and
 * PostJSON.thisObject's shared font each time the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class LanguageCropCostDashboard : MonoBehaviour {
    public Text lbl_plot, lbl_area, lbl_crop, lbl_cost, lbl_revenue, lbl_profit, lbl_totaldamage, lbl_remarks;

    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// Each heading's key matches its field name. There are no null checks, so all eight fields
    /// must be wired in the Inspector.
    /// </summary>
    public void changeTextAndLanguage()
    {

        lbl_plot.font = PostJSON.thisObject.font;
        lbl_plot.text = PostJSON.thisObject.getText("frm_cropandcost", "labels", "lbl_plot");
        lbl_area.font = PostJSON.thisObject.font;
        lbl_area.text = PostJSON.thisObject.getText("frm_cropandcost", "labels", "lbl_area");
        lbl_crop.font = PostJSON.thisObject.font;
        lbl_crop.text = PostJSON.thisObject.getText("frm_cropandcost", "labels", "lbl_crop");
        lbl_cost.font = PostJSON.thisObject.font;
        lbl_cost.text = PostJSON.thisObject.getText("frm_cropandcost", "labels", "lbl_cost");
        lbl_revenue.font = PostJSON.thisObject.font;
        lbl_revenue.text = PostJSON.thisObject.getText("frm_cropandcost", "labels", "lbl_revenue");
        lbl_profit.font = PostJSON.thisObject.font;
        lbl_profit.text = PostJSON.thisObject.getText("frm_cropandcost", "labels", "lbl_profit");
        lbl_totaldamage.font = PostJSON.thisObject.font;
        lbl_totaldamage.text = PostJSON.thisObject.getText("frm_cropandcost", "labels", "lbl_totaldamage");
        lbl_remarks.font = PostJSON.thisObject.font;
        lbl_remarks.text = PostJSON.thisObject.getText("frm_cropandcost", "labels", "lbl_remarks");
    }

}
