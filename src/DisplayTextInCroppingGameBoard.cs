/*
 * Shows the planning board's year, cycle and income, cost and revenue totals, and relabels its
 * headings in the current language. Awake stores the instance in a static field for callers.
 * OnEnable relabels the headings and then blanks the totals. showyear and
 * display_cropPlansTexts_on_gameBoard then fill the fields from PostJSON.thisObject, with money
 * passed through display_cur. All texts and fonts come from PostJSON.thisObject, so it has to
 * exist before this board is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Planning game board showing the year, cycle, and money totals formatted as currency.
/// </summary>
public class DisplayTextInCroppingGameBoard : MonoBehaviour
{
    public Text DisplayYearText;
   
    public Text DisplayIncomeText;
   
    public Text DisplayConsumption;
   
    public Text DisplayCostText;
   
    public Text DiaplayRevenueText;

    public Text DiaplaycycleText;

    /// <summary>
    /// Set in Awake, so with several instances the one that woke last is the one held here.
    /// </summary>
    public static DisplayTextInCroppingGameBoard thisObject; 

    [Header ("Text For Multilangual")]
    public Text lbl_cropplanning;
    public Text lbl_income;
    public Text lbl_crop;
    public Text lbl_areaacre;
    public Text lbl_year;
    public Text lbl_season;
    public Text lbl_plot;
    public Text lbl_cost;
    public Text lbl_revenue;


    void Awake()
    {
        thisObject = this;
    }

        void Start()
    {
        DisplayIncomeText.text = string.Empty;
        DisplayConsumption.text = string.Empty;
        DisplayCostText.text = string.Empty;
        DiaplayRevenueText.text = string.Empty;
        
    }
    
    /// <summary>
    /// Fills only the year and cycle; the money totals are left as they are.
    /// </summary>
    public void showyear()
    {
       DisplayYearText.text = PostJSON.thisObject.year;
       // Adding GAME_CYCLE to string.Empty turns it into text, whatever its numeric value.
       DiaplaycycleText.text = string.Empty + PostJSON.thisObject.GAME_CYCLE;
    }

    /// <summary>
    /// The consumption text is not set here; Start leaves it blank.
    /// </summary>
    public void display_cropPlansTexts_on_gameBoard()
    {
        // Each total goes through display_cur, so the format comes from PostJSON rather than from
        // this class.
        DisplayIncomeText.text = string.Empty + PostJSON.thisObject.display_cur(PostJSON.thisObject.income);
        DisplayCostText.text = string.Empty + PostJSON.thisObject.display_cur(PostJSON.thisObject.cost); 
        DiaplayRevenueText.text = string.Empty + PostJSON.thisObject.display_cur(PostJSON.thisObject.revenue); 
        // Sets the cycle the same way showyear does, but leaves the year unchanged.
        DiaplaycycleText.text = string.Empty + PostJSON.thisObject.GAME_CYCLE;
    }

    /// <summary>
    /// Calling Start here blanks the totals on every enable, so old figures don't show until
    /// display_cropPlansTexts_on_gameBoard runs again.
    /// </summary>
    void OnEnable()
    {
        changeTextAndLanguage();
        Start();
    }

    /// <summary>
    /// Every label takes the shared font and its text from the "frm_plan" / "labels" section under
    /// its own field name.
    /// </summary>
    public void changeTextAndLanguage()
    {
        lbl_cropplanning.font = PostJSON.thisObject.get_font();
        lbl_cropplanning.text = PostJSON.thisObject.getText("frm_plan", "labels", "lbl_cropplanning");

        lbl_year.font = PostJSON.thisObject.get_font();
        lbl_year.text = PostJSON.thisObject.getText("frm_plan", "labels", "lbl_year");

        lbl_season.font = PostJSON.thisObject.get_font();
        lbl_season.text = PostJSON.thisObject.getText("frm_plan", "labels", "lbl_season");

        lbl_income.font = PostJSON.thisObject.get_font();
        lbl_income.text = PostJSON.thisObject.getText("frm_plan", "labels", "lbl_income");

        lbl_areaacre.font = PostJSON.thisObject.get_font();
        lbl_areaacre.text = PostJSON.thisObject.getText("frm_plan", "labels", "lbl_areaacre");
        
        lbl_plot.font = PostJSON.thisObject.get_font();
        lbl_plot.text = PostJSON.thisObject.getText("frm_plan", "labels", "lbl_plot");
        
        lbl_cost.font = PostJSON.thisObject.get_font();
        lbl_cost.text = PostJSON.thisObject.getText("frm_plan", "labels", "lbl_cost");
        lbl_revenue.font = PostJSON.thisObject.get_font();
        lbl_revenue.text = PostJSON.thisObject.getText("frm_plan", "labels", "lbl_revenue");
        lbl_crop.font = PostJSON.thisObject.get_font();
        lbl_crop.text = PostJSON.thisObject.getText("frm_plan", "labels", "lbl_crop");
    }

}
