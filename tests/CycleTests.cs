/*
 * Drives the pig fattening cycle through scripted UI steps and checks the popups, scene objects
 * and database rows that result. Most tests start a fresh game with Play helpers and seed Unity's
 * random generator just before the first procurement, so the monthly sickness and death draws
 * repeat. Buttons are pressed by name with Play.Do, and tables are read with Play.Row. Igo, Cash
 * and Count shorten the lookups the tests share, TwoSheds builds a two-shed setup reused by three
 * tests, and every test ends with Play.NoErrors.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs during a fattening cycle: good practices, external attacks, insurance and claims. Seeds fix the monthly draws.</summary>
public class CycleTests
{
    /// <summary>
    /// Getter re-reads the static instance on each use, so after a fresh game the assertions see
    /// the current object that holds most popups.
    /// </summary>
    static IntilizationOfGameObjecttoJson Igo { get { return IntilizationOfGameObjecttoJson.thiobject; } }
    /// <summary>
    /// Parses cash_available from the dp3_games row as a float, so tests compare it with literals
    /// such as 16200.
    /// </summary>
    static float Cash() { return float.Parse(Play.Row("select cash_available from dp3_games")["cash_available"]); }
    /// <summary>
    /// Callers pass a table name plus an optional where clause, e.g. "dp3_fattening where is_dead =
    /// 1"; the count is returned as a string and compared with "0" or "1".
    /// </summary>
    static string Count(string sql) { return Play.Row("select count(*) c from " + sql)["c"]; }

    [Fact]
    public void Procurement_names_and_places_the_pigs_feeding_grows_them_and_cleaning_cleans_the_shed()
    {
        Play.StartFattening();
        // The seed is set after setup, so the draws from procurement onwards are fixed and the
        // later assertions depend on them.
        Random.InitState(2);
        // The pick step sets child 2 of child 6 in the form's first row to 2 before saving; the
        // wait lets the success popup appear.
        Play.Do("call GudPratice.gud_pratices_Procurement_btn", "pick IntilizationOfGameObjecttoJson.good_Pratices_Form_Rows.0.6.2 2",
            "call GudPratice.goodPratice_save_Button", "wait 3");
        Assert.True(Igo.goodpraticesSuccessfully_PopUp.activeSelf);
        Play.Do("call GudPratice.gud_pratice_successfullyPoP_Up_Ok_btn");
        // The scene pig is tagged with the name "Rani 1", while the next line shows dp3_fattening
        // storing only the number "3".
        Assert.Equal("Rani 1", Cultivation.thisObject.plots_crops_parents[0].GetComponent<Cropharvesting>().crops[0].GetComponent<pig_tag>().pigName);
        Assert.Equal("3", Play.Row("select pig_name from dp3_fattening")["pig_name"]);
        // Procurement is journalled at 2700, and cash then stands at 16200.
        Assert.Equal(2700, float.Parse(Play.Row("select amount from dp3_journal where iddp1_accounts = 23200")["amount"]));
        Assert.Equal(16200, Cash());
        // Procurement ends with the insurance offer open; later tests answer it with the yes or no
        // button.
        Assert.True(Igo.ask_for_insurance_popUp.activeSelf);

        // One feeding lifts weight above 20 and sets pig_age to 3, and cash falls from 16200 to
        // 15570, a charge of 630.
        Play.Practice("gud_pratices_Feeding_btn");
        var pig = Play.Row("select weight, pig_age from dp3_fattening");
        Assert.True(float.Parse(pig["weight"]) > 20);
        Assert.Equal("3", pig["pig_age"]);
        Assert.Equal(15570, Cash());
        Play.Do("call GudPratice.gud_pratices_cleaning_btn", "wait 3");
        // The practice rows are captured while the success popup is open and handed to KeepCells
        // after its OK and again after the cancel.
        var rows = Play.KeptRows(GudPratice.thisObject.row_parent);
        Play.Do("call GudPratice.gud_pratice_successfullyPoP_Up_Ok_btn");
        Play.KeepCells(rows);
        // Exactly one cleaning notification must exist for Shed 1.
        Assert.Equal("1", Count("dp8_notifications where description = 'Cleaning applied on Shed 1.'"));
        Play.Do("call GudPratice.gud_pratices_Vaccine_btn");
        Assert.True(Igo.good_Pratices_Form.activeSelf);
        Play.Do("call GudPratice.gud_pratice_cancelbutton");
        Play.KeepCells(rows);
        Assert.False(Igo.good_Pratices_Form.activeSelf);
        // Opening and cancelling the vaccine form must leave no dp3_player_pop row with id 3.
        Assert.Equal("0", Count("dp3_player_pop where iddp1_pop = 3"));
        Play.NoErrors();
    }

    [Fact]
    public void Practices_refuse_before_procurement_with_no_row_ticked_a_second_feed_and_medicine_for_no_sick_pig()
    {
        Play.StartFattening();
        Random.InitState(2);
        // After the form is cancelled the procurement icon still shows, so procurement counts as
        // not done.
        Play.Do("call GudPratice.gud_pratices_Procurement_btn", "call GudPratice.gud_pratice_cancelbutton");
        Assert.True(Igo.procurement_icon.activeSelf);
        // Before procurement, feeding, vaccine and medicine all open the same refusal popup, and
        // its text key names the step that is missing.
        foreach (var p in new[] { new[] { "Feeding", "no_feed" }, new[] { "Vaccine", "no_vaccine" }, new[] { "Medicine", "no_medicine" } })
        {
            Play.Do("call GudPratice.gud_pratices_" + p[0] + "_btn");
            Assert.Equal(p[1], Igo.no_feed_r_vacin_r_med_popup_text.text);
        }
        Play.Practice("gud_pratices_Procurement_btn");
        // With no sick pig recorded, medicine opens the nothing-to-medicate popup instead of the
        // form.
        Play.Do("call GudPratice.gud_pratices_Medicine_btn");
        Assert.True(Igo.no_medication_to_apply_popup.activeSelf);
        // Unticking the main checkbox and passing it to chk_all leaves no row selected, so saving
        // the vaccine form shows err_msg instead of applying it.
        Play.Do("call GudPratice.no_medication_popup_ok_btn", "call GudPratice.gud_pratices_Vaccine_btn", "tick IntilizationOfGameObjecttoJson.gudpractice_main_chk off",
            "call GudPratice.chk_all IntilizationOfGameObjecttoJson.gudpractice_main_chk", "call GudPratice.goodPratice_save_Button");
        Assert.Equal("err_msg", GudPratice.thisObject.erroTxt.GetComponent<UnityEngine.UI.Text>().text);
        Play.Do("call GudPratice.gud_pratice_cancelbutton");
        Play.Practice("gud_pratices_Feeding_btn");
        // A feeding straight after a completed one is refused with the repeat popup.
        Play.Do("call GudPratice.gud_pratices_Feeding_btn");
        Assert.True(Igo.feedrepeat_popup.activeSelf);
        Assert.Equal("1", Count("dp3_player_pop where iddp1_pop = 2"));
        Assert.Equal("0", Count("dp3_player_pop where iddp1_pop in (3, 4)"));
        Play.NoErrors();
    }

    [Fact]
    public void Feed_reminder_opens_feeding_and_refusing_it_ends_the_cycle()
    {
        Play.StartFattening();
        Random.InitState(2);
        Play.Practice("gud_pratices_Procurement_btn");
        Play.Practice("gud_pratices_Vaccine_btn");
        // Declining insurance and waiting 34 brings up the monthly feed reminder.
        Play.Do("call Insurance.ask_for_insurance_pop_no_btn", "wait 34");
        Assert.True(Igo.every_mnth_feedPopup.activeSelf);
        Play.Do("call GudPratice.yes_btn_feed_your_apply_btn");
        Assert.True(Igo.good_Pratices_Form.activeSelf);
        // Feeding through the reminder keeps the cycle alive, and the clock reads month 1 when the
        // next reminder appears after another wait of 34.
        Play.Do("call GudPratice.goodPratice_save_Button", "wait 3", "call GudPratice.gud_pratice_successfullyPoP_Up_Ok_btn", "wait 34");
        Assert.Equal(1, Clock_.thisGameObject.curent_month);
        Assert.True(Igo.every_mnth_feedPopup.activeSelf);
        // Refusing the feed marks the pig dead: the all-dead panel shows, the clock hides and the
        // next-season button appears.
        Play.Do("call GudPratice.no_btn_feed_your_apply_btn");
        Assert.True(Igo.all_pigs_dead.activeSelf);
        Assert.False(Igo.clock.activeSelf);
        Assert.True(Igo.next_season_btn.activeSelf);
        Assert.Equal("1", Count("dp3_fattening where is_dead = 1"));
        Play.NoErrors();
    }

    [Fact]
    public void A_sick_pig_is_cured_by_medicine_and_an_untreated_one_dies_ending_the_cycle()
    {
        Play.StartFattening();
        // Seed 1 makes the vaccine step report Moti 1 sick, and the popup stops the clock until
        // its OK is pressed.
        Random.InitState(1);
        Play.Practice("gud_pratices_Procurement_btn");
        Play.Practice("gud_pratices_Vaccine_btn");
        Assert.True(ExternalAttacks.thisObject.external_attack_alert_sick_popup.activeSelf);
        Assert.Equal("Moti 1 in Shed 1 is sick.", ExternalAttacks.thisObject.external_attack_alert_sick_popup_text.text);
        Assert.True(Clock_.thisGameObject.stopTimeFlag);
        Play.Do("call ExternalAttacks.sick_popup_ok_btn");
        Assert.False(Clock_.thisGameObject.stopTimeFlag);
        Play.Practice("gud_pratices_Medicine_btn");
        Assert.Equal("1", Count("dp3_external_attacks where attack_type = 'sick' and is_medicated = 1"));

        // The game restarts with the same seed, so the same sickness appears, and this time it is
        // left without medicine.
        Play.StartFattening();
        Random.InitState(1);
        Play.Practice("gud_pratices_Procurement_btn");
        Play.Practice("gud_pratices_Vaccine_btn");
        Play.Do("call ExternalAttacks.sick_popup_ok_btn");
        Play.Practice("gud_pratices_Feeding_btn");
        // A wait of 40 carries the untreated pig into month 2, where a dead attack is recorded and
        // the cycle ends with the clock stopped.
        Play.Do("call Insurance.ask_for_insurance_pop_no_btn", "wait 40");
        Assert.Equal("1", Count("dp3_external_attacks where attack_type = 'dead' and month = 2"));
        Assert.True(Igo.all_pigs_dead.activeSelf);
        Assert.True(Igo.next_season_btn.activeSelf);
        Assert.True(Clock_.thisGameObject.stopTimeFlag);
        Play.Do("call NextSeason.nextSeason_btn", "call message_system.message_btn_clck");
        // Diary entries are the objects tagged msg_text, and the message text sits in the third
        // child of each.
        var diary = System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("msg_text"), r => r.transform.GetChild(2).GetComponent<UnityEngine.UI.Text>().text);
        Assert.Contains("Moti 1 in Shed 1 is sick.", diary);
        Assert.Contains("Moti 1 in Shed 1 is dead.", diary);
        Play.NoErrors();
    }

    /// <summary>One pig planned on Shed 1 and two on Shed 2, fattening started on enough cash, and the pigs procured under the given seed.</summary>
    static void TwoSheds(int seed)
    {
        Play.Profile();
        Play.SecondShed();
        Play.NewGame();
        // Plot 1 gets one pig and plot 2 gets two pigs of the first pig type, and the plan is then
        // saved with the yes button.
        Play.Do("call close_dialouges.clse_dialouge_box", "call CropPlanning.StartPlaning", "call close_dialouges.clse_dialouge_box",
            "pick AddPlotsInPlotDisplyList.PlotList 1", "call AddPlotsInPlotDisplyList.particular_plot_id",
            "call CropManager.CropsButton_script.0.select_crop CropManager.pig_types.0", "type pig_count_popup.pig_cnt 1", "call pig_count_popup.pig_count_input",
            "call close_dialouges.clse_dialouge_box", "pick AddPlotsInPlotDisplyList.PlotList 2", "call AddPlotsInPlotDisplyList.particular_plot_id",
            "call CropManager.CropsButton_script.0.select_crop CropManager.pig_types.0", "type pig_count_popup.pig_cnt 2", "call pig_count_popup.pig_count_input",
            "call close_dialouges.clse_dialouge_box", "call CropPlanning.StartPlaning", "call CropPlanning.saveCropPlan_Yes_button");
        // Cash is written straight to the database after planning, so procurement of all three
        // pigs is not limited by the starting balance.
        SqliteManager.thisObject.insertquery("update dp3_games set cash_available = 40000");
        Play.Do("call Cultivation.CheckAllPlotsArePlanedORNot", "call Cultivation.continue_button", "call close_dialouges.clse_dialouge_box");
        // The seed is applied only after every setup step, so callers' assertions rest on the
        // draws made from procurement onwards.
        Random.InitState(seed);
        Play.Practice("gud_pratices_Procurement_btn");
        Play.Do("call Insurance.ask_for_insurance_pop_no_btn");
    }

    [Fact]
    public void A_death_among_several_pigs_shows_the_dead_popup_and_its_shed_count()
    {
        TwoSheds(3);
        Assert.True(ExternalAttacks.thisObject.external_attack_alert_dead_popup.activeSelf);
        Assert.EndsWith(" in Shed 2 is dead.", ExternalAttacks.thisObject.external_attack_alert_dead_popup_text.text);
        // The Shed 2 counter falls from its planned two pigs to one.
        Assert.Equal("1", Cultivation.thisObject.num_of_pig_cnt_per_sheds[1].text);
        Play.Do("call ExternalAttacks.dead_popup_ok_btn");
        // The dead popup's OK restarts the clock.
        Assert.False(Clock_.thisGameObject.stopTimeFlag);
        Assert.Equal("1", Count("dp3_fattening where is_dead = 1"));
        Play.NoErrors();
    }

    [Fact]
    public void A_sickness_or_death_reported_for_no_pig_on_the_sheds_leaves_the_clock_running()
    {
        TwoSheds(0);
        Play.Do("call ExternalAttacks.sick_popup_ok_btn");
        // PostJSON flags are set by hand to report pig 9 on Shed 1, which holds only pig 1, and
        // the handlers are then called directly.
        var p = PostJSON.thisObject;
        p.extrnal_atk_sickFlag = "yes";
        p.extrnal_atk_sickPig_no = "9";
        p.extrnal_atk_sickshed_no = "Shed 1";
        Play.Do("call ExternalAttacks.externalAttack_sickness");
        // A report for a pig not found on the shed neither stops the clock nor opens the dead
        // popup.
        Assert.False(Clock_.thisGameObject.stopTimeFlag);
        p.extrnal_atk_deadFlag = "yes";
        p.extrnal_atk_deadPig_no = "9";
        p.extrnal_atk_deadshed_no = "Shed 1";
        Play.Do("call ExternalAttacks.externalAttack_dead");
        Assert.False(Clock_.thisGameObject.stopTimeFlag);
        Assert.False(ExternalAttacks.thisObject.external_attack_alert_dead_popup.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void Pigs_carry_the_names_of_their_numbers_in_the_cycle_on_every_shed_and_in_the_medicine_form()
    {
        TwoSheds(0);
        // Pig numbers run across sheds: Shed 1 holds pig 1, Shed 2 starts at pig 2, and seed 0
        // makes pig 3 sick.
        Assert.Equal("Moti 2", Cultivation.thisObject.plots_crops_parents[1].GetComponent<Cropharvesting>().crops[0].GetComponent<pig_tag>().pigName);
        Assert.Equal("Moti 3 in Shed 2 is sick.", ExternalAttacks.thisObject.external_attack_alert_sick_popup_text.text);
        Play.Do("call ExternalAttacks.sick_popup_ok_btn", "call GudPratice.gud_pratices_Medicine_btn");
        // The sick pig's name sits in child 1 of child 6 of the medicine form's first row.
        Assert.Equal("Moti 3", Igo.good_Pratices_Form_Rows[0].transform.GetChild(6).GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
        Play.NoErrors();
    }

    [Fact]
    public void Insurance_is_bought_after_the_bank_details_and_a_dead_insured_pig_is_claimed()
    {
        Play.StartFattening();
        Random.InitState(3);
        Play.Practice("gud_pratices_Procurement_btn");
        // Yes opens the insurance form, and the policy button followed by topic 7 shows the policy
        // text.
        Play.Do("call Insurance.ask_for_insurance_pop_yes_btn", "call Policy_btn.policy_btn", "call Insurancetext.button_click Insurancetext.topic_7");
        Assert.True(Igo.Insurance_policy_canvas.activeSelf);
        // The info text is split at '[', and its second piece must start with the crop insurance
        // sentence.
        Assert.StartsWith("Crop Insurance reduces", Play.Text("Insurancetext.info_text").Split('[')[1]);
        // With the first row unticked, OK first asks for the aadhar number.
        Play.Do("call Policy_btn.back_btn_policyTextsreen_to_insurance_form", "tick IntilizationOfGameObjecttoJson.InsuranceFormRows.0.0 off", "call Insurance.insuranceForm_OK_btn");
        Assert.Equal("aadhar_ask", Igo.loan_n_insuranc_not_proceed_pop_UP_text.text);
        // A five-digit entry is rejected with the error text.
        Play.Do("type IntilizationOfGameObjecttoJson.loan_insurance_input_for_adhar_no_and_bankdetails_ 12345", "call Insurance.insurance_notProceed_PopUp_ok_btn");
        Assert.True(Igo.loan_n_insurance_err_txt.activeSelf);
        // The same input and OK take, in turn, the aadhar number, account number, bank name and
        // branch; the concatenated dp2_farm_family row checked later shows that order.
        foreach (var entry in new[] { "123456789012", "55501", "Gramin Bank", "Jorhat" })
            Play.Do("type IntilizationOfGameObjecttoJson.loan_insurance_input_for_adhar_no_and_bankdetails_ " + entry, "call Insurance.insurance_notProceed_PopUp_ok_btn");
        // With no row ticked the form still refuses with err_msg and writes no insurance row.
        Assert.Equal("err_msg", Insurance.thisObject.ins_err_txt.GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("0", Count("dp3_insurance"));
        Play.Do("tick IntilizationOfGameObjecttoJson.InsuranceFormRows.0.0 on", "call Insurance.insuranceForm_OK_btn");
        Assert.True(Igo.insuranceSunccessfull_PopUp.activeSelf);
        Assert.Equal("123456789012|55501|Gramin Bank|Jorhat", Play.Row("select aadhar_no || '|' || bankaccount_no || '|' || bank_name || '|' || bank_branch d from dp2_farm_family")["d"]);
        Assert.Equal("1", Count("dp3_fattening where insurance_opted = 1"));
        // A premium of 720 is journalled, and cash falls from 16200 after procurement to 15480.
        Assert.Equal(720, float.Parse(Play.Row("select amount from dp3_journal where iddp1_accounts = 24022")["amount"]));
        Assert.Equal(15480, Cash());
        // Claiming before any insured pig has died finds nothing.
        Play.Do("call Claim_insurance.claimInsurance");
        Assert.True(Igo.claimNot_found_popup.activeSelf);

        var rows = Play.KeptRows(Insurance.thisObject.rows_parent);
        // After a wait of 1 the claim panel lists the dead insured pig with an amount of 3000.
        Play.Do("call Insurance.insurance_succcesfully_PopUp_OK_btn", "wait 1", "call Claim_insurance.claimInsurance");
        Play.KeepCells(rows);
        Assert.True(Igo.insuranceClaim_pannel.activeSelf);
        Assert.Equal("3000", Igo.insuranceClaim_pannel_Rows[0].transform.GetChild(5).GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        // Saving the claim adds the 3000: 15480 + 3000 = 18480, also journalled as a 3000 entry.
        Play.Do("call Claim_insurance.saveInsurance");
        Assert.Equal(18480, Cash());
        Assert.Equal("1", Count("dp3_journal where iddp1_accounts = 75948 and amount = 3000"));
        rows = Play.KeptRows(Claim_insurance.thisObject.rows_parent);
        // Closing the claim popup leaves cash at 18480, so the claim is paid only once.
        Play.Do("call IntilizationOfGameObjecttoJson.saveclaim", "call close_btn.claimsavepopup_ok IntilizationOfGameObjecttoJson.claim_canvas_popup");
        Play.KeepCells(rows);
        Assert.False(Igo.insuranceClaim_pannel.activeSelf);
        Assert.Equal(18480, Cash());
        Play.NoErrors();
    }

    [Fact]
    public void Insurance_button_waits_for_the_fattening_board_then_opens_the_form()
    {
        Play.Profile();
        Play.NewGame();
        Play.Plan();
        // Before the fattening board is reached, the insurance button only shows a message and
        // opens no form.
        Play.Do("call Insurance.insurance_Button");
        Assert.Equal("you cant apply the insurance now.", Igo.msg_to_user.text);
        Play.Do("call Cultivation.CheckAllPlotsArePlanedORNot", "call close_dialouges.clse_dialouge_box");
        Play.Practice("gud_pratices_Procurement_btn");
        Play.Do("call Insurance.ask_for_insurance_pop_no_btn", "call Insurance.insurance_Button");
        Assert.True(Igo.InsuranceForm.activeSelf);
        var rows = Play.KeptRows(Insurance.thisObject.rows_parent);
        // Cancelling the form closes it and leaves the clock running.
        Play.Do("call Insurance.incuranceForm_cancel_btn");
        Play.KeepCells(rows);
        Assert.False(Igo.InsuranceForm.activeSelf);
        Assert.False(Clock_.thisGameObject.stopTimeFlag);
        Play.NoErrors();
    }
}
