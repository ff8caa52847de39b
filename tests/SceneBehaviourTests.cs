/*
 * Scene-level tests of the date picker and the no-network popup, driven through Play.Do's call,
 * press, get and show steps. Calendar cells are addressed by index, so each expected date is built
 * from the year read out of the first year cell rather than written in.
 */
using System;
using System.Linq;
using Xunit;

public class SceneBehaviourTests
{
    [Fact]
    public void Date_picker_writes_the_picked_day_as_dd_mm_yyyy()
    {
        Play.Open();
        // Two ZoomIn calls reach the year grid and Previous pages back. Year cell 0, month cell 2
        // and day cell 9 must show as dd/03/yyyy in both the picker field and the register dob
        // field.
        Play.Do("call OpenCalender.opnencalender", "call Calendar.ZoomIn", "call Calendar.ZoomIn", "call Calendar.Previous");
        var year = Play.Do("get Calendar.yearLayout.Cell0.Text.Text.text");
        Play.Do("press Calendar.yearLayout.Cell0", "press Calendar.monthLayout.Cell2");
        var day = int.Parse(Play.Do("get Calendar.dayLayout.Cell9.Text.Text.text"));
        Play.Do("press Calendar.dayLayout.Cell9", "call OpenCalender.closecalender");
        Assert.Equal(day.ToString("00") + "/03/" + year, Play.Do("get OpenCalender.dob_inputfield.InputField.text"));
        Assert.Equal(day.ToString("00") + "/03/" + year, Play.Do("get Register.dob.InputField.text"));
        Assert.Equal("Calendar (hidden)", Play.Do("get OpenCalender.calender_canvas"));
        Play.NoErrors();
    }

    [Fact]
    public void Date_picker_turns_february_29_into_the_28th_when_a_common_year_is_picked()
    {
        Play.Open();
        Play.Do("call OpenCalender.opnencalender", "call Calendar.ZoomIn", "call Calendar.ZoomIn");
        int first = int.Parse(Play.Do("get Calendar.yearLayout.Cell0.Text.Text.text"));
        // Takes the first leap year among the four shown. Feb 1's weekday index plus 28 is the
        // cell of the 29th, so a Feb 1 on a Tuesday (2) gives cell 30. The next year is always a
        // common one, so switching to it must turn the 29th into the 28th.
        int leap = Enumerable.Range(0, 4).First(i => DateTime.IsLeapYear(first + i));
        int cell = (int)new DateTime(first + leap, 2, 1).DayOfWeek + 28;
        Play.Do("press Calendar.yearLayout.Cell" + leap, "press Calendar.monthLayout.Cell1", "press Calendar.dayLayout.Cell" + cell,
            "call Calendar.ZoomIn", "call Calendar.ZoomIn", "press Calendar.yearLayout.Cell" + (leap + 1), "call OpenCalender.closecalender");
        Assert.Equal("28/02/" + (first + leap + 1), Play.Do("get OpenCalender.dob_inputfield.InputField.text"));
        Play.NoErrors();
    }

    [Fact]
    public void Without_network_the_internet_popup_shows_and_ok_closes_it()
    {
        Play.Open();
        // A fresh start has no network, so the show output includes con_msg; OK must hide both the
        // popup and its canvas.
        Assert.Contains("\"con_msg\"", Play.Do("show"));
        Play.Do("call CheckInternet.internetPopUp_Ok_button");
        Assert.Equal("internetPopUp (hidden)", Play.Do("get CheckInternet.internetPopUp"));
        Assert.Equal("internetCanvas (hidden)", Play.Do("get CheckInternet.internetCanvas"));
        Play.NoErrors();
    }
}
