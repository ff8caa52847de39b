using UnityEngine;
using Xunit;

public class LoanTests
{
    /// <summary>A new game with the guide answered "no", at the farm.</summary>
    internal static void Farm()
    {
        Play.Profile();
        Play.NewGame();
        Play.Do("call dialouges.no_btn");
    }

    static string Cash() { return Play.Row("select cash_available c from dp3_games")["c"]; }

    [Fact]
    public void Take_a_loan_lists_the_sources_and_saves_the_loan_with_its_journal_cash_and_notification()
    {
        Farm();
        Play.Do("call TakeLoan.Loanbutton");
        Assert.Equal("text \"Moneylender\"", Play.Text("TakeLoan.LoanFormRows.3.source.text"));
        Assert.Equal("text \"10000\"", Play.Text("TakeLoan.LoanFormRows.3.limit.text"));
        Play.Do("tick TakeLoan.LoanFormRows.3.pick on", "type TakeLoan.LoanFormRows.3.amount 5000", "call TakeLoan.changed TakeLoan.LoanFormRows.3",
            "type TakeLoan.LoanFormRows.1.amount 1000", "call TakeLoan.Amount_and_total TakeLoan.LoanFormRows.1");
        Assert.Equal("totalText \"6000\"", Play.Text("TakeLoan.totalText"));
        Random.InitState(0);
        Play.Do("call TakeLoan.loanForm_Ok_button");
        Assert.True(TakeLoan.thisObject.loan_successfull_PopUp.activeSelf);
        var loan = Play.Row("select * from dp3_loan");
        Assert.Equal(new[] { "7", "5000", "5150", "0" }, new[] { loan["iddp2_loan_source"], loan["amount"], loan["outstanding_amt"], loan["loan_closed"] });
        Assert.Equal("25000", Cash());
        Assert.Equal("5000", Play.Row("select amount from dp3_journal where iddp1_accounts = 23007 and transaction_type = 'credit'")["amount"]);
        Assert.Equal("Loan of Rs.5,000 taken from Moneylender", Play.Row("select description from dp8_notifications where situation1 = 'loan'")["description"]);
        Play.Do("call TakeLoan.loan_successfull_PopUp_ok_btn");
        Assert.False(TakeLoan.thisObject.loan_Pannel.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void A_loan_needs_a_row_an_amount_within_the_limit_and_may_be_refused()
    {
        Farm();
        Play.Do("call TakeLoan.Loanbutton", "call TakeLoan.loanForm_Ok_button");
        Assert.Equal("errorText \"atleast_onerow\"", Play.Text("TakeLoan.errorText"));
        Play.Do("tick TakeLoan.LoanFormRows.3.pick on", "call TakeLoan.loanForm_Ok_button");
        Assert.Equal("errorText \"forget_loanamount\"", Play.Text("TakeLoan.errorText"));
        Play.Do("type TakeLoan.LoanFormRows.3.amount 12000", "call TakeLoan.changed TakeLoan.LoanFormRows.3");
        Assert.Equal("errorText \"less_amount\"", Play.Text("TakeLoan.errorText"));
        Play.Do("call TakeLoan.loanForm_Ok_button");
        Assert.Equal("errorText \"limit_exceed\"", Play.Text("TakeLoan.errorText"));
        Play.Do("type TakeLoan.LoanFormRows.3.amount 8000");
        Random.InitState(1);
        Play.Do("call TakeLoan.loanForm_Ok_button");
        Assert.True(TakeLoan.thisObject.loan_random_popup.activeSelf);
        Assert.Equal("0", Play.Row("select count(*) c from dp3_loan")["c"]);
        Play.Do("call TakeLoan.loan_random_ok_btn", "call TakeLoan.Loanbutton", "call TakeLoan.loanForm_cancel_buton");
        Assert.False(TakeLoan.thisObject.loan_Pannel.activeSelf);
        Assert.Equal("20000", Cash());
        Play.NoErrors();
    }

    [Fact]
    public void A_bank_loan_asks_for_a_valid_Aadhaar_number_and_the_bank_details_first()
    {
        Farm();
        Play.Do("call TakeLoan.Loanbutton", "tick TakeLoan.LoanFormRows.0.pick on", "type TakeLoan.LoanFormRows.0.amount 20000", "call TakeLoan.loanForm_Ok_button");
        Assert.Equal("loan_n_insuranc_not_proceed_pop_UP_text \"aadhar_ask\"", Play.Text("IntilizationOfGameObjecttoJson.loan_n_insuranc_not_proceed_pop_UP_text"));
        Play.Do("type IntilizationOfGameObjecttoJson.loan_insurance_input_for_adhar_no_and_bankdetails_ 1234", "call TakeLoan.loan_not_proceed_PopUp_ok_btn");
        Assert.Equal("loan_n_insurance_err_txt \"lbl_err_aadhar\"", Play.Text("IntilizationOfGameObjecttoJson.loan_n_insurance_err_txt"));
        foreach (var entry in new[] { "123412341234", "5550001", "State Bank", "Main Road" })
        {
            Random.InitState(0);
            Play.Do("type IntilizationOfGameObjecttoJson.loan_insurance_input_for_adhar_no_and_bankdetails_ " + entry, "call TakeLoan.loan_not_proceed_PopUp_ok_btn");
        }
        Assert.Equal("123412341234 5550001 State Bank Main Road", Play.Row("select aadhar_no||' '||bankaccount_no||' '||bank_name||' '||bank_branch d from dp2_farm_family")["d"]);
        Assert.Equal("20150", Play.Row("select outstanding_amt from dp3_loan where iddp2_loan_source = 1")["outstanding_amt"]);
        Assert.Equal("40000", Cash());
        Play.NoErrors();
    }
}
