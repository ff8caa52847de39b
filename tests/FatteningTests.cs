/*
 * Drives the game scene through Play's typed commands and checks the guide, shed planning, the pig
 * count popup, the start of fattening and the month clock against the screen and the SQLite rows.
 * Most tests build a player with Play.Profile, start a game with Play.NewGame and close the guide
 * before planning, because the first test shows that planning does not start while the guide is
 * open. Cost and cash figures below rest on the 20000 cash that Play.Profile types into the asset
 * form.
 */
using UnityEngine;
using Xunit;

/// <summary>The game scene's planning and fattening jobs: guide, plan, start, clock.</summary>
public class FatteningTests
{
    /// <summary>
    /// Reads the text the guide dialogue shows now; the expected values are the short names of rows
    /// in dp1_tutorial_messages.
    /// </summary>
    static string Guide() { return dialouges.thisobject.dialouge_Text.text; }
    /// <summary>
    /// Shortcut to the scene's singleton that holds the canvases, panels and texts the asserts
    /// check.
    /// </summary>
    static IntilizationOfGameObjecttoJson Igo { get { return IntilizationOfGameObjecttoJson.thiobject; } }

    [Fact]
    public void Guide_steps_through_the_buttons_and_blocks_the_game_buttons_until_closed()
    {
        Play.Profile();
        Play.NewGame();
        // A new game opens the guide on its first message, and "yes" moves it on to the button
        // descriptions.
        Assert.Equal("tut_msg1", Guide());
        Play.Do("call dialouges.yes_btn", "wait 1");
        Assert.Equal("btn_des_1", Guide());
        Play.Do("call dialouges.next_btn", "wait 1");
        Assert.Equal("btn_des_2", Guide());
        // "previous" steps back from btn_des_2 to btn_des_1, and StartPlaning called with the
        // guide still open must leave start_crop_Planing false.
        Play.Do("call dialouges.previous_btn", "wait 1", "call CropPlanning.StartPlaning");
        Assert.Equal("btn_des_1", Guide());
        Assert.False(CropPlanning.thisObject.start_crop_Planing);

        // Closing the guide hides both its canvas and the next season button; the tutorial button
        // then brings the guide back.
        Play.Do("call close_dialouges.clse_dialouge_box");
        Assert.False(Igo.guider_canvas.activeSelf);
        Assert.False(Igo.next_season_btn.activeSelf);
        Play.Do("call Tutorial_btn.tutorial_button", "wait 1");
        Assert.True(Igo.guider_canvas.activeSelf);
        // Answering "no" closes the guide, after which StartPlaning does take effect.
        Play.Do("call dialouges.no_btn", "call CropPlanning.StartPlaning");
        Assert.False(Igo.guider_canvas.activeSelf);
        Assert.True(CropPlanning.thisObject.start_crop_Planing);
        Play.NoErrors();
    }

    [Fact]
    public void Guide_leaves_out_inactive_messages_and_reaches_its_end()
    {
        Play.Profile();
        // With btn_des_2 switched off before the game starts, "next" goes from btn_des_1 straight
        // to btn_des_3.
        SqliteManager.thisObject.insertquery("update dp1_tutorial_messages set is_active = 0 where short_name = 'btn_des_2'");
        Play.NewGame();
        Play.Do("call dialouges.yes_btn", "wait 1", "call dialouges.next_btn", "wait 1");
        Assert.Equal("btn_des_3", Guide());
        // Eight more steps after btn_des_3 reach des_end, so "next" alone takes the guide to its
        // end.
        for (int i = 0; i < 8; i++) Play.Do("call dialouges.next_btn", "wait 1");
        Assert.Equal("des_end", Guide());
        Play.NoErrors();
    }

