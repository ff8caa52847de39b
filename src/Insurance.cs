/*
 * Runs the insurance screens: a button that asks the server for insurance once a plot is chosen, a
 * form of toggled rows whose checked ids are gathered before
 * PostJSON.thisObject.SetInsurance_OnServer is called, a popup that stores the adhar_no and bank
 * details one field per press, and the handlers that close the panels and restart the clock. Awake
 * publishes the component as the static thisObject so other scripts can reach it. Most state lives
 * on shared singletons (IntilizationOfGameObjecttoJson.thiobject, PostJSON.thisObject, Clock_,
 * PlotBlocksHighLit). The form rows are read by index in step with
 * PostJSON.thisObject.insurance_pig_type_name, so both must line up.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

// This class is basically for getting the user choice for insurance.
// user can select the insurance option which told by the govt personnel
//   and it will be directly proceed to the next process (App will come to actve mode): 

public class Insurance : MonoBehaviour {
    public GameObject insuranceConfirmationPopUp;
    public GameObject ins_err_txt;
    public GameObject btn_cancel;
    public Text selectLandText;
    public string[] insurance_fattening_id;       // This is to get the ids of fattening to save on the server
    public string[] insurance_aset_id;            // This is to get the ids of aset to save on the server
    public string insuracne_preminum;
    public GameObject rows_parent;
    /// <summary>
    /// Handed back to IntilizationOfGameObjecttoJson.thiobject.insurance_refernce_row each time the
    /// added form rows are destroyed.
    /// </summary>
    public Transform insurance_reference_row_;
    /// <summary>
    /// Assigned in Awake, so the last Insurance component to wake is the one other scripts see.
    /// </summary>
    public static Insurance thisObject;
	// Use this for initialization
	void Awake () {
        // Awake runs before any Start, so other scripts can use thisObject from their own Start
        // onward.
        thisObject = this;
	}
	void Start () {
        // Clears the plot choice when the component first starts, so insurance_Button asks for a
        // plot until PlotBlocksHighLit sets landSelected again.
        PlotBlocksHighLit.thisObj.landSelected = false;
	}
  	
	// Update is called once per frame
	void Update () {
        // Only while the clock panel is visible and a Clock_ exists, the panel hides itself at a
        // set second of each season: exactly 5 in KahrifSeason, exactly 30 in RabiSeason, 50 or
        // later in ZaidSeason. Any other season string leaves it shown, and once inactive its
        // Update no longer runs.
        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf && Clock_.thisGameObject!=null)
        {
            switch (Clock_.thisGameObject.getSeason())
            {
                case "KahrifSeason":
                    if (Clock_.thisGameObject.getSec() == 5) { this.gameObject.SetActive(false); }
                    break;
                case "RabiSeason":
                    if (Clock_.thisGameObject.getSec() == 30) { this.gameObject.SetActive(false); }
                    break;
                case "ZaidSeason":
                    if (Clock_.thisGameObject.getSec() >= 50) { this.gameObject.SetActive(false); }
                    break;
            }
        }
	}
    /// <summary>
    /// Requests insurance only while the cultivation board is shown and a plot has been picked;
    /// otherwise a message flashes for one second through delay, on selectLandText or on the shared
    /// msg_to_user text.
    /// </summary>
    public void insurance_Button()
    {
        if (IntilizationOfGameObjecttoJson.thiobject.cultivationgameBoard.activeSelf)
        {
            if (PlotBlocksHighLit.thisObj.landSelected == true)
            {
                PostJSON.thisObject.GetInsurance_FromServer();
            }
            else
            {
                StartCoroutine(delay(selectLandText, "Select the plot to whom you want to insured.."));
            }
        }
        else
        {
            StartCoroutine(delay(IntilizationOfGameObjecttoJson.thiobject.msg_to_user,"you cant apply the insurance now."));
        }
    }

    /// <summary>
    /// Copies the master toggle's state onto the toggle at child 0 of each form row. The loop count
    /// comes from insurance_pig_type_name, so InsuranceFormRows must hold at least that many rows.
    /// </summary>
    public void chk_all(GameObject obj)
    {

        bool state = obj.GetComponent<Toggle>().isOn;
        for (int i = 0; i < PostJSON.thisObject.insurance_pig_type_name.Length; i++)
        {
            Toggle toggleObj = IntilizationOfGameObjecttoJson.thiobject.InsuranceFormRows[i].transform.GetChild(0).GetComponent<Toggle>();
            toggleObj.isOn = state;
        }
    }
    public void insuranceForm_OK_btn()
    {
        PostJSON.thisObject.Get_details_From_server();
    }
    /// <summary>
    /// Submits the form in two gates. First, all four PostJSON details (adhar_no, bnk_acnt_no,
    /// bnk_name, bnk_brnch) must be non-empty, or the not-proceed popup opens so they can be
    /// entered. Second, at least one row toggle must be on.
    /// </summary>
    public void saveInsurance()
    {
        // Clears any earlier error so a valid submit shows no stale message.
        ins_err_txt.GetComponent<Text>().text=string.Empty;
        if (PostJSON.thisObject.adhar_no != string.Empty && PostJSON.thisObject.bnk_acnt_no != string.Empty && PostJSON.thisObject.bnk_name != string.Empty && PostJSON.thisObject.bnk_brnch != string.Empty)
        {
            int count_st = 0;
            int err_cnt = 0;
           
            for (int i = 0; i < PostJSON.thisObject.insurance_pig_type_name.Length; i++)
            {
                Toggle toggleObj = IntilizationOfGameObjecttoJson.thiobject.InsuranceFormRows[i].transform.GetChild(0).GetComponent<Toggle>();
                if (toggleObj.isOn == false) { count_st++; }
            }
            // err_cnt becomes 1 only when every row is unchecked; then the error text is shown and
            // nothing is sent.
            if (count_st == PostJSON.thisObject.insurance_pig_type_name.Length)
            {  err_cnt++;
                ins_err_txt.GetComponent<Text>().font = PostJSON.thisObject.get_font(); ins_err_txt.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["ins_panel"]["err_msg"]; 
            }
            if (err_cnt == 0)
            {
                // Checked ids are packed to the front. With 3 rows and rows 0 and 2 checked, slot
                // 0 gets row 0's id, slot 1 gets row 2's id, and slot 2 stays null.
                insurance_fattening_id = new string[PostJSON.thisObject.insurance_pig_type_name.Length];
                int count = 0;
                int check=0;

                for (; count < PostJSON.thisObject.insurance_pig_type_name.Length; count++)
                {
                    Toggle toggleObj = IntilizationOfGameObjecttoJson.thiobject.InsuranceFormRows[count].transform.GetChild(0).GetComponent<Toggle>();
                    if (toggleObj.isOn)
                    {
                        insurance_fattening_id[check] = PostJSON.thisObject.insurance_fattening_id[count];
                        check++;
                    }
                }
                // insurance_fattening_id is filled before this call is made.
                PostJSON.thisObject.SetInsurance_OnServer();
            }
        }
        else
        {
            IntilizationOfGameObjecttoJson.thiobject.insurance_notProceed_PopUp.SetActive(true);
        }
    }
    /// <summary>
    /// Stores the popup's input in the PostJSON field picked by loan_n_insuranc_entry_text. Only
    /// the adhar_no case can fail: a non-empty value whose length is not 12 shows a localized red
    /// error and keeps the popup open. A 12-character value or a blank one passes.
    /// </summary>
    public void insurance_notProceed_PopUp_ok_btn()
    {
        int count = 0;
        IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.SetActive(false);
        switch (IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text)
        {
            case "AadharNo":
                PostJSON.thisObject.adhar_no = IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.text;
                if (PostJSON.thisObject.adhar_no != string.Empty && PostJSON.thisObject.adhar_no.Length != 12)
                {
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.SetActive(true);
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.GetComponent<Text>().color = Color.red;
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.GetComponent<Text>().font = PostJSON.thisObject.get_font();
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_familyinfo", "labels", "lbl_err_aadhar");
                    count++;
                }
                
                break;
            case "AccNo":
                 PostJSON.thisObject.bnk_acnt_no = IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.text;
                 break;
            case "BankName":
                 PostJSON.thisObject.bnk_name = IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.text;
                 break;
            case "BranchName":
                 PostJSON.thisObject.bnk_brnch = IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.text;
                 break;
        }
        // Reached with count 0 on success and also for an unrecognized entry text, which stores
        // nothing. The input is cleared, the popup closed and the details sent with
        // save_bnk_details_On_server.
        if (count == 0)
        {
            IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.text = string.Empty;
            IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(false);
            PostJSON.thisObject.save_bnk_details_On_server();
        }
    }
    /// <summary>
    /// Closes the form and turns the clock, month background, market price panel and external
    /// attack object back on. Clearing stopTimeFlag restarts time.
    /// </summary>
    public void incuranceForm_cancel_btn()
    {
        IntilizationOfGameObjecttoJson.thiobject.InsuranceForm.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.clock.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.month_bg.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.SetActive(true);
        // Child 4 of market_price_elements holds the two price labels; each gets the current font
        // before its popup_msgs text.
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild (4).GetChild(0).GetComponent<Text>().font=PostJSON.thisObject.get_font();
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["market_price"]["lbl_desi"];
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["market_price"]["lbl_tnd"];
        Clock_.thisGameObject.stopTimeFlag = false;
        IntilizationOfGameObjecttoJson.thiobject.ExternalAttackeObject.SetActive(true);
        // Goes over rows_parent's own rows only. The header row and the Row1 template are kept
        // with their children. Destroy takes effect at the end of the frame.
        foreach (Transform row in rows_parent.transform)
        {
            if (row.gameObject.name != "Row_cloums_name" && row.gameObject.name != "Row1")
            {
                Destroy(row.gameObject);
            }
        }
        // Points the shared insurance_refernce_row back at insurance_reference_row_ now that the
        // added rows are gone.
        IntilizationOfGameObjecttoJson.thiobject.insurance_refernce_row = insurance_reference_row_;
    }
    /// <summary>
    /// Does the same restore as the cancel button and also hides the not-insured popup, but leaves
    /// the added form rows in place.
    /// </summary>
    public void yourCrops_are_notInsured_PopUP_ok_btn()
    {
        IntilizationOfGameObjecttoJson.thiobject.your_crps_are_not_insured_PopUp.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.InsuranceForm.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.clock.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.month_bg.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["market_price"]["lbl_desi"];
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["market_price"]["lbl_tnd"];
        Clock_.thisGameObject.stopTimeFlag = false;
        IntilizationOfGameObjecttoJson.thiobject.ExternalAttackeObject.SetActive(true);
    }
    /// <summary>
    /// After a successful save, removes the added rows as the cancel button does and restarts time,
    /// but does not turn the clock or market panels back on.
    /// </summary>
    public void insurance_succcesfully_PopUp_OK_btn()
    {
        foreach (Transform row in rows_parent.transform)
        {
            if (row.gameObject.name != "Row_cloums_name" && row.gameObject.name != "Row1")
            {
                Destroy(row.gameObject);
            }
        }
        IntilizationOfGameObjecttoJson.thiobject.insurance_refernce_row = insurance_reference_row_;
        IntilizationOfGameObjecttoJson.thiobject.InsuranceForm.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.insuranceSunccessfull_PopUp.SetActive(false);
        Clock_.thisGameObject.stopTimeFlag = false;

    }
    /// <summary>
    /// Accepting shows the cultivation board background and plot list, clears TakeLoan's loanFlag,
    /// and requests insurance at once without the landSelected check that insurance_Button makes.
    /// </summary>
    public void ask_for_insurance_pop_yes_btn()
    {
        DownArrowbutton.thisObject.cultivationBoard_bg.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.gameObject.SetActive(true);
        TakeLoan.thisObject.loanFlag = false;
        IntilizationOfGameObjecttoJson.thiobject.ask_for_insurance_popUp.SetActive(false);
        PostJSON.thisObject.GetInsurance_FromServer();

    }
    /// <summary>
    /// Declining closes the ask, form and success popups and restarts time.
    /// </summary>
    public void ask_for_insurance_pop_no_btn()
    {
        IntilizationOfGameObjecttoJson.thiobject.ask_for_insurance_popUp.SetActive(false);
        Clock_.thisGameObject.stopTimeFlag = false;
        IntilizationOfGameObjecttoJson.thiobject.InsuranceForm.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.insuranceSunccessfull_PopUp.SetActive(false);
    }
    /// <summary>
    /// Activates the movie player object before asking it to play, so the player is enabled when
    /// playback starts.
    /// </summary>
    public void ask_for_insunce_play_vedio_btn()
    {
        IntilizationOfGameObjecttoJson.thiobject.movieplayerObj.SetActive(true);
        MovieTexturePlayer.thisObject.Play_vedio_inMobile("insurancead", "insurance");
    }
    public void ask_for_insr_pop_insurance_featur_btn()
    {
        IntilizationOfGameObjecttoJson.thiobject.insurance_features.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.ask_for_insurance_popUp.SetActive(false);
    }
    /// <summary>
    /// Returns from the features view to the ask popup and refreshes its child 1 text with the
    /// current font and the pig_ins ins_ask message.
    /// </summary>
    public void ask_for_insr_pop_insurance_featur_scrol_close_btn()
    {
        IntilizationOfGameObjecttoJson.thiobject.insurance_features.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.ask_for_insurance_popUp.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.ask_for_insurance_popUp.transform.GetChild(1).GetComponent<Text>().font= PostJSON.thisObject.get_font();
        IntilizationOfGameObjecttoJson.thiobject.ask_for_insurance_popUp.transform.GetChild(1).GetComponent<Text>().text =PostJSON.thisObject.popup_msgs["pig_ins"]["ins_ask"];
    }
 
    /// <summary>
    /// Shows msg on text for one second of scaled game time, then disables the Text component. If
    /// calls overlap, each sets its own text, and the first to finish hides the label.
    /// </summary>
    public IEnumerator delay(Text text, string msg)
    {

        text.enabled = true;
        text.text = msg;
        
        yield return new WaitForSeconds(1f);
      
        text.enabled = false;
        
    }

}
