/*
 * Fills each calendar header cell with the current culture's abbreviated weekday names, in that
 * array's order, using the active font colour and the normal entry sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

public class WeekDayLayout : DatePickerLayout
{
	public WeekDayLayout() { }
	public override void setupCells(DateTime now)
	{
		getCells();
		CultureInfo ci = CultureInfo.CurrentCulture;
		int i = 0;
		foreach (Button b in CalendarCells)
		{
            // AbbreviatedDayNames has seven entries, so more than seven cells would index past its
            // end.
            b.transform.Find("Text").GetComponent<Text>().text = ci.DateTimeFormat.AbbreviatedDayNames[i];
            b.transform.Find("Text").GetComponent<Text>().fontSize = 22;
            b.transform.Find("Text").GetComponent<Text>().color = fontActiveColor;
            b.transform.GetComponent<Image>().sprite = actualEntryImg;
			i++;
		}
	}
}
