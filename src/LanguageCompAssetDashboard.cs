/*
 * Sets the column headings of the complete asset details table from the frm_completeassetdtls form
 * each time the component is enabled. It copies PostJSON.thisObject's font onto each heading
 * before writing that heading's translated label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class LanguageCompAssetDashboard : MonoBehaviour {
    public Text lbl_assettyp,lbl_assetname, lbl_unit, lbl_value, lbl_capacity, lbl_ownership,lbl_irrigationtyp;

    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// All seven Text fields are dereferenced without null checks, so each must be wired in the
    /// Inspector. Here every field name matches its key one to one.
    /// </summary>
    public void changeTextAndLanguage()
    {

        lbl_assettyp.font = PostJSON.thisObject.font;
        lbl_assettyp.text = PostJSON.thisObject.getText("frm_completeassetdtls", "labels", "lbl_assettyp");
        lbl_assetname.font = PostJSON.thisObject.font;
        lbl_assetname.text = PostJSON.thisObject.getText("frm_completeassetdtls", "labels", "lbl_assetname");
        lbl_unit.font = PostJSON.thisObject.font;
        lbl_unit.text = PostJSON.thisObject.getText("frm_completeassetdtls", "labels", "lbl_unit");
        lbl_value.font = PostJSON.thisObject.font;
        lbl_value.text = PostJSON.thisObject.getText("frm_completeassetdtls", "labels", "lbl_value");
        lbl_capacity.font = PostJSON.thisObject.font;
        lbl_capacity.text = PostJSON.thisObject.getText("frm_completeassetdtls", "labels", "lbl_capacity");
        lbl_ownership.font = PostJSON.thisObject.font;
        lbl_ownership.text = PostJSON.thisObject.getText("frm_completeassetdtls", "labels", "lbl_ownership");
        lbl_irrigationtyp.font = PostJSON.thisObject.font;
        lbl_irrigationtyp.text = PostJSON.thisObject.getText("frm_completeassetdtls", "labels", "lbl_irrigationtyp");
    }

}
