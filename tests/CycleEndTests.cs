/*
 * Plays the end of a season from the fattening state that LoanTests.Fattening sets up. It covers
 * the market sale, the cycle-completed and demand-notice popups for loans due, and the move to the
 * next season. HarvestTests reaches the month-eight harvest by letting the clock run. Screens are
 * driven through Play.Do command strings, and Igo gives the popups, forms and rows held by
 * IntilizationOfGameObjecttoJson. Some button calls are wrapped by Play.KeptRows before them and
 * Play.KeepCells after them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CycleEndTests
{
    static IntilizationOfGameObjecttoJson Igo { get { return IntilizationOfGameObjecttoJson.thiobject; } }
    /// <summary>
    /// Reads the text under column i of a row. In the market form, column 0 holds the tick box, 1
    /// the pig number, 2 the breed, 3 the kilograms, 4 the price and 5 the amount.
    /// </summary>
    static string Cell(GameObject row, int i) { return row.transform.GetChild(i).GetChild(0).GetComponent<Text>().text; }

    /// <summary>Fattening on loans, then every pig sold at the market, which closes the season.</summary>
    static void SellAll()
    {
        LoanTests.Fattening();
        // Ticking the global box and passing it to chk_all ticks every row, so the OK sells all
        // pigs.
        Play.Do("call Market.market_button", "tick Market.checkBoxGlobal on", "call Market.chk_all Market.checkBoxGlobal", "call Market.marketForm_okButton");
    }

    [Fact]
    public void The_market_lists_the_live_pigs_and_sells_the_ticked_ones()
    {
        LoanTests.Fattening();
        Play.Do("call Market.market_button");
        Assert.True(Igo.MarketForm.activeSelf);
        // A get command returns the label's name and then its text in quotes. Here the label holds
        // its own key.
        Assert.Equal("lbl_transport \"lbl_transport\"", Play.Do("open LanguageMarketPanel", "get LanguageMarketPanel.lbl_transport"));
        var rows = Igo.Rows_of_MarketForm;
        // Ten live pigs give ten rows. The first is pig 1, breed Desi, 20 kg.
        Assert.Equal(10, rows.Length);
        Assert.Equal(new[] { "1", "Desi", "20" }, new[] { Cell(rows[0], 1), Cell(rows[0], 2), Cell(rows[0], 3) });
        var price = Cell(rows[0], 4);
        // The amount is kilograms times the price per kg. At a price of 150 the row would show
        // 3000.
        Assert.Equal((20 * int.Parse(price)).ToString(), Cell(rows[0], 5));
        Play.Do("call Market.marketForm_okButton");
        // OK with no row ticked is refused with err_msg.
        Assert.Equal("erroTxt \"err_msg\"", Play.Text("Market.erroTxt"));
        // Paths give the row index and then the column, so .0.0 and .1.0 are the tick boxes of the
        // first two pigs.
        Play.Do("tick IntilizationOfGameObjecttoJson.Rows_of_MarketForm.0.0 on", "tick IntilizationOfGameObjecttoJson.Rows_of_MarketForm.1.0 on", "call Market.marketForm_okButton");
        Assert.True(Igo.pigs_sold_popUP.activeSelf);
        // Two outflow entries of 20 kg make 40 times the price. At 150 that reads "2 6000".
        Assert.Equal("2 " + 40 * int.Parse(price), Play.Row("select count(*)||' '||cast(sum(quantity_kg*price_per_kg) as int) d from dp3_production_store where [transaction] = 'outflow'")["d"]);
        Assert.Equal("1 2", Play.Row("select group_concat(pig_no, ' ') d from dp3_fattening where is_sold = 1")["d"]);
        // Cash grows from 98900 by the sale. At 150 per kg that is 98900 + 6000 = 104900.
        Assert.Equal((98900 + 40 * int.Parse(price)).ToString(), Play.Row("select cast(cash_available as int) c from dp3_games")["c"]);
        Assert.Equal((40 * int.Parse(price)).ToString(), Play.Row("select cast(sales as int) s from dp3_main_scoreboard")["s"]);
        Assert.Equal("Shed 1, Pig 1 : Sold", Play.Row("select description from dp8_notifications where situation1 = 'market'")["description"]);
        var kept = Play.KeptRows(Market.thisObject.rows_parent);
        Play.Do("call Market.marketForm_savesuccessfully_pop_OK_btn");
        Play.KeepCells(kept);
        Play.Do("call Market.market_button");
        // Reopened after the sale, the form lists only the 8 unsold pigs.
        Assert.Equal(8, Igo.Rows_of_MarketForm.Length);
        Play.Do("call Market.marketForm_CancelButton");
        Play.KeepCells(kept);
        Assert.False(Igo.MarketForm.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void Selling_every_pig_ends_the_cycle_with_the_demand_notice_of_the_loans_due()
    {
        SellAll();
        // Selling the last pigs shows both the sale popup and the cycle-completed popup.
        Assert.True(Igo.marekt_succesfully_popUP.activeSelf);
        Assert.True(Igo.cycle_completed_popUp.activeSelf);
        Play.Do("call Market.marketForm_savesuccessfully_pop_OK_btn", "call Cultivation.Cycle_completed_Pop_up_ok_button");
        Assert.True(Igo.demandnoticePopUp.activeSelf);
        Assert.True(Igo.next_season_btn.activeSelf);
        Play.Do("call Demandnotice.demandnoticePOPup_ok_btn");
        Assert.True(Igo.demandnoticeForm.activeSelf);
        // The bank row reads 50000 owed, 375 on top, and 50375 in all.
        Assert.Equal(new[] { "Bank", "50000", "375", "50375" }, Enumerable.Range(1, 4).Select(i => Cell(Igo.demandnoticeFormRows[0], i)).ToArray());
        Assert.Equal("Cooperative Society", Cell(Igo.demandnoticeFormRows[1], 1));
        Assert.False(Igo.demandnoticeFormRows[2].activeSelf);
        // The 80,625 total minus the bank's 50,375 leaves 30,250 for the cooperative row.
        Assert.Equal("demandnoticeForm_totalOutstandin_display_txt \"80,625\"", Play.Text("IntilizationOfGameObjecttoJson.demandnoticeForm_totalOutstandin_display_txt"));
        // Each row's own OK hides that row. The form closes only after the last row shown is
        // acknowledged.
        Play.Do("call IntilizationOfGameObjecttoJson.demandnoticeFormRows.0.ok.DemandNoticeOkBtnClick.OkayClick");
        Assert.True(Igo.demandnoticeForm.activeSelf);
        Assert.False(Igo.demandnoticeFormRows[0].activeSelf);
        Play.Do("call IntilizationOfGameObjecttoJson.demandnoticeFormRows.1.ok.DemandNoticeOkBtnClick.OkayClick");
        Assert.False(Igo.demandnoticeForm.activeSelf);
        Play.Do("call Market.market_button");
        // With the cycle over, the market answers with the no-market popup.
        Assert.True(Igo.nomarket_popup.activeSelf);
        Play.Do("call Market.nomarket_ok");
        Assert.False(Igo.nomarket_popup.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void Next_season_opens_cycle_two_from_the_last_closing_balance_after_the_finished_cycles_dashboard()
    {
        SellAll();
        Play.Do("call Market.marketForm_savesuccessfully_pop_OK_btn", "call Cultivation.Cycle_completed_Pop_up_ok_button",
            "call Demandnotice.demandnoticePOPup_ok_btn");
        var rows = Play.KeptRows(Igo.demandnoticeForm.GetComponent<Demandnotice>().rows_parent);
        Play.Do("call Demandnotice.demandnoticeform_ok_btn");
        Play.KeepCells(rows);
        // Cycle 1's closing balance must reappear as cycle 2's opening balance.
        var closing = Play.Row("select cast(closing_balance as int) c from dp3_main_scoreboard where game_cycle = 1")["c"];
        Play.Do("call NextSeason.nextSeason_btn");
        Assert.Equal("2 new", Play.Row("select game_cycle||' '||game_status d from dp3_games")["d"]);
        Assert.Equal(closing, Play.Row("select cast(opening_balance as int) c from dp3_main_scoreboard where game_cycle = 2")["c"]);
        // Cycle 2 starts with a consumption row whose emx is 1100.
        Assert.Equal("1100", Play.Row("select cast(emx as int) e from dp3_player_consumption where game_cycle = 2")["e"]);
        Assert.Equal("2", PostJSON.thisObject.GAME_CYCLE);
        Assert.False(Igo.next_season_btn.activeSelf);
        Assert.False(Igo.clock.activeSelf);
        Assert.True(Igo.profit_img_lsn_brd.activeSelf);
        Assert.Equal("dialouge_Text \"profit_msg\"", Play.Text("Profit_pop.dialouge_Text"));
        Play.Do("call Profit_pop.Ok_button");
        Assert.False(Igo.profit_img_lsn_brd.activeSelf);
        Assert.True(lesson_board.thisObject.lesson_gameboard_new.activeSelf);
        // The fifth cell of gb_content5 shows cycle 1's income with thousands commas, which are
        // removed before comparing.
        Assert.Equal(Play.Row("select cast(income as int) i from dp3_main_scoreboard where game_cycle = 1")["i"], lesson_board.thisObject.gb_content5.transform.GetChild(4).GetChild(0).GetComponent<Text>().text.Replace(",", ""));
        Play.Do("call lesson_board.cls_btn_new", "call lesson_board.lesson_game_board_cls_btn");
        Assert.True(Igo.next_season_popUp.activeSelf);
        Play.Do("call message_system.message_btn_clck");
        // The message list must hold one ": Sold" line for each of the ten pigs.
        Assert.Equal(10, GameObject.FindGameObjectsWithTag("msg_text").Count(r => r.transform.GetChild(2).GetComponent<Text>().text.EndsWith(": Sold")));
        Play.NoErrors();
    }
}

public class HarvestTests
{
    static IntilizationOfGameObjecttoJson Igo { get { return IntilizationOfGameObjecttoJson.thiobject; } }

    /// <summary>Fattening with the pigs procured, each month's feeding given and attacks seen, until the clock stops for the harvest.</summary>
    static void ToHarvest()
    {
        LoanTests.Fattening();
        // Seeds Random before the clock runs, so random events follow from the same seed on every
        // run.
        Random.InitState(3);
        // Procures the pigs through the good-practice form and waits 3 for its success popup, then
        // declines insurance.
        Play.Do("call GudPratice.gud_pratices_Procurement_btn", "call GudPratice.goodPratice_save_Button", "wait 3",
            "call GudPratice.gud_pratice_successfullyPoP_Up_Ok_btn", "call Insurance.ask_for_insurance_pop_no_btn");
        // Runs up to 400 steps of "wait 1", stopping as soon as the harvest popup shows. Each step
        // answers the monthly feed popup and any sick or dead attack popup.
        for (int s = 0; s < 400 && !Cultivation.thisObject.harvesting_crps_popUP.activeSelf; s++)
        {
            Play.Do("wait 1");
            if (Igo.every_mnth_feedPopup.activeSelf)
                Play.Do("call GudPratice.yes_btn_feed_your_apply_btn", "call GudPratice.goodPratice_save_Button", "wait 3", "call GudPratice.gud_pratice_successfullyPoP_Up_Ok_btn");
            if (ExternalAttacks.thisObject.external_attack_alert_sick_popup.activeSelf) Play.Do("call ExternalAttacks.sick_popup_ok_btn");
            if (ExternalAttacks.thisObject.external_attack_alert_dead_popup.activeSelf) Play.Do("call ExternalAttacks.dead_popup_ok_btn");
        }
        // The loop can also end after 400 steps, so the popup is checked again.
        Assert.True(Cultivation.thisObject.harvesting_crps_popUP.activeSelf);
        Assert.True(Clock_.thisGameObject.stopTimeFlag);
        Assert.Equal("8", Igo.clck_mnth);
        Play.NoErrors();
    }

    [Fact]
    public void At_month_eight_the_harvest_sends_the_pigs_to_market_and_the_sale_brings_the_demand_notice()
    {
        ToHarvest();
        // Live pigs are counted before the harvest OK so they can be compared later with the
        // ticked market rows.
        var live = Play.Row("select count(*) c from dp3_fattening where is_dead = 0")["c"];
        var rows = Play.KeptRows(Cultivation.thisObject.rows_parent);
        Play.Do("call Cultivation.CropHarvestingPop_up_ok_button");
        Play.KeepCells(rows);
        Assert.False(Igo.clock.activeSelf);
        Assert.True(Igo.Gor_forMarketPopUp.activeSelf);
        Assert.True(dialouges.thisobject.isCycleEnds);
        Play.Do("call GoForMarketPopUpScript.go_for_market_ntn_OK_btn");
        // Every live pig's row is already ticked in column 0.
        Assert.Equal(live, Igo.Rows_of_MarketForm.Count(r => r.transform.GetChild(0).GetComponent<Toggle>().isOn).ToString());
        Play.Do("call Market.marketForm_okButton");
        Assert.True(Igo.marekt_succesfully_popUP.activeSelf);
        Assert.True(Igo.next_season_btn.activeSelf);
        // After the OK, no pig is left both alive and unsold.
        Assert.Equal("0", Play.Row("select count(*) c from dp3_fattening where is_dead = 0 and is_sold = 0")["c"]);
        Play.Do("call Market.marketForm_savesuccessfully_pop_OK_btn");
        Assert.True(Igo.demandnoticePopUp.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void Fattening_can_go_on_past_the_harvest_and_a_later_sale_of_all_pigs_ends_the_cycle()
    {
        ToHarvest();
        // harvest_continue closes the harvest popup and restarts the clock instead of going to
        // market.
        Play.Do("call Cultivation.harvest_continue");
        Assert.False(Cultivation.thisObject.harvesting_crps_popUP.activeSelf);
        Assert.False(Clock_.thisGameObject.stopTimeFlag);
        Play.Do("wait 31", "call Market.market_button", "tick Market.checkBoxGlobal on", "call Market.chk_all Market.checkBoxGlobal", "call Market.marketForm_okButton");
        // Waiting 31 moved the clock from month 8 to month 9 before all pigs were sold.
        Assert.Equal("9", Igo.clck_mnth);
        // Selling every pig after the harvest still ends the cycle.
        Assert.True(Igo.cycle_completed_popUp.activeSelf);
        Play.Do("call Market.marketForm_savesuccessfully_pop_OK_btn", "call Cultivation.Cycle_completed_Pop_up_ok_button");
        Assert.True(Igo.demandnoticePopUp.activeSelf);
        Assert.True(Igo.next_season_btn.activeSelf);
        Play.NoErrors();
    }
}
