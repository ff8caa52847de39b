/*
 * Shows the current culture's abbreviated month names in the calendar cells and gives the cell for
 * now.Month its own sprite. A click sets the selected date to the cell's month, keeps the year and
 * clamps the day, then zooms out. getInfo returns only the year.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;
using System;


public class MonthPickerLayout : DatePickerLayout {

    //	STARTS AT 1 THROUGH 12 FOR THE MONTHS!!!
    public override void setupCells(DateTime now)
    {

        getCells();
        CultureInfo ci = CultureInfo.CurrentCulture;
        int count = 0;
        foreach (Button CalendarCell in CalendarCells)
        {
            CalendarCell.transform.Find("Text").GetComponent<Text>().text = ci.DateTimeFormat.AbbreviatedMonthNames[count];
            CalendarCell.transform.Find("Text").GetComponent<Text>().color = fontActiveColor;
            //only the current entry
            if (count + 1 == now.Month)
            {
                CalendarCell.transform.GetComponent<Image>().sprite = currentEntryImg;

            }
            else
            {
                CalendarCell.transform.GetComponent<Image>().sprite = actualEntryImg;
            }

            count = count + 1;
        }
    }

    //	THE CELL REPRESENTATION STARTS AT 0!
    public override void cellClicked(PickerCell cell)
    {
        // Sibling index 0 maps to month 1. The day is clamped to the new month's length, so 31
        // March 2023 with index 1 clicked becomes 28 February 2023.
        calendar.SelectedDate = new DateTime(calendar.SelectedDate.Year, cell.transform.GetSiblingIndex() + 1, Mathf.Clamp(calendar.SelectedDate.Day, 1, DateTime.DaysInMonth(calendar.SelectedDate.Year, cell.transform.GetSiblingIndex() + 1)));

        calendar.ZoomOut();


    }



    public override string getInfo(DateTime selected)
    {
        return selected.Year.ToString();
    }



}
