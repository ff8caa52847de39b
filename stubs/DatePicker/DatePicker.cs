// Small replacement for the missing third-party date picker (DatePickerLayout, Calendar), written
// from the game's calls: MonthPickerLayout, YearPickerLayout, WeekDayLayout, PickerCell, OpenCalender.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A grid of cells under one picker view; the cells are its Button children.</summary>
public class DatePickerLayout : MonoBehaviour
{
    protected Button[] CalendarCells = new Button[0];
    public Color fontActiveColor = Color.black;
    public Color fontInactiveColor = Color.gray;
    public Sprite currentEntryImg, actualEntryImg;
    public Calendar calendar;

    /// <summary>Cells the scene would hold: blank ones (a Button with a child "Text") when none are there.</summary>
    public void getCells()
    {
        CalendarCells = GetComponentsInChildren<Button>(true);
        if (CalendarCells.Length > 0) return;
        int n = this is WeekDayLayout ? 7 : this is DayPickerLayout ? 42 : 12;
        for (int i = 0; i < n; i++)
        {
            var cell = new GameObject("Cell" + i);
            cell.transform.SetParent(transform, false);
            cell.AddComponent<Image>();
            var button = cell.AddComponent<Button>();
            var pc = cell.AddComponent<PickerCell>();
            button.onClick.AddListener(pc.cellClicked);
            cell.transform.Find("Text").gameObject.AddComponent<Text>();
        }
        CalendarCells = GetComponentsInChildren<Button>(true);
    }
    public int getNumberOfCells() { return CalendarCells.Length; }
    public virtual void setupCells(DateTime now) { }
    public virtual void cellClicked(PickerCell cell) { }
    public virtual string getInfo(DateTime selected) { return ""; }
}

/// <summary>The days of the shown month; a click picks that day.</summary>
public class DayPickerLayout : DatePickerLayout
{
    DateTime first;
    public override void setupCells(DateTime now)
    {
        getCells();
        first = new DateTime(now.Year, now.Month, 1);
        int offset = (int)first.DayOfWeek;
        for (int i = 0; i < CalendarCells.Length; i++)
        {
            int day = i - offset + 1;
            bool inMonth = day >= 1 && day <= DateTime.DaysInMonth(now.Year, now.Month);
            var text = CalendarCells[i].transform.Find("Text").GetComponent<Text>();
            text.text = inMonth ? day.ToString() : "";
            text.color = inMonth ? fontActiveColor : fontInactiveColor;
            CalendarCells[i].interactable = inMonth;
            CalendarCells[i].GetComponent<Image>().sprite = inMonth && day == now.Day ? currentEntryImg : actualEntryImg;
        }
    }
    public override void cellClicked(PickerCell cell)
    {
        int day = Array.IndexOf(CalendarCells, cell.GetComponent<Button>()) - (int)first.DayOfWeek + 1;
        if (day < 1 || day > DateTime.DaysInMonth(first.Year, first.Month)) return;
        calendar.SelectedDate = new DateTime(first.Year, first.Month, day);
    }
    public override string getInfo(DateTime selected) { return selected.ToString("MMMM yyyy"); }
}

/// <summary>
/// The picker: a day view (with the week-day header), a month view and a year view. Picking a year
/// or a month zooms back out towards the days; the arrows page; Shrink closes the views.
/// </summary>
public class Calendar : MonoBehaviour
{
    public static Calendar thisObject;
    public Text infoText;
    public DayPickerLayout dayLayout;
    public WeekDayLayout weekDayLayout;
    public MonthPickerLayout monthLayout;
    public YearPickerLayout yearLayout;
    DateTime selected = DateTime.Today;
    DatePickerLayout shown;

    public DateTime SelectedDate
    {
        get { return selected; }
        set { selected = value; Refresh(); }
    }

    void Awake()
    {
        thisObject = this;
        dayLayout = dayLayout ?? View<DayPickerLayout>("Days");
        weekDayLayout = weekDayLayout ?? View<WeekDayLayout>("WeekDays");
        monthLayout = monthLayout ?? View<MonthPickerLayout>("Months");
        yearLayout = yearLayout ?? View<YearPickerLayout>("Years");
        shown = dayLayout;
        Refresh();
    }

    T View<T>(string n) where T : DatePickerLayout
    {
        var g = new GameObject(n);
        g.transform.SetParent(transform, false);
        var l = g.AddComponent<T>();
        l.calendar = this;
        return l;
    }

    void Refresh()
    {
        if (dayLayout == null) return;
        foreach (var l in new DatePickerLayout[] { dayLayout, weekDayLayout, monthLayout, yearLayout })
        {
            l.calendar = this;
            l.setupCells(selected);
        }
        weekDayLayout.gameObject.SetActive(shown == dayLayout);
        foreach (var l in new DatePickerLayout[] { dayLayout, monthLayout, yearLayout }) l.gameObject.SetActive(l == shown);
        infoText.text = shown.getInfo(selected);
    }

    /// <summary>The header's button: days -> months -> years.</summary>
    public void ZoomIn()
    {
        shown = shown == dayLayout ? (DatePickerLayout)monthLayout : yearLayout;
        Refresh();
    }

    /// <summary>After a year or a month is picked: years -> months -> days.</summary>
    public void ZoomOut()
    {
        shown = shown == yearLayout ? (DatePickerLayout)monthLayout : dayLayout;
        Refresh();
    }

    /// <summary>The header's arrows: the page before or after (a month of days, a year of months, the years shown).</summary>
    public void Previous() { Page(-1); }
    public void Next() { Page(1); }
    void Page(int d)
    {
        SelectedDate = shown == dayLayout ? selected.AddMonths(d) : selected.AddYears(shown == monthLayout ? d : d * yearLayout.getNumberOfCells());
    }

    /// <summary>Closes the views back to the days of the picked month.</summary>
    public void Shrink()
    {
        shown = dayLayout;
        Refresh();
    }
}
