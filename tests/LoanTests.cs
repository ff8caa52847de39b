/*
 * Checks taking loans and paying them back through the loan form, the Aadhaar and bank details
 * popup, and the repayment form. The helpers build on one another: Farm gives a new game with the
 * guide declined, PlanTenPigs plans ten Desi pigs that need a loan, and Fattening adds
 * StartOnLoans so that fattening runs on 80000 of loans. Random.InitState seeds Unity's generator
 * before each step that can refuse a loan, so the outcome repeats; the tests expect seed 0 to
 * approve and seed 1 to refuse.
 */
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

    /// <summary>
    /// Returns the game's cash as the text the row dictionary holds, so asserts compare it with
    /// strings like "20000".
    /// </summary>
    static string Cash() { return Play.Row("select cash_available c from dp3_games")["c"]; }

    /// <summary>At the farm: ten pigs planned on shed 1, the plan saved and fattening asked for, which wants a loan.</summary>
    internal static void PlanTenPigs()
    {
        Farm();
        // StartPlaning runs twice: first to enter planning, then, with Shed 1 mapped, to bring up
        // the save popup. The last call asks to start fattening, which with ten pigs shows the
        // loan popup.
        Play.Do("call CropPlanning.StartPlaning", "pick AddPlotsInPlotDisplyList.PlotList 1", "call AddPlotsInPlotDisplyList.particular_plot_id",
            "call CropManager.CropsButton_script.0.select_crop CropManager.pig_types.0", "type pig_count_popup.pig_cnt 10", "call pig_count_popup.pig_count_input",
            "call CropPlanning.StartPlaning", "call CropPlanning.saveCropPlan_Yes_button", "call Cultivation.CheckAllPlotsArePlanedORNot");
    }

    /// <summary>The ten pigs' fattening started on loans of 50000 from the bank and 30000 from the cooperative.</summary>
    internal static void Fattening()
    {
        PlanTenPigs();
        StartOnLoans();
    }

    static void StartOnLoans()
    {
        // Row 0 is the bank and row 1 the cooperative, as the repayment form's source names show
        // later.
        Play.Do("call TakeLoan.Loanbutton", "tick TakeLoan.LoanFormRows.0.pick on", "type TakeLoan.LoanFormRows.0.amount 50000",
            "tick TakeLoan.LoanFormRows.1.pick on", "type TakeLoan.LoanFormRows.1.amount 30000", "call TakeLoan.loanForm_Ok_button");
        // The entries answer the details popup one step at a time: Aadhaar number, account number,
        // bank name and branch.
        foreach (var entry in new[] { "123412341234", "5550001", "State Bank", "Main Road" })
        {
            Random.InitState(0);
            Play.Do("type IntilizationOfGameObjecttoJson.loan_insurance_input_for_adhar_no_and_bankdetails_ " + entry, "call TakeLoan.loan_not_proceed_PopUp_ok_btn");
        }
        // After the success popup, starting fattening is asked for again, now with enough cash.
        Play.Do("call TakeLoan.loan_successfull_PopUp_ok_btn", "call Cultivation.CheckAllPlotsArePlanedORNot");
    }

    [Fact]
    public void During_planning_the_loan_form_offers_the_shortfall_and_the_loans_let_fattening_start()
    {
        PlanTenPigs();
        Assert.True(Cultivation.thisObject.applyLoanPopUp.activeSelf);
        Play.Do("call TakeLoan.apply_loan_pop_up_Ok_button", "call TakeLoan.Loanbutton");
        // For the ten pigs the form offers 78800 as the amount to borrow.
        Assert.Equal("loanAmountDisplayText \"78800\"", Play.Text("IntilizationOfGameObjecttoJson.loanAmountDisplayText"));
        Play.Do("call TakeLoan.loanForm_cancel_buton");
        StartOnLoans();
        // 20000 plus 80000 of loans, less the first month's 1100 debit, leaves 98900 with the game
        // in fattening.
        Assert.Equal("fattening 98900", Play.Row("select game_status||' '||cast(cash_available as int) d from dp3_games")["d"]);
        Assert.Equal("10", Play.Row("select count(*) c from dp3_fattening")["c"]);
        Assert.False(Cultivation.thisObject.applyLoanPopUp.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void Take_a_loan_lists_the_sources_and_saves_the_loan_with_its_journal_cash_and_notification()
    {
        Farm();
        Play.Do("call TakeLoan.Loanbutton");
        // Row 3 is the moneylender, with a limit of 10000.
        Assert.Equal("text \"Moneylender\"", Play.Text("TakeLoan.LoanFormRows.3.source.text"));
        Assert.Equal("text \"10000\"", Play.Text("TakeLoan.LoanFormRows.3.limit.text"));
        // changed and Amount_and_total refresh the total after typing. The 1000 typed into the
        // unticked cooperative row still counts, which gives 6000.
        Play.Do("tick TakeLoan.LoanFormRows.3.pick on", "type TakeLoan.LoanFormRows.3.amount 5000", "call TakeLoan.changed TakeLoan.LoanFormRows.3",
            "type TakeLoan.LoanFormRows.1.amount 1000", "call TakeLoan.Amount_and_total TakeLoan.LoanFormRows.1");
        Assert.Equal("totalText \"6000\"", Play.Text("TakeLoan.totalText"));
        Random.InitState(0);
        // Seed 0 keeps the random approval from refusing this loan.
        Play.Do("call TakeLoan.loanForm_Ok_button");
        Assert.True(TakeLoan.thisObject.loan_successfull_PopUp.activeSelf);
        var loan = Play.Row("select * from dp3_loan");
        // Source 7 is the moneylender: the 5000 borrowed is owed as 5150 and the loan is open.
        Assert.Equal(new[] { "7", "5000", "5150", "0" }, new[] { loan["iddp2_loan_source"], loan["amount"], loan["outstanding_amt"], loan["loan_closed"] });
        // Cash rises by the ticked 5000 only, from 20000 to 25000.
        Assert.Equal("25000", Cash());
        // The loan is recorded in the journal as a credit on account 23007.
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
        // The errors come in the order of the checks: no ticked row, then a ticked row with no
        // amount.
        Play.Do("call TakeLoan.Loanbutton", "call TakeLoan.loanForm_Ok_button");
        Assert.Equal("errorText \"atleast_onerow\"", Play.Text("TakeLoan.errorText"));
        Play.Do("tick TakeLoan.LoanFormRows.3.pick on", "call TakeLoan.loanForm_Ok_button");
        Assert.Equal("errorText \"forget_loanamount\"", Play.Text("TakeLoan.errorText"));
        // Typing 12000 against the 10000 limit shows less_amount as soon as the row changes, and
        // pressing OK then shows limit_exceed.
        Play.Do("type TakeLoan.LoanFormRows.3.amount 12000", "call TakeLoan.changed TakeLoan.LoanFormRows.3");
        Assert.Equal("errorText \"less_amount\"", Play.Text("TakeLoan.errorText"));
        Play.Do("call TakeLoan.loanForm_Ok_button");
        Assert.Equal("errorText \"limit_exceed\"", Play.Text("TakeLoan.errorText"));
        Play.Do("type TakeLoan.LoanFormRows.3.amount 8000");
        // Seed 1 leads to the refusal popup: no loan is saved and cash stays at 20000.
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
        // A bank row of 20000 next to a moneylender row of 5000. The form asks for the Aadhaar
        // number before any loan is saved.
        Play.Do("call TakeLoan.Loanbutton", "tick TakeLoan.LoanFormRows.0.pick on", "type TakeLoan.LoanFormRows.0.amount 20000",
            "tick TakeLoan.LoanFormRows.3.pick on", "type TakeLoan.LoanFormRows.3.amount 5000", "call TakeLoan.loanForm_Ok_button");
        Assert.Equal("loan_n_insuranc_not_proceed_pop_UP_text \"aadhar_ask\"", Play.Text("IntilizationOfGameObjecttoJson.loan_n_insuranc_not_proceed_pop_UP_text"));
        Assert.Equal("0", Play.Row("select count(*) c from dp3_loan")["c"]);
        // A four-digit Aadhaar number is rejected with lbl_err_aadhar; the twelve-digit one below
        // is accepted.
        Play.Do("type IntilizationOfGameObjecttoJson.loan_insurance_input_for_adhar_no_and_bankdetails_ 1234", "call TakeLoan.loan_not_proceed_PopUp_ok_btn");
        Assert.Equal("loan_n_insurance_err_txt \"lbl_err_aadhar\"", Play.Text("IntilizationOfGameObjecttoJson.loan_n_insurance_err_txt"));
        foreach (var entry in new[] { "123412341234", "5550001", "State Bank", "Main Road" })
        {
            Random.InitState(0);
            Play.Do("type IntilizationOfGameObjecttoJson.loan_insurance_input_for_adhar_no_and_bankdetails_ " + entry, "call TakeLoan.loan_not_proceed_PopUp_ok_btn");
        }
        // All four answers are saved together on the farm family row.
        Assert.Equal("123412341234 5550001 State Bank Main Road", Play.Row("select aadhar_no||' '||bankaccount_no||' '||bank_name||' '||bank_branch d from dp2_farm_family")["d"]);
        // The bank's 20000 is owed as 20150, and cash is 20000 plus both loans.
        Assert.Equal("20150", Play.Row("select outstanding_amt from dp3_loan where iddp2_loan_source = 1")["outstanding_amt"]);
        Assert.Equal("45000", Cash());
        Play.NoErrors();
    }
}

/// <summary>
/// Pays back the loans that LoanTests.Fattening leaves: 50000 to the bank and 30000 to the
/// cooperative.
/// </summary>
public class RepaymentTests
{
    /// <summary>
    /// Reads the text inside the given column of repayment row i: column 1 holds the source name
    /// and column 4 the outstanding amount.
    /// </summary>
    static string Row(int i, int child) { return IntilizationOfGameObjecttoJson.thiobject.repaymentForm_Rows[i].transform.GetChild(child).GetChild(0).GetComponent<UnityEngine.UI.Text>().text; }

    [Fact]
    public void Repaying_lowers_the_outstanding_closes_a_paid_loan_and_takes_the_cash()
    {
        LoanTests.Fattening();
        Play.Do("call LoanRepayment.loanrepayment_btn");
        Assert.True(IntilizationOfGameObjecttoJson.thiobject.repaymentForm.activeSelf);
        // Right after borrowing, 50375 is owed to the bank and 30250 to the cooperative.
        Assert.Equal(new[] { "Bank", "50375", "Cooperative Society", "30250" }, new[] { Row(0, 1), Row(0, 4), Row(1, 1), Row(1, 4) });
        // Column 0 is the tick box and column 5 the amount: 20000 of the bank loan and all of the
        // cooperative loan are paid.
        Play.Do("tick IntilizationOfGameObjecttoJson.repaymentForm_Rows.0.0 on", "type IntilizationOfGameObjecttoJson.repaymentForm_Rows.0.5 20000",
            "tick IntilizationOfGameObjecttoJson.repaymentForm_Rows.1.0 on", "type IntilizationOfGameObjecttoJson.repaymentForm_Rows.1.5 30250",
            "call LoanRepayment.loanRepaymentForm_OK_btn");
        Assert.True(IntilizationOfGameObjecttoJson.thiobject.loanRepaymentapplied_successfully_popUp.activeSelf);
        // 50375 less 20000 leaves 30375 open at the bank, while the cooperative loan drops to 0
        // and is closed.
        Assert.Equal("30375 0, 0 1", Play.Row("select group_concat(cast(outstanding_amt as int)||' '||loan_closed, ', ') d from dp3_loan")["d"]);
        Assert.Equal("2", Play.Row("select count(*) c from dp3_repayment")["c"]);
        // The two payments, 20000 + 30250 = 50250, appear as journal debits and on the scoreboard,
        // and cash falls from 98900 to 48650.
        Assert.Equal("50250", Play.Row("select sum(amount) s from dp3_journal where transaction_type = 'debit' and iddp1_accounts in (23101, 23102)")["s"]);
        Assert.Equal("48650 50250", Play.Row("select cast(g.cash_available as int)||' '||cast(s.repayment as int) d from dp3_games g, dp3_main_scoreboard s")["d"]);
        // Adds a header row and a template row under the form's rows, so the close below can be
        // checked to leave each of them with its cell.
        var rows = Play.KeptRows(LoanRepayment.thisObject.rows_parent);
        Play.Do("call LoanRepayment.loanRepayment_successfull_PopUp_ok_btn");
        Play.KeepCells(rows);
        Assert.False(IntilizationOfGameObjecttoJson.thiobject.repaymentForm.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void Repaying_needs_a_ticked_row_an_amount_within_the_outstanding_and_the_cash()
    {
        LoanTests.Fattening();
        Play.Do("call LoanRepayment.loanrepayment_btn", "call LoanRepayment.loanRepaymentForm_OK_btn");
        Assert.Equal("errorText \"checkbox_err\"", Play.Text("LoanRepayment.errorText"));
        Play.Do("tick IntilizationOfGameObjecttoJson.repaymentForm_Rows.0.0 on", "call LoanRepayment.loanRepaymentForm_OK_btn");
        Assert.Equal("errorText \"enter_value\"", Play.Text("LoanRepayment.errorText"));
        // 50376 is one more than the 50375 owed to the bank.
        Play.Do("type IntilizationOfGameObjecttoJson.repaymentForm_Rows.0.5 50376", "call LoanRepayment.loanRepaymentForm_OK_btn");
        Assert.Equal("errorText \"osamount_err\"", Play.Text("LoanRepayment.errorText"));
        var rows = Play.KeptRows(LoanRepayment.thisObject.rows_parent);
        Play.Do("call LoanRepayment.loanRepaymentForm_Cancel_btn");
        Play.KeepCells(rows);
        // After a plot sale through the player icon, paying the full 50375 must show the no-cash
        // popup and save no repayment.
        Play.Do("call Playericon.click_player", "call Playericon.disp_sell_popup",
            "type Playericon.plot_area 8", "type Playericon.plot_value 60000", "call Playericon.save_asset_details",
            "call LoanRepayment.loanrepayment_btn", "tick IntilizationOfGameObjecttoJson.repaymentForm_Rows.0.0 on",
            "type IntilizationOfGameObjecttoJson.repaymentForm_Rows.0.5 50375", "call LoanRepayment.loanRepaymentForm_OK_btn");
        Assert.True(IntilizationOfGameObjecttoJson.thiobject.nocash_popup.activeSelf);
        Assert.Equal("0", Play.Row("select count(*) c from dp3_repayment")["c"]);
        Play.NoErrors();
    }
}
