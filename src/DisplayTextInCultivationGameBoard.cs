/*
 * Fills the cultivation game board's value texts and its translated labels, reading every figure,
 * font and string from the shared PostJSON instance. Awake publishes the component in a static
 * field so other scripts can reach it. Each time the board is enabled, OnEnable sets the labels
 * and then runs Start, which blanks the value texts and calls PostJSON's
 * CropCultivation_GameBoard. The values appear only when display_Cultivation_gameBoard_Texts is
 * called, which copies year, cycle and the money figures from PostJSON.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayTextInCultivationGameBoard : MonoBehaviour
{
	public UnityEngine.UI.Text cultivation_gameboard_DisplayYearText;
	public UnityEngine.UI.Text cultivation_gameboard_DisplayIncomeText;
	public UnityEngine.UI.Text cultivation_gameboard_DisplayNetWorth;
	public UnityEngine.UI.Text cultivation_gameboard_DisplayCostText;
	public UnityEngine.UI.Text cultivation_gameboard_DiaplayRevenueText;
	public UnityEngine.UI.Text cultivation_gameboard_DiaplayCashText;
	public UnityEngine.UI.Text DiaplaycycleText;

	/// <summary>
	/// Set in Awake; the latest instance to wake up overwrites any earlier one.
	/// </summary>
	public static DisplayTextInCultivationGameBoard thisObject;

    [Header("Text For Multilangual")]
    public UnityEngine.UI.Text lbl_cultivation;
    public UnityEngine.UI.Text lbl_cash;
    public UnityEngine.UI.Text lbl_income;
    public UnityEngine.UI.Text lbl_networth;
    public UnityEngine.UI.Text lbl_year;
    public UnityEngine.UI.Text lbl_season;
    public UnityEngine.UI.Text lbl_plot;
    
    public UnityEngine.UI.Text lbl_cost;
    public UnityEngine.UI.Text lbl_revenue;

    private void Awake ()
	{
		thisObject = this;
	}

	
	/// <summary>
	/// On the first activation, Unity runs OnEnable before Start. The blanking and the
	/// CropCultivation_GameBoard request therefore run twice then. Later re-enables run them once,
	/// through OnEnable.
	/// </summary>
	void Start ()
	{
		// DiaplaycycleText is not blanked here, so it keeps its last cycle until
		// display_Cultivation_gameBoard_Texts runs again.
		cultivation_gameboard_DisplayYearText.text = string.Empty;
		cultivation_gameboard_DisplayIncomeText.text = string.Empty;
		cultivation_gameboard_DisplayNetWorth.text = string.Empty;
		cultivation_gameboard_DisplayCostText.text = string.Empty;
		cultivation_gameboard_DiaplayRevenueText.text = string.Empty;
		cultivation_gameboard_DiaplayCashText.text = string.Empty;
		PostJSON.thisObject.CropCultivation_GameBoard ();
	}
	/// <summary>
	/// Adding each value to string.Empty turns it into text. Year and GAME_CYCLE are shown
	/// unformatted, while the five money figures go through PostJSON.display_cur.
	/// </summary>
	public void display_Cultivation_gameBoard_Texts ()
	{
		cultivation_gameboard_DisplayYearText.text = string.Empty + PostJSON.thisObject.year;
		cultivation_gameboard_DisplayIncomeText.text = string.Empty + PostJSON.thisObject.display_cur (PostJSON.thisObject.income);
		cultivation_gameboard_DisplayNetWorth.text = string.Empty + PostJSON.thisObject.display_cur (PostJSON.thisObject.NetWorth);
		cultivation_gameboard_DisplayCostText.text = string.Empty + PostJSON.thisObject.display_cur (PostJSON.thisObject.cost);
		cultivation_gameboard_DiaplayRevenueText.text = string.Empty + PostJSON.thisObject.display_cur (PostJSON.thisObject.revenue);
		cultivation_gameboard_DiaplayCashText.text = string.Empty + PostJSON.thisObject.display_cur (PostJSON.thisObject.cash);
		DiaplaycycleText.text = string.Empty + PostJSON.thisObject.GAME_CYCLE;

	}

    private void OnEnable()
    {
        // Labels are relabelled before Start, so a language or font change made while the board
        // was hidden takes effect on re-enable.
        changeTextAndLanguage();
        Start();

    }
    /// <summary>
    /// Each label gets the current font from get_font and its text from getText, looked up under
    /// the "frm_cult" form and the "labels" section with a key equal to the field's name.
    /// </summary>
    public void changeTextAndLanguage()
    {
        lbl_cultivation.font = PostJSON.thisObject.get_font();
        lbl_cultivation.text = PostJSON.thisObject.getText("frm_cult", "labels", "lbl_cultivation");

        lbl_year.font = PostJSON.thisObject.get_font();
        lbl_year.text = PostJSON.thisObject.getText("frm_cult", "labels", "lbl_year");

        lbl_season.font = PostJSON.thisObject.get_font();
        lbl_season.text = PostJSON.thisObject.getText("frm_cult", "labels", "lbl_season");

        lbl_income.font = PostJSON.thisObject.get_font();
        lbl_income.text = PostJSON.thisObject.getText("frm_cult", "labels", "lbl_income");

        lbl_cash.font = PostJSON.thisObject.get_font();
        lbl_cash.text = PostJSON.thisObject.getText("frm_cult", "labels", "lbl_cash");

        lbl_networth.font = PostJSON.thisObject.get_font();
        lbl_networth.text = PostJSON.thisObject.getText("frm_cult", "labels", "lbl_networth");

        lbl_plot.font = PostJSON.thisObject.get_font();
        lbl_plot.text = PostJSON.thisObject.getText("frm_cult", "labels", "lbl_plot");

        lbl_cost.font = PostJSON.thisObject.get_font();
        lbl_cost.text = PostJSON.thisObject.getText("frm_cult", "labels", "lbl_cost");

        lbl_revenue.font = PostJSON.thisObject.get_font();
        lbl_revenue.text = PostJSON.thisObject.getText("frm_cult", "labels", "lbl_revenue");
    }

}
