/*
 * Runs the loan panel. Loanbutton asks PostJSON for loan sources, shows the panel and may pause
 * the clock. Each form row keeps, by child index, a toggle (0), a rate text (2), a limit text (3)
 * and an amount field (4). saveLoan checks the rows, copies the checked ones into arrays by row
 * index, then calls PostJSON to save them. A running total is kept in tot_aray. The shared popup's
 * OK stores one bank or Aadhaar field, or hands off to Insurance when loanFlag is false.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class TakeLoan : MonoBehaviour {


    public GameObject applyLoanPopUp;
    public GameObject loan_successfull_PopUp;
    public GameObject loan_random_popup;
    public GameObject loan_not_proceed_PopUp;
    public Text loan_not_proceed_PopUp_text;
    public InputField input_for_adhar_no_and_bankdetails;


    /// <summary>
    /// These stay "0" until saveLoan finds a checked row and sets the fixed values "3", "months"
    /// and "1".
    /// </summary>
    public string tenure = "0";
    public string tenure_unit = "0";
    public string month_loan_taken = "0";



    public GameObject loan_Pannel;
    public GameObject[] LoanFormRows;
    public Text totalText;
    public Text errorText;
    public string[] loan_source_id;
    public string[] amount;
    public string[] interest_rate;
    public bool changeFlag;
    /// <summary>
    /// Holds one amount per row, indexed by the TextLength.index on each row's amount field. Its
    /// sum is written to totalText.
    /// </summary>
    public int[] tot_aray;
    public static TakeLoan thisObject;
    /// <summary>
    /// Both start at 0 and keep the last amount and limit that saveLoan parsed.
    /// </summary>
    public int inptfild_num = new int();
    public int loanlimit = new int();
    /// <summary>
    /// When true, the shared not-proceed popup's OK belongs to the loan flow. When false, it goes
    /// to Insurance.
    /// </summary>
    public bool loanFlag = true;




    void Awake() {

        // Other scripts reach this instance through the static, so it is set in Awake, before
        // their Start runs.
        thisObject = this;
    }

    void Start() {
        // changed and Amount_and_total write into tot_aray, so they rely on Start having sized it
        // to the row count.
        tot_aray = new int[LoanFormRows.Length];
    }


    void Update() {

    }
    public void apply_loan_pop_up_Ok_button() {
        applyLoanPopUp.SetActive(false);
    }


    public void Loanbutton() {

        if (dialouges.isGuidEnabled == false) {
            loanFlag = true;
            PostJSON.thisObject.getLoanSourceList_fromServer();
            loan_Pannel.SetActive(true);
            // The clock is paused only outside the planning state and only while it is active.
            // loanForm_cancel_buton and loan_successfull_PopUp_ok_btn undo this under the same
            // test.
            if (ExitGame.thisobj.gamestate != "planning" && IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf) {
                Clock_.thisGameObject.stopTimeFlag = true;
            }
        }


    }


    /// <summary>
    /// Copies the master toggle's state onto each row toggle of
    /// IntilizationOfGameObjecttoJson.loanFormRows, not this class's LoanFormRows.
    /// </summary>
    public void chk_all(GameObject obj) {
        bool state = obj.GetComponent<Toggle>().isOn;
        for (int i = 0; i < IntilizationOfGameObjecttoJson.thiobject.loanFormRows.Length; i++) {


            IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(0).GetComponent<Toggle>().isOn = state;
        }
    }
    public void loanForm_Ok_button() {
        errorText.enabled = false;
        PostJSON.thisObject.Get_details_From_server();
    }


    /// <summary>
    /// The first pass uses count for unchecked rows and count_ for errors. It stops at the first
    /// checked row whose amount is empty or above its limit. For example, a checked row with 5000
    /// against a limit of 4000 shows limit_exceed, and nothing is sent.
    /// </summary>
    public void saveLoan() {

        int count = 0;
        int count_ = 0;
        for (int i = 0; i < LoanFormRows.Length; i++) {
            if (LoanFormRows[i].transform.GetChild(0).GetComponent<Toggle>().isOn) {
                if (LoanFormRows[i].transform.GetChild(4).transform.GetComponent<InputField>().text != string.Empty) {

                    // The amount and limit texts must hold plain integers for these parses.
                    inptfild_num = int.Parse(LoanFormRows[i].transform.GetChild(4).transform.GetComponent<InputField>().text.ToString());

                    loanlimit = int.Parse(LoanFormRows[i].transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text.ToString());

                    if (inptfild_num > loanlimit) {
                        count_ = count_ + 1;
                        errorText.enabled = true;
                        errorText.font = PostJSON.thisObject.get_font();
                        errorText.text = PostJSON.thisObject.popup_msgs["err_msg"]["limit_exceed"];
                        break;
                    }



                } else {
                    count_ = count_ + 1;
                    errorText.enabled = true;
                    errorText.font = PostJSON.thisObject.get_font();
                    errorText.text = PostJSON.thisObject.popup_msgs["err_msg"]["forget_loanamount"];
                    break;

                }
            } else { count++; }
        }
        // This is reached only when every row is unchecked. With 3 rows and none ticked, count is
        // 3 and the "atleast_onerow" message shows.
        if (count == LoanFormRows.Length) {
            count_ = count_ + 1;
            errorText.enabled = true;
            errorText.font = PostJSON.thisObject.get_font();
            errorText.text = PostJSON.thisObject.popup_msgs["err_msg"]["atleast_onerow"];
        }

        if (count_ == 0) {
            // The arrays are sized to the server's source list but filled by row index. Rows must
            // line up with source_id, and unchecked rows leave null slots.
            loan_source_id = new string[PostJSON.thisObject.source_id.Length];
            interest_rate = new string[PostJSON.thisObject.source_id.Length];
            amount = new string[PostJSON.thisObject.source_id.Length];

            for (int i = 0; i < LoanFormRows.Length; i++) {
                if (LoanFormRows[i].transform.GetChild(0).GetComponent<Toggle>().isOn) {

                    loan_source_id[i] = PostJSON.thisObject.source_id[i];
                    interest_rate[i] = LoanFormRows[i].transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text.ToString();

                    tenure = "3";
                    amount[i] = LoanFormRows[i].transform.GetChild(4).transform.GetComponent<InputField>().text.ToString();
                    tenure_unit = "months";
                    month_loan_taken = "1";



                }
            }
            // The save is sent once, after all checked rows are copied.
            PostJSON.thisObject.saveLoanDetails_OnServer();


        }
    }


    /// <summary>
    /// The popup asks for one field at a time, chosen by loan_n_insuranc_entry_text. Only Aadhaar
    /// is checked: it must be 12 characters, all digits. For example, 11 digits, or 12 characters
    /// with a letter, both show the error. Account, bank and branch are stored as typed.
    /// </summary>
    public void loan_not_proceed_PopUp_ok_btn() {


        if (loanFlag) {
            int count = 0;
            IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.SetActive(false);
            switch (IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text) {
                case "AadharNo":
                    PostJSON.thisObject.adhar_no = IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.text;
                    if (PostJSON.thisObject.adhar_no != string.Empty) {
                        // The pattern needs one or more characters, all of them 0 to 9.
                        System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(@"^[0-9]+$");
                        if (PostJSON.thisObject.adhar_no.Length != 12) {
                            count++;
                        } else if (!rg.IsMatch(PostJSON.thisObject.adhar_no)) {
                            count++;
                        }


                    } else {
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
            // On success the input is cleared and the popup hidden before the details are saved.
            // Otherwise the popup stays open with a red error label.
            if (count == 0) {
                IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.text = string.Empty;
                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(false);
                PostJSON.thisObject.save_bnk_details_On_server();

            } else {
                IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.GetComponent<Text>().color = Color.red;
                IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.GetComponent<Text>().font = PostJSON.thisObject.get_font();
                IntilizationOfGameObjecttoJson.thiobject.loan_n_insurance_err_txt.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_familyinfo", "labels", "lbl_err_aadhar");

            }
        } else {
            Insurance.thisObject.insurance_notProceed_PopUp_ok_btn();
        }

    }



    public void loanForm_cancel_buton() {
        loan_Pannel.SetActive(false);
        if (ExitGame.thisobj.gamestate != "planning" && IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf) {
            Clock_.thisGameObject.stopTimeFlag = false;
        }
        // Cancelling also clears Cultivation's flag.
        Cultivation.thisObject.CultivationFlag = false;
    }
    /// <summary>
    /// After a successful loan, the PostJSON bank fields are emptied, the success flag is set and
    /// the loan amount display goes back to "0".
    /// </summary>
    public void loan_successfull_PopUp_ok_btn() {

        loan_successfull_PopUp.SetActive(false);
        PostJSON.thisObject.adhar_no = "";
        PostJSON.thisObject.bnk_acnt_no = "";
        PostJSON.thisObject.bnk_name = "";
        PostJSON.thisObject.bnk_brnch = "";

        IntilizationOfGameObjecttoJson.thiobject.loanApplieSuccessfully_flag = true;
        IntilizationOfGameObjecttoJson.thiobject.loanAmountDisplayText.text = "0";

        loan_Pannel.SetActive(false);
        if (ExitGame.thisobj.gamestate != "planning" && IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf) {
            Clock_.thisGameObject.stopTimeFlag = false;
        }
    }
    /// <summary>
    /// Runs on each row edit. It shows less_amount while the amount is above the row limit, updates
    /// that row's slot in tot_aray and redraws the total. For example, {2000,0,500} with 300 typed
    /// in row 2 gives {2000,300,500} and a total of 2800.
    /// </summary>
    public void changed(GameObject inputfield) {
        errorText.text = string.Empty;
        errorText.enabled = false;
        if (inputfield.transform.GetChild(4).transform.GetComponent<InputField>().text != string.Empty) {
            if (int.Parse(inputfield.transform.GetChild(4).transform.GetComponent<InputField>().text.ToString()) > int.Parse(inputfield.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text.ToString())) {
                errorText.enabled = true;

                errorText.font = PostJSON.thisObject.get_font();
                errorText.text = PostJSON.thisObject.popup_msgs["err_msg"]["less_amount"];
            } else {
                errorText.text = string.Empty;
                errorText.enabled = false;
            }
        }


        if (inputfield.transform.GetChild(4).transform.GetComponent<InputField>().text != string.Empty) {
            tot_aray[inputfield.transform.GetChild(4).GetComponent<TextLength>().index] = int.Parse(inputfield.transform.GetChild(4).transform.GetComponent<InputField>().text.ToString());

        }
        // Clearing a field sets its slot to 0, so a removed amount leaves the total.
        if (inputfield.transform.GetChild(4).transform.GetComponent<InputField>().text.Length == 0) {
            tot_aray[inputfield.transform.GetChild(4).GetComponent<TextLength>().index] = 0;
        }

        totalText.text = "" + System.Linq.Enumerable.Sum(tot_aray);
    }

    /// <summary>
    /// Unlike changed, an empty field here leaves the slot's old value in the total.
    /// </summary>
    public void Amount_and_total(GameObject Row) {
        if (Row.transform.GetChild(4).transform.GetComponent<InputField>().text != string.Empty) {
            tot_aray[Row.transform.GetChild(4).GetComponent<TextLength>().index] = int.Parse(Row.transform.GetChild(4).transform.GetComponent<InputField>().text.ToString());
        }
        totalText.text = "" + System.Linq.Enumerable.Sum(tot_aray);
    }

    /// <summary>
    /// Hides errorText after half a second.
    /// </summary>
    IEnumerator delay() {


        yield return new WaitForSeconds(0.5f);

        errorText.enabled = false;


    }
    /// <summary>
    /// Closes the random popup, then runs the same cleanup as a successful loan.
    /// </summary>
    public void loan_random_ok_btn() {
        loan_random_popup.SetActive(false);
        loan_successfull_PopUp_ok_btn();
    }

}
