/*
 * Validates the loan repayment form and submits it through PostJSON, whose loan id and outstanding
 * amount arrays decide how many rows are read. Row i of
 * IntilizationOfGameObjecttoJson.repaymentForm_Rows is paired with loan i, with its checkbox at
 * child 0 and its amount field at child 5. Each failed rule writes a localized message into the
 * same errorText, so when several rules fail only the last message stays visible. The form is
 * submitted only when no error was counted. The cancel button and the success popup's OK button
 * both close the form and destroy the generated rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoanRepayment : MonoBehaviour
{
    public string[] repay_amt;
    public string[] repaymnth;
    public string[] loan_id;
    public Text errorText;
    public Text availbel_cash_text;
    public GameObject rows_parent;
    public Transform loan_repay_reference_row_;

    /// <summary>
    /// Set in Awake, so other scripts reach this component through a static field.
    /// </summary>
    public static LoanRepayment thisObject;

    void Awake(){
    	thisObject=this;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void loanrepayment_btn(){
        // While the guide is active the button does nothing; otherwise PostJSON fetches the
        // repayment list, which presumably fills the form.
        if(!dialouges.isGuidEnabled){
            PostJSON.thisObject.GetloanRepaymentlist_Fromserver();
        }
        
    }

    public void loanRepaymentForm_OK_btn(){
        int err_no_box_check=0;        
        int error_cnt=0;
        // Both arrays are rebuilt on every press, so entries for unchecked rows stay null.
        repay_amt=new string[PostJSON.thisObject.LoanrRepayment_loan_id.Length];
        loan_id=new string[PostJSON.thisObject.LoanrRepayment_loan_id.Length];
        for(int i=0;i<PostJSON.thisObject.LoanrRepayment_loan_id.Length;i++){
                // if box is checked then we have to check the value or not
            if(IntilizationOfGameObjecttoJson.thiobject.repaymentForm_Rows[i].transform.GetChild(0).GetComponent<Toggle>().isOn){
                repay_amt[i]=IntilizationOfGameObjecttoJson.thiobject.repaymentForm_Rows[i].transform.GetChild(5).GetComponent<InputField>().text.ToString();
                if(repay_amt[i]!=string.Empty){
                   loan_id[i]=PostJSON.thisObject.LoanrRepayment_loan_id[i];
                   // If the outstanding amount is empty, the amount is not capped. float.Parse
                   // throws when either string is not a number. For example, outstanding "500" and
                   // repayment "600" fail the check, while "500" is accepted.
                   if(PostJSON.thisObject.LoanrRepayment_outstanding_amt[i]!=string.Empty && repay_amt[i]!=string.Empty){
                    float outstanding_amt=float.Parse(PostJSON.thisObject.LoanrRepayment_outstanding_amt[i]);
                    if(float.Parse(repay_amt[i])>outstanding_amt){
                            error_cnt++;
                            errorText.enabled=true;
                            errorText.GetComponent<Text>().font=PostJSON.thisObject.get_font();
                            errorText.GetComponent<Text>().text=PostJSON.thisObject.popup_msgs["err_msg"]["osamount_err"];

                        }
                    }
                }
                else{
                    // The box is checked but the amount field is empty.
                    error_cnt++;
                    errorText.enabled=true;
                    errorText.GetComponent<Text>().font=PostJSON.thisObject.get_font();
                    errorText.GetComponent<Text>().text=PostJSON.thisObject.popup_msgs["buy_sell"]["enter_value"];

                }
            }
            else{
                err_no_box_check++;
            }
                  
        }
        // This fires only when no box is checked. With zero loans it also fires, because 0 equals
        // 0.
        if(err_no_box_check==PostJSON.thisObject.LoanrRepayment_loan_id.Length){
                error_cnt++;
                errorText.enabled=true;
                errorText.GetComponent<Text>().font=PostJSON.thisObject.get_font();
                errorText.GetComponent<Text>().text=PostJSON.thisObject.popup_msgs["err_msg"]["checkbox_err"];
        }
        // The loading image stays on until other code hides it after the server save.
        if(error_cnt==0){
			IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
            PostJSON.thisObject.saverepaymentData_OnServer();
          }
    }

    public void loanRepaymentForm_Cancel_btn(){
        IntilizationOfGameObjecttoJson.thiobject.repaymentForm.SetActive(false);
        // Only rows_parent's own rows; the header row and the template row "Row1" are kept with
        // their captions for the next form.
        foreach(Transform row in rows_parent.transform){
            if(row.gameObject.name!="Row_cloums_name" && row.gameObject.name!="Row1"){
                Destroy(row.gameObject);
            }
        }
        // Gives the kept template row back to the shared initializer as the reference for building
        // the next form.
        IntilizationOfGameObjecttoJson.thiobject.loan_repay_reference_row_=loan_repay_reference_row_;
        errorText.enabled=false;
    }
    /// <summary>
    /// Performs the same cleanup as cancel after a repayment succeeds, so the next form starts from
    /// only the header and template rows.
    /// </summary>
    public void loanRepayment_successfull_PopUp_ok_btn(){
        IntilizationOfGameObjecttoJson.thiobject.loanRepaymentapplied_successfully_popUp.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.repaymentForm.SetActive(false);
        foreach(Transform row in rows_parent.transform){
            if(row.gameObject.name!="Row_cloums_name" && row.gameObject.name!="Row1"){
                Destroy(row.gameObject);
            }
        }
        IntilizationOfGameObjecttoJson.thiobject.loan_repay_reference_row_=loan_repay_reference_row_;
        errorText.enabled=false;
    }
}
