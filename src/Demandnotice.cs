/*
 * Runs the demand notice screens. The popup's OK swaps the popup for the form. The form's OK
 * clears generated rows from rows_parent, passes the reference row to the shared
 * IntilizationOfGameObjecttoJson object and hides the form. Every enable relabels the form in the
 * current language.
 */
using UnityEngine;
using UnityEngine.UI;

public class Demandnotice : MonoBehaviour
{
    public GameObject rows_parent;

     public Transform demand_ntc_reference_row_;

    [Header ("Labels For Multilingual")]
    public Text lbl_demandnote;
    public Text lbl_playername;
    public Text lbl_playerid;
    public Text lbl_year;
    public Text lbl_season;
    public Text lbl_source;
    public Text lbl_loanamt;
    public Text lbl_intdue;
    public Text lbl_osamt;

    /// <summary>
    /// This is the OK button's caption text, not the button itself.
    /// </summary>
    public Text btn_ok;

    // Start is called before the first frame update
    void Start()
    {
        
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    public void demandnoticePOPup_ok_btn()
    {
        
        IntilizationOfGameObjecttoJson.thiobject.demandnoticePopUp.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.demandnoticeForm.SetActive(true);
    }

    public void demandnoticeform_ok_btn()
    {
        // Goes over rows_parent's own rows only, so the kept rows keep their cells.
        foreach(Transform row in rows_parent.transform)
        {
            // Any row not named exactly "Row_cloums_name" or "Row1" is destroyed with its cells;
            // renaming either kept row in the scene would get it destroyed here.
            if(row.gameObject.name!=("Row_cloums_name") && row.gameObject.name!=("Row1"))
            {
                // Destroy only takes effect at the end of the frame, so the children being
                // iterated stay in place and the removal does not disturb the loop.
                Destroy(row.gameObject);
            }
        }
        // This is written on each close, after the clear-out, so the shared object's field matches
        // this component's reference row.
        IntilizationOfGameObjecttoJson.thiobject.demand_ntc_reference_row_ = demand_ntc_reference_row_;
        IntilizationOfGameObjecttoJson.thiobject.demandnoticeForm.SetActive(false);
    }

    /// <summary>
    /// Each label takes the current font and the text stored under form "frm_demandnote". Captions
    /// come from the "labels" group and the OK caption from "buttons", with keys matching the field
    /// names.
    /// </summary>
    public void changeTextAndLanguage()
    {
       
        lbl_demandnote.font = PostJSON.thisObject.get_font();
        lbl_demandnote.text = PostJSON.thisObject.getText("frm_demandnote", "labels", "lbl_demandnote");
        
        lbl_playername.font = PostJSON.thisObject.get_font();
        lbl_playername.text = PostJSON.thisObject.getText("frm_demandnote", "labels", "lbl_playername");

        lbl_playerid.font = PostJSON.thisObject.get_font();
        lbl_playerid.text = PostJSON.thisObject.getText("frm_demandnote", "labels", "lbl_playerid");

        lbl_year.font = PostJSON.thisObject.get_font();
        lbl_year.text = PostJSON.thisObject.getText("frm_demandnote", "labels", "lbl_year");

        lbl_season.font = PostJSON.thisObject.get_font();
        lbl_season.text = PostJSON.thisObject.getText("frm_demandnote", "labels", "lbl_season");

        lbl_source.font = PostJSON.thisObject.get_font();
        lbl_source.text = PostJSON.thisObject.getText("frm_demandnote", "labels", "lbl_source");

        lbl_loanamt.font = PostJSON.thisObject.get_font();
        lbl_loanamt.text = PostJSON.thisObject.getText("frm_demandnote", "labels", "lbl_loanamt");

        lbl_intdue.font = PostJSON.thisObject.get_font();
        lbl_intdue.text = PostJSON.thisObject.getText("frm_demandnote", "labels", "lbl_intdue");

        lbl_osamt.font = PostJSON.thisObject.get_font();
        lbl_osamt.text = PostJSON.thisObject.getText("frm_demandnote", "labels", "lbl_osamt");

        btn_ok.font = PostJSON.thisObject.get_font();
        btn_ok.text = PostJSON.thisObject.getText("frm_demandnote", "buttons", "btn_ok");

    }

    /// <summary>
    /// Relabelling on each enable, rather than once in Start, picks up a language change made while
    /// the form was hidden.
    /// </summary>
    void OnEnable()
    {
        changeTextAndLanguage();
    }
}
