using UnityEngine;
using UnityEngine.UI;
using System;

public class YearPickerLayout : DatePickerLayout
{
	int currentYear;
	int startYear;

	public YearPickerLayout() { }

	public int getStartYear()
	{
		return startYear;
	}

	public override void setupCells(DateTime now)
	{
		getCells();

		// Integer division rounds the year down to a multiple of the cell count. For example, with
		// 12 cells, 2023 / 12 * 12 = 2016, so 2016 to 2027 are shown.
		startYear = now.Year / getNumberOfCells() * getNumberOfCells();
		currentYear = startYear;
		
		foreach (Button c in CalendarCells)
		{
			c.transform.Find("Text").GetComponent<Text>().text = currentYear.ToString();
			c.transform.Find("Text").GetComponent<Text>().color = fontActiveColor;
			if (currentYear == now.Year)
			{
				c.transform.GetComponent<Image>().sprite = currentEntryImg;
			}
			else
			{
				c.transform.GetComponent<Image>().sprite = actualEntryImg;
			}

			currentYear++;
		}
	}

    public override void cellClicked(PickerCell cell)
    {
        // The cell's sibling index is its offset from startYear, so cells must stay in the same
        // order as they were filled. A day the picked year's month lacks (February 29 in a common
        // year) becomes that month's last day.
        int year = cell.transform.GetSiblingIndex() + startYear;
        calendar.SelectedDate = new DateTime(year, calendar.SelectedDate.Month, Math.Min(calendar.SelectedDate.Day, DateTime.DaysInMonth(year, calendar.SelectedDate.Month)));
        calendar.ZoomOut();
    }

	public override string getInfo(DateTime selected)
	{
		// After setupCells, currentYear is one past the last year shown.
		return startYear + " - " + (currentYear - 1);
	}
}
