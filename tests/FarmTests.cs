/*
 * Checks the game diary, the dashboard, the player profile and the shed buy-and-sell screens by
 * driving named UI steps through Play and reading scene objects and database rows. Each test
 * builds a farm with LoanTests.Farm. FarmTests also takes a moneylender loan through Loan, so the
 * diary and dashboard have a row to show, while PlayerIconTests work on the profile and asset
 * forms straight away. Texts and Text read UI.Text values out of rows and elements, and every test
 * ends with Play.NoErrors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FarmTests
{
    /// <summary>
    /// Ticks the fourth row of the loan form, types the amount and confirms. With 5000 the diary
    /// reads Rs.5,000, and the dashboard shows interest 150 and a total of 5,150.
    /// </summary>
    static void Loan(string amount)
    {
        Play.Do("call TakeLoan.Loanbutton", "tick TakeLoan.LoanFormRows.3.pick on", "type TakeLoan.LoanFormRows.3.amount " + amount);
        // The seed is set right before OK, so any draw that step makes repeats.
        Random.InitState(0);
        Play.Do("call TakeLoan.loanForm_Ok_button", "call TakeLoan.loan_successfull_PopUp_ok_btn");
    }

    /// <summary>
    /// For each child cell of the row, in order, returns the text of that cell's first child.
    /// </summary>
    static string[] Texts(Transform row) { return row.Cast<Transform>().Select(c => c.GetChild(0).GetComponent<UnityEngine.UI.Text>().text).ToArray(); }

    [Fact]
    public void The_game_diary_lists_the_cycles_notifications_once_and_closes()
    {
        LoanTests.Farm();
        Loan("5000");
        // Opening the diary twice must still list the loan notification once, as a single msg_text
        // row.
        Play.Do("call message_system.message_btn_clck", "call message_system.message_btn_clck");
        var rows = GameObject.FindGameObjectsWithTag("msg_text");
        Assert.Single(rows);
        Assert.Equal("Loan of Rs.5,000 taken from Moneylender", rows[0].transform.GetChild(2).GetComponent<UnityEngine.UI.Text>().text);
        Play.Do("call message_system.message_form_close_btn");
        Assert.False(IntilizationOfGameObjecttoJson.thiobject.message.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void The_dashboard_shows_the_cycles_loans_and_summary_switches_tabs_and_closes()
    {
        LoanTests.Farm();
        Loan("5000");
        Play.Do("call lesson_board.report_btn");
        Assert.True(lesson_board.thisObject.lesson_gameboard_new.activeSelf);
        // The dashboard label is read back through the language list as its key followed by the
        // quoted key.
        Assert.Equal("lbl_osamt \"lbl_osamt\"", Play.Do("open LanguageLoanDashboard", "get LanguageLoanDashboard.lbl_osamt"));
        // First loan row: lender, principal 5,000, interest 150, then 0, and a total of 5,150 =
        // 5,000 + 150.
        Assert.Equal(new[] { "Moneylender", "5,000", "150", "0", "5,150" }, Texts(lesson_board.thisObject.gb_c3_parent.transform.GetChild(0)));
        Assert.Equal("20,000", lesson_board.thisObject.hh_economics_ele[0].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        // Pressing tab 3 shows Content_3 and hides Content_1, as the "(hidden)" suffix from
        // Play.Text shows.
        Play.Do("press lesson_board.game_board_buttons.Btn_3", "call lesson_board.gb_btn_click lesson_board.game_board_contents.Content_3");
        Assert.Equal("Content_3", Play.Text("lesson_board.game_board_contents.Content_3"));
        Assert.Equal("Content_1 (hidden)", Play.Text("lesson_board.game_board_contents.Content_1"));
        Play.Do("call lesson_board.analytical_btn");
        Assert.True(lesson_board.thisObject.report_text.enabled);
        // Closing the board also removes the gb_c3_row objects built for the loan table.
        Play.Do("pick lesson_board.gc_dropdown 0", "call lesson_board.gc_onchange", "call lesson_board.cls_btn_new");
        Assert.False(lesson_board.thisObject.lesson_gameboard_new.activeSelf);
        Assert.Empty(GameObject.FindGameObjectsWithTag("gb_c3_row"));
        Play.NoErrors();
    }
}

public class PlayerIconTests
{
    static string Text(GameObject g) { return g.GetComponent<UnityEngine.UI.Text>().text; }

    [Fact]
    public void The_profile_in_game_shows_the_family_members_and_assets_by_tabs()
    {
        LoanTests.Farm();
        Play.Do("call Playericon.click_player", "call Playericon.disp_profile_popup");
        var p = Playericon.thisObject;
        Assert.True(p.canvas_profile.activeSelf);
        Assert.Equal(new[] { "Ravi", "2", "1000 - 1200" }, new[] { 0, 2, 3 }.Select(i => Text(p.pro_cnt_1.transform.GetChild(i).GetChild(0).gameObject)).ToArray());
        Assert.Equal("Sita", Text(p.family_cnt_parent.transform.GetChild(1).GetChild(0).GetChild(0).gameObject));
        Assert.Equal("Shed 1", Text(p.asset_cnt_parent.transform.GetChild(0).GetChild(1).GetChild(0).gameObject));
        Play.Do("press Playericon.profile_buttons.Btn_2", "call Playericon.gb_btn_click Playericon.profile_contents.Content_2");
        Assert.Equal("Content_1 (hidden)", Play.Text("Playericon.profile_contents.Content_1"));
        Play.Do("call Playericon.profile_close");
        Assert.False(p.canvas_profile.activeSelf);
        Assert.True(p.canvas_player.activeSelf);
        Play.Do("call Playericon.close_player");
        Assert.False(p.canvas_player.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void Buying_a_shed_takes_its_value_from_cash_and_selling_one_renumbers_the_sheds()
    {
        LoanTests.Farm();
        // The buy form proposes Shed 2 as the name, the next after the farm's one shed.
        Play.Do("call Playericon.click_player", "call Playericon.disp_sell_popup");
        Assert.Equal("Shed 2", Playericon.thisObject.plot_name.GetComponent<UnityEngine.UI.InputField>().text);
        Play.Do("type Playericon.plot_area 8", "type Playericon.plot_value 3000", "call Playericon.save_asset_details");
        Assert.Equal("buy_success", Text(Playericon.thisObject.buy_sucess_txt));
        // Buying area 8 at value 3000 takes the value from cash, leaving 17000.
        Assert.Equal("8.0 3000.0 17000.0", Play.Row("select a.area||' '||a.value||' '||g.cash_available d from dp2_family_asset a, dp3_games g where a.asset_name = 'Shed 2'")["d"]);
        Play.Do("call Playericon.buy_success_popup_ok", "tick Playericon.sell_asset_rad.sell on", "call Playericon.sellasset_rad",
            "call Playericon.sell_asset Playericon.sell_table_parent.0.4");
        Assert.Equal("Shed 1", Text(Playericon.thisObject.sad_asset_name));
        Play.Do("type Playericon.sad_sell_value 45000", "call Playericon.sad_sell_func");
        Assert.True(Playericon.thisObject.sell_success_popup.activeSelf);
        // The sale of 45000 adds to cash: 17000 + 45000 = 62000, and the amount is journalled.
        Assert.Equal("62000", Play.Row("select cash_available c from dp3_games")["c"]);
        Assert.Equal("45000", Play.Row("select amount from dp3_journal where iddp1_accounts = 23345")["amount"]);
        // Both rows with asset id 1 are now named Shed 1: the sold one with is_sold 1 and the
        // bought one, formerly Shed 2, with 0.
        Assert.Equal("Shed 1 1, Shed 1 0", Play.Row("select group_concat(asset_name||' '||is_sold, ', ') d from dp2_family_asset where iddp1_asset = 1")["d"]);
        Assert.Equal("3 2", Play.Row("select buy_assets||' '||sold_assets d from dp3_main_scoreboard")["d"]);
        Play.Do("call Playericon.sell_success_popup_ok", "call Playericon.cancel_func");
        Assert.False(Playericon.thisObject.canvas_sell_asset.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void Buying_needs_every_value_and_enough_cash_and_selling_needs_a_price()
    {
        LoanTests.Farm();
        var p = Playericon.thisObject;
        // Saving with every field empty sets all three error keys, and the name field reports
        // max_plot.
        Play.Do("call Playericon.click_player", "call Playericon.disp_sell_popup", "type Playericon.plot_name", "call Playericon.save_asset_details");
        Assert.Equal(new[] { "max_plot", "enter_area", "enter_value" }, new[] { p.plotname_error_text, p.plot_area_err_txt, p.plot_value_err_txt }.Select(Text).ToArray());
        // Area 16 hits the capacity limit and value 0 is invalid, while the typed name clears the
        // name error.
        Play.Do("type Playericon.plot_name Shed 2", "type Playericon.plot_area 16", "type Playericon.plot_value 0", "call Playericon.save_asset_details");
        Assert.Equal(new[] { "", "capicity_limit", "invalid_value" }, new[] { p.plotname_error_text, p.plot_area_err_txt, p.plot_value_err_txt }.Select(Text).ToArray());
        // A value of 30000 is more than the cash on hand, so the purchase is refused.
        Play.Do("type Playericon.plot_area 8", "type Playericon.plot_value 30000", "call Playericon.save_asset_details");
        Assert.Equal("No enough cash to buy.", Text(p.buy_sucess_txt));
        // Switching to other assets shows their fields, and saving them empty sets four error
        // keys.
        Play.Do("call Playericon.buy_success_popup_ok", "tick Playericon.main_asset_toggle.others on", "call Playericon.mainasset_toggle_fun", "call Playericon.save_asset_details");
        Assert.True(p.other_asset_elements.activeSelf);
        Assert.Equal(new[] { "select_assets", "asset_name", "pls_enterpls_units", "enter_value" }, new[] { p.others_asset_err_txt, p.others_asset_name_err_txt, p.others_unit_err_txt, p.others_value_err_txt }.Select(Text).ToArray());
        // Picking the first other asset shows its unit name.
        Play.Do("pick Playericon.others_asset 1", "call Playericon.show_unitsName");
        Assert.Equal("Grams", Text(p.UnitNameText));
        // Only one row outside iddp1_asset 5 exists, so none of the refused saves added an asset.
        Assert.Equal("1", Play.Row("select count(*) c from dp2_family_asset where iddp1_asset != 5")["c"]);
        // Selling without a price shows the sell error and marks no asset as sold.
        Play.Do("tick Playericon.sell_asset_rad.sell on", "call Playericon.sellasset_rad", "call IntilizationOfGameObjecttoJson.sell_asset Playericon.sell_table_parent.0.4", "call Playericon.sad_sell_func");
        Assert.True(p.sad_sell_err_txt.activeSelf);
        Assert.Equal("0", Play.Row("select count(*) c from dp2_family_asset where is_sold = 1")["c"]);
        Play.NoErrors();
    }
}
