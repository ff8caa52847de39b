using System.Linq;
using UnityEngine;
using Xunit;

public class FarmTests
{
    static void Loan(string amount)
    {
        Play.Do("call TakeLoan.Loanbutton", "tick TakeLoan.LoanFormRows.3.pick on", "type TakeLoan.LoanFormRows.3.amount " + amount);
        Random.InitState(0);
        Play.Do("call TakeLoan.loanForm_Ok_button", "call TakeLoan.loan_successfull_PopUp_ok_btn");
    }

    static string[] Texts(Transform row) { return row.Cast<Transform>().Select(c => c.GetChild(0).GetComponent<UnityEngine.UI.Text>().text).ToArray(); }

    [Fact]
    public void The_game_diary_lists_the_cycles_notifications_once_and_closes()
    {
        LoanTests.Farm();
        Loan("5000");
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
        Assert.True(Clock_.thisGameObject.stopTimeFlag);
        Assert.Equal(new[] { "Moneylender", "5,000", "150", "0", "5,150" }, Texts(lesson_board.thisObject.gb_c3_parent.transform.GetChild(0)));
        Assert.Equal("20,000", lesson_board.thisObject.hh_economics_ele[0].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Play.Do("press lesson_board.game_board_buttons.Btn_3", "call lesson_board.gb_btn_click lesson_board.game_board_contents.Content_3");
        Assert.Equal("Content_3", Play.Text("lesson_board.game_board_contents.Content_3"));
        Assert.Equal("Content_1 (hidden)", Play.Text("lesson_board.game_board_contents.Content_1"));
        Play.Do("call lesson_board.analytical_btn");
        Assert.True(lesson_board.thisObject.report_text.enabled);
        Play.Do("pick lesson_board.gc_dropdown 0", "call lesson_board.gc_onchange", "call lesson_board.cls_btn_new");
        Assert.False(lesson_board.thisObject.lesson_gameboard_new.activeSelf);
        Assert.False(Clock_.thisGameObject.stopTimeFlag);
        Assert.Empty(GameObject.FindGameObjectsWithTag("gb_c3_row"));
        Play.NoErrors();
    }
}
