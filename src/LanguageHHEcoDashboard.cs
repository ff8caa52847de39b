/*
 * Sets the caption of each of the twenty-one household economics labels on this panel from the
 * shared PostJSON.thisObject. Each label gets that object's font, then the string getText returns
 * for form "frm_hhecon", section "labels" and a key equal to the label's field name. The work runs
 * from OnEnable, so the captions are set again each time the panel is enabled. The same public
 * method can also be called while the panel stays open. Only captions are written here; no figures
 * are computed.
 */
using UnityEngine;
using UnityEngine.UI;


public class LanguageHHEcoDashboard : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector. The method below dereferences every one of these without a null
    /// check, so an empty slot throws at that label and leaves all later captions unchanged.
    /// </summary>
    public Text lbl_openingcash, lbl_openingasset, lbl_opennetworth, lbl_assetpurchased, lbl_assetsold, lbl_netchangeinasset,
                lbl_reventerprise, lbl_expinterest, lbl_incomeenterprise, lbl_insclaimreceived, lbl_premiumpaid,
                lbl_netincomeinsurance, lbl_otherhhincome, lbl_hhexp, lbl_nethhcashflow, lbl_borrow, lbl_repayexcludintrest,
                lbl_neteffectofborrow, lbl_closingcash,lbl_closingasset, lbl_closingnetworth;


	/// <summary>
	/// Unity calls OnEnable each time the component becomes enabled and active, so a font or text
	/// change made while the panel was hidden shows on its next opening.
	/// </summary>
	void OnEnable()
    {
		changeTextAndLanguage();
	}

	/// <summary>
	/// Each label takes two steps: first the shared font, then the looked-up text. For example,
	/// lbl_closingcash reads ("frm_hhecon", "labels", "lbl_closingcash"). The key is a string
	/// literal, so renaming a field does not change what it looks up.
	/// </summary>
	public void changeTextAndLanguage()
	{
        lbl_openingcash.font = PostJSON.thisObject.font;
        lbl_openingcash.text = PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_openingcash");

        lbl_openingasset.font = PostJSON.thisObject.font;
        lbl_openingasset.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_openingasset");

        lbl_opennetworth.font = PostJSON.thisObject.font;
        lbl_opennetworth.text = PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_opennetworth");

        lbl_assetpurchased.font = PostJSON.thisObject.font;
        lbl_assetpurchased.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_assetpurchased");

        lbl_assetsold.font = PostJSON.thisObject.font;
        lbl_assetsold.text = PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_assetsold");

        // Each label is handled on its own, so reordering these pairs does not change the result.
        lbl_netchangeinasset.font = PostJSON.thisObject.font;
        lbl_netchangeinasset.text = PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_netchangeinasset");

        lbl_reventerprise.font = PostJSON.thisObject.font;
        lbl_reventerprise.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_reventerprise");

        lbl_expinterest.font = PostJSON.thisObject.font;
        lbl_expinterest.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_expinterest");

        lbl_incomeenterprise.font = PostJSON.thisObject.font;
        lbl_incomeenterprise.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_incomeenterprise");

        lbl_insclaimreceived.font = PostJSON.thisObject.font;
        lbl_insclaimreceived.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_insclaimreceived");

        lbl_premiumpaid.font = PostJSON.thisObject.font;
        lbl_premiumpaid.text = PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_premiumpaid");

        lbl_netincomeinsurance.font = PostJSON.thisObject.font;
        lbl_netincomeinsurance.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_netincomeinsurance");

        lbl_otherhhincome.font = PostJSON.thisObject.font;
        lbl_otherhhincome.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_otherhhincome");

        lbl_hhexp.font = PostJSON.thisObject.font;
        lbl_hhexp.text = PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_hhexp");

        lbl_nethhcashflow.font = PostJSON.thisObject.font;
        lbl_nethhcashflow.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_nethhcashflow");

        lbl_borrow.font = PostJSON.thisObject.font;
        lbl_borrow.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_borrow");

        // The key literal keeps the field's exact spelling, so both must change together for the
        // lookup to keep matching.
        lbl_repayexcludintrest.font = PostJSON.thisObject.font;
        lbl_repayexcludintrest.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_repayexcludintrest");

        lbl_neteffectofborrow.font = PostJSON.thisObject.font;
        lbl_neteffectofborrow.text = PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_neteffectofborrow");

        lbl_closingcash.font = PostJSON.thisObject.font;
        lbl_closingcash.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_closingcash");

        lbl_closingasset.font = PostJSON.thisObject.font;
        lbl_closingasset.text = PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_closingasset");

        lbl_closingnetworth.font = PostJSON.thisObject.font;
        lbl_closingnetworth.text= PostJSON.thisObject.getText("frm_hhecon", "labels", "lbl_closingnetworth");
	}
}