    [Fact]
    public void Planning_two_sheds_shows_each_sheds_own_cost_and_saves_the_kept_mapping()
    {
        Play.Profile();
        // Adds Shed 2 with a capacity of 6 before the game starts, so the plot list holds two
        // sheds.
        Play.SecondShed();
        Play.NewGame();
        // Shed 1 gets 2 pigs of the first breed and Shed 2 gets 3 of the second, with the guide
        // closed before each shed is picked.
        Play.Do("call close_dialouges.clse_dialouge_box", "call CropPlanning.StartPlaning", "call close_dialouges.clse_dialouge_box",
            "pick AddPlotsInPlotDisplyList.PlotList 1", "call AddPlotsInPlotDisplyList.particular_plot_id",
            "call CropManager.CropsButton_script.0.select_crop CropManager.pig_types.0", "type pig_count_popup.pig_cnt 2", "call pig_count_popup.pig_count_input",
            "call close_dialouges.clse_dialouge_box", "pick AddPlotsInPlotDisplyList.PlotList 2", "call AddPlotsInPlotDisplyList.particular_plot_id",
            "call CropManager.CropsButton_script.1.select_crop CropManager.pig_types.1", "type pig_count_popup.pig_cnt 3", "call pig_count_popup.pig_count_input");
        // The total over both sheds is 30000, and the board shows it with a thousands separator.
        Assert.Equal("30000", PostJSON.thisObject.cost);
        Assert.Equal("30,000", DisplayTextInCroppingGameBoard.thisObject.DisplayCostText.text);

        // Selecting Shed 1 on its own shows only its 18000, so Shed 2's 3 pigs make up the other
        // 12000.
        Play.Do("pick AddPlotsInPlotDisplyList.PlotList 1", "call AddPlotsInPlotDisplyList.particular_plot_id");
        Assert.Equal("18000", PostJSON.thisObject.cost);
        // With Shed 1's mapping deleted, asking to plan again still offers to save, because Shed 2
        // is still mapped.
        Play.Do("call MapButton.deletdMapFromPlot", "call CropPlanning.StartPlaning");
        Assert.True(CropPlanning.thisObject.savePlan_PopUp.activeSelf);
        Play.Do("call CropPlanning.saveCropPlan_Yes_button");
        // n counts every planning row, so this one query proves that only the kept mapping was
        // saved: Shed 2 with 3 pigs of type 2.
        var plan = Play.Row("select p.*, fa.asset_name, (select count(*) from dp3_planning) n from dp3_planning p join dp2_family_asset fa on fa.iddp2_family_assets = p.iddp2_family_asset");
        Assert.Equal(new[] { "1", "Shed 2", "2", "3" }, new[] { plan["n"], plan["asset_name"], plan["iddp1_pig_type"], plan["no_of_piglets"] });
        Assert.Equal("planning", Play.Row("select game_status from dp3_games")["game_status"]);
        Play.NoErrors();
    }

    [Fact]
    public void Sheds_six_to_eight_show_their_own_plan_figures()
    {
        Play.Profile();
        // Adds Sheds 2 to 8. The loop checks the last three, whose figures must be their own and
        // not another shed's.
        Play.Sheds(8);
        Play.NewGame();
        Play.Do("call close_dialouges.clse_dialouge_box", "call CropPlanning.StartPlaning", "call close_dialouges.clse_dialouge_box",
            "pick AddPlotsInPlotDisplyList.PlotList 1", "call AddPlotsInPlotDisplyList.particular_plot_id",
            "call CropManager.CropsButton_script.0.select_crop CropManager.pig_types.0", "type pig_count_popup.pig_cnt 2", "call pig_count_popup.pig_count_input");
        foreach (var shed in new[] { "6", "7", "8" })
        {
            // Each pass maps one pig to the shed, selects Shed 1 with its 2 pigs, and then selects
            // the shed again, so any figures left over from Shed 1 would show.
            Play.Do("call close_dialouges.clse_dialouge_box", "pick AddPlotsInPlotDisplyList.PlotList " + shed, "call AddPlotsInPlotDisplyList.particular_plot_id",
                "call CropManager.CropsButton_script.0.select_crop CropManager.pig_types.0", "type pig_count_popup.pig_cnt 1", "call pig_count_popup.pig_count_input",
                "call close_dialouges.clse_dialouge_box", "pick AddPlotsInPlotDisplyList.PlotList 1", "call AddPlotsInPlotDisplyList.particular_plot_id",
                "pick AddPlotsInPlotDisplyList.PlotList " + shed, "call AddPlotsInPlotDisplyList.particular_plot_id");
            // For one pig the cost is 9000 and the revenue 12000, and the income of 3000 is their
            // difference.
            Assert.Equal(new[] { "1", "9000", "12000", "3000" }, new[] { Igo.pi_plan_no_pigs_text.text, Igo.pi_plan_cost_pigs_text.text,
                Igo.pi_plan_revenue_pigs_text.text, Igo.pi_plan_income_pigs_text.text });
        }
        Play.NoErrors();
    }

    [Fact]
    public void Pig_selection_names_each_breed_and_fills_the_buttons_when_the_list_has_a_breed_more()
    {
        Play.Profile();
        // A third breed is added to the table. The crop buttons must still hold desi and tnd, and
        // the selection screen's labels must show their keys.
        SqliteManager.thisObject.insertquery("insert into dp1_pig_type (iddp1_pig_type,name,short_name) values (3,'Large Black','lb')");
        Play.NewGame();
        Assert.Equal(new[] { "desi", "tnd" }, System.Array.ConvertAll(CropManager.thisObject.CropsButton_script, b => b.crop_shrtName));
        Play.Do("open LanguagePigSelection");
        var pigs = Object.FindObjectOfType<LanguagePigSelection>();
        Assert.Equal("lbl_desi", pigs.lbl_desi.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("lbl_tnd", pigs.lbl_tnd.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Play.NoErrors();
    }

    [Fact]
    public void Pig_count_must_be_given_between_one_and_the_capacity_and_a_plan_needs_a_mapping()
    {
        Play.Profile();
        Play.NewGame();
        Play.Do("call close_dialouges.clse_dialouge_box", "call CropPlanning.StartPlaning", "call close_dialouges.clse_dialouge_box",
            "pick AddPlotsInPlotDisplyList.PlotList 1", "call AddPlotsInPlotDisplyList.particular_plot_id",
            "call CropManager.CropsButton_script.0.select_crop CropManager.pig_types.0");
        var error = pig_count_popup.thisObject.error_text_pig_cnt_popup;
        // Each pair is the typed count and the error key expected for it: empty, 0, and 11, which
        // is one more than the 10 pigs LoanTests.PlanTenPigs plans on Shed 1. The popup must stay
        // open each time.
        foreach (var c in new[] { new[] { "", "pig_count" }, new[] { "0", "pig_more" }, new[] { "11", "pig_less10" } })
        {
            Play.Do("type pig_count_popup.pig_cnt " + c[0], "call pig_count_popup.pig_count_input");
            Assert.Equal(c[1], error.text);
            Assert.True(pig_count_popup.thisObject.isActiveAndEnabled);
        }
        // Once the mapping is deleted and the popup closed, nothing is mapped, so StartPlaning
        // shows the not-done popup and not the save popup.
        Play.Do("call MapButton.deletdMapFromPlot", "call pig_count_popup.clos_poup", "call CropPlanning.StartPlaning");
        Assert.True(CropPlanning.thisObject.notdonePlaningPopUp.activeSelf);
        Assert.False(CropPlanning.thisObject.savePlan_PopUp.activeSelf);
        // Leaving planning unfinished and then asking to start fattening shows the plan-your-pigs
        // prompt, and no planning row is written.
        Play.Do("call CropPlanning.notdonePlaning_yesbutton", "call Cultivation.CheckAllPlotsArePlanedORNot");
        Assert.True(Igo.plan_ur_pigs_to_start_faternin.activeSelf);
        Assert.Equal("0", Play.Row("select count(*) c from dp3_planning")["c"]);
        Play.NoErrors();
    }

    [Fact]
    public void Starting_fattening_adds_the_pigs_books_a_month_of_consumption_and_shows_the_clock()
    {
        // Starts one Desi pig on Shed 1 with the profile's 20000 cash.
        Play.StartFattening();
        // Starting adds one fattening row, active and at weight 20.
        Assert.Equal("1", Play.Row("select count(*) c from dp3_fattening where is_active = 1 and weight = 20")["c"]);
        var game = Play.Row("select * from dp3_games");
        Assert.Equal("fattening", game["game_status"]);
        // 20000 less the 1100 debit on account 98088 leaves 18900, and the same figure is in the
        // game row, the scoreboard and the board text.
        Assert.Equal(18900, float.Parse(game["cash_available"]));
        Assert.Equal(1100, float.Parse(Play.Row("select amount from dp3_journal where iddp1_accounts = 98088 and transaction_type = 'debit'")["amount"]));
        Assert.Equal("1", Play.Row("select count(*) c from dp8_notifications where situation1 = 'fattening'")["c"]);
        Assert.Equal(18900, float.Parse(Play.Row("select cash from dp3_main_scoreboard where is_active = 1")["cash"]));
        Assert.Equal("18,900", DisplayTextInCultivationGameBoard.thisObject.cultivation_gameboard_DiaplayCashText.text);
        Assert.True(Igo.clock.activeSelf);
        Assert.True(Cultivation.thisObject.CultivationFlag);
        Play.NoErrors();
    }

    [Fact]
    public void Starting_fattening_on_a_rented_shed_updates_the_scoreboard()
    {
        Play.Profile();
        // Shed 1 is made rented before the new game, and the scoreboard cash must still come out
        // at 18900, as for an owned shed.
        SqliteManager.thisObject.insertquery("update dp2_profile_asset set ownership = 'Rent/lease' where asset_name = 'Shed 1'");
        Play.NewGame();
        Play.Plan();
        Play.Do("call Cultivation.CheckAllPlotsArePlanedORNot", "call close_dialouges.clse_dialouge_box");
        Assert.Equal(18900, float.Parse(Play.Row("select cash from dp3_main_scoreboard where is_active = 1")["cash"]));
        Assert.True(Igo.cultivationgameBoard.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void Start_asks_for_a_loan_when_short_of_cash_and_confirms_a_partial_plan()
    {
        // Two pigs cost more than the cash, so the start stops at the loan popup asking for 6800,
        // and the game stays in planning.
        Play.StartFattening(2);
        Assert.True(Cultivation.thisObject.applyLoanPopUp.activeSelf);
        Assert.Equal("6800", PostJSON.thisObject.loan_amount);
        Assert.Equal("planning", Play.Row("select game_status from dp3_games")["game_status"]);

        // A fresh launch with two sheds and only Shed 1 planned, so starting asks the player to
        // confirm a partial plan.
        Play.Profile();
        Play.SecondShed();
        Play.NewGame();
        Play.Plan();
        Play.Do("call Cultivation.CheckAllPlotsArePlanedORNot");
        Assert.True(Cultivation.thisObject.confirmation_pop_UP_box_Text2.activeSelf);
        // Cancelling leaves fattening off and resets Shed 1's mapping to "-1", which is why Plan
        // runs again before continuing.
        Play.Do("call Cultivation.cancel_button");
        Assert.False(Cultivation.thisObject.CultivationFlag);
        Assert.Equal("-1", Igo.Plots[0].GetComponent<CropPlanId>().Mapped_crp_ID);
        Play.Plan();
        Play.Do("call Cultivation.CheckAllPlotsArePlanedORNot", "call Cultivation.continue_button");
        Assert.Equal("fattening", Play.Row("select game_status from dp3_games")["game_status"]);
        Play.NoErrors();
    }

    [Fact]
    public void Clock_turns_a_month_charging_the_consumption_and_a_new_year_after_December()
    {
        Play.Profile();
        // Picks season index 9 in the new game form. From there the two clock waits below bring
        // the counter to 12 and then to 1 of the next financial year.
        Play.Do("call MainMenu.NewgameButton", "pick selectYearAndSeson.selectseason 9", "call selectYearAndSeson.Ok_button", "wait 1");
        Play.Plan();
        Play.Do("call Cultivation.CheckAllPlotsArePlanedORNot", "call close_dialouges.clse_dialouge_box");
        // Saves the procurement, vaccine and feeding practices before insurance is declined and
        // the clock is waited on.
        Play.Practice("gud_pratices_Procurement_btn");
        Play.Practice("gud_pratices_Vaccine_btn");
        Play.Practice("gud_pratices_Feeding_btn");
        // Reads emx from the consumption row together with the game's cash, so one month's charge
        // can be compared with the drop in cash.
        const string q = "select g.cash_available, g.iddp1_fin_yr, c.emx from dp3_games g join dp3_player_consumption c on c.iddp3_games = g.iddp3_games";
        var before = Play.Row(q);
        Play.Do("call Insurance.ask_for_insurance_pop_no_btn", "wait 20");
        // After the first wait the counter stands at 12 and nothing has been charged yet.
        Assert.Equal(0, Clock_.thisGameObject.curent_month);
        Assert.Equal(12, Clock_.thisGameObject.mnth_cntr);
        Assert.Equal(before, Play.Row(q));
        Play.Do("wait 20");
        var after = Play.Row(q);
        // The second wait brings month 1 of the next financial year, and the new year id is stored
        // both in the game row and in PlayerPrefs.
        Assert.Equal(1, Clock_.thisGameObject.mnth_cntr);
        Assert.Equal((int.Parse(before["iddp1_fin_yr"]) + 1).ToString(), after["iddp1_fin_yr"]);
        Assert.Equal(after["iddp1_fin_yr"], PlayerPrefs.GetString("year_id"));
        // The rise in emx is the month's consumption, and the cash must drop by exactly that
        // amount.
        float month = float.Parse(after["emx"]) - float.Parse(before["emx"]);
        Assert.True(month > 0);
        Assert.Equal(float.Parse(before["cash_available"]) - month, float.Parse(after["cash_available"]));
        Play.NoErrors();
    }
}
