/*
 * Starts a new season from the next-season button, unless the guide is running. It clears the
 * market and cycle-end state and fetches next-season details and the lesson dashboard through
 * PostJSON. It then hides the season's boards and clock, resets every plot, good-practice, clock
 * and external-attack flag, and blanks the per-shed labels. A separate method turns the fifth star
 * of each of the eight plots back to white.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
public class NextSeason : MonoBehaviour
{
    /// <summary>
    /// Unity creates MonoBehaviours itself; this constructor does nothing.
    /// </summary>
    public NextSeason ()
	{
	}
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void nextSeason_btn()
    {
        if(!dialouges.isGuidEnabled)
        {
            dialouges.isOutlineEnbl = true;
            IntilizationOfGameObjecttoJson.thiobject.season_cls = false;
            // Clears the pref that Market.marketForm_okButton sets to 1 when the cycle ends.
            PlayerPrefs.SetInt("nextseason_btn", 0);
            
            
            PostJSON.thisObject.Animation_flag = true;
            // Reopens the market click gate checked in Market.Update.
            Market.thisObject.stopRayCast_in_market = true;
            IntilizationOfGameObjecttoJson.thiobject.next_season_btn.SetActive(false);
            dialouges.thisobject.isCycleEnds = false;
            GudPratice.thisObject.procrument_applied = false;
            // The clock's seconds are saved only while the clock is showing. This read must come
            // before seconds_ is zeroed at the end of the method.
            if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
            {
                PostJSON.thisObject.position_minute_ = Clock_.thisGameObject.seconds_;

            }
            // The game cycle is copied to lesson_board before the next-season and dashboard
            // requests are sent.
            lesson_board.thisObject.game_cycle_val = PostJSON.thisObject.GAME_CYCLE;
            PostJSON.thisObject.NextSeason_Deatil_fromServer();
            IntilizationOfGameObjecttoJson.thiobject.Gor_forMarketPopUp.SetActive(false);
            PostJSON.thisObject.Get_lessondashboard_From_server();
            PlayerPrefs.SetString("cropPlaning", "No");

            Cultivation.thisObject.harvestCrop = false;
            IntilizationOfGameObjecttoJson.thiobject.SceneNameText.text = "Pig Planing";
            IntilizationOfGameObjecttoJson.thiobject.loanApplieSuccessfully_flag = false;
            IntilizationOfGameObjecttoJson.thiobject.clock.SetActive(false);
            IntilizationOfGameObjecttoJson.thiobject.month_bg.SetActive(false);
            IntilizationOfGameObjecttoJson.thiobject.market_price_elements.SetActive(false);
            IntilizationOfGameObjecttoJson.thiobject.cropingGameboard.SetActive(false);
            IntilizationOfGameObjecttoJson.thiobject.cultivationgameBoard.SetActive(false);
            IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.SetActive(false);
            IntilizationOfGameObjecttoJson.thiobject.SceneNameText.enabled = false;
            Cultivation.thisObject.CultivationFlag = false;

            // Plots and plots_crops_parents are indexed together, so plots_crops_parents must be
            // at least as long as Plots. Each plot gets the unmapped markers "-1" and "empty", is
            // hidden, and has every Cropharvesting flag set back to true.
            for (int i = 0; i < IntilizationOfGameObjecttoJson.thiobject.Plots.Length; i++)
            {
                IntilizationOfGameObjecttoJson.thiobject.Plots[i].GetComponent<CropPlanId>().Mapped_crp_ID = "-1";
                IntilizationOfGameObjecttoJson.thiobject.Plots[i].GetComponent<CropPlanId>().CropPlan_Id = "empty";
                IntilizationOfGameObjecttoJson.thiobject.Plots[i].GetComponent<CropPlanId>().cropMapFlag = false;
                Cultivation.thisObject.plots_crops_parents[i].gameObject.SetActive(false);
                Cultivation.thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().flag_0 = true;
                Cultivation.thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().flag_1 = true;
                Cultivation.thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().flag_2 = true;
                Cultivation.thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().flag_3 = true;
                Cultivation.thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().flag_4 = true;
                Cultivation.thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().flag_5 = true;
                Cultivation.thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().flag_6 = true;
                Cultivation.thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().flag_7 = true;
                Cultivation.thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().flag_8 = true;
            }

            // PlayerPrefs keys Flag0 up to one less than flags.Length are set to 0, while the
            // in-memory flags go back to true.
            for (int i = 0; i < GudPratice.thisObject.flags.Length; i++)
            {
                PlayerPrefs.SetInt("Flag" + i, 0);
                GudPratice.thisObject.flags[i] = true;
            }
            for (int i = 0; i < Clock_.thisGameObject.flag.Length; i++)
            {               
                Clock_.thisGameObject.flag[i] = true;
            }
            for (int i = 0; i < ExternalAttacks.thisObject.flags.Length; i++)
            {
                ExternalAttacks.thisObject.flags[i] = true;
            }
            // Count labels are also disabled, while the weight and age labels below are only
            // emptied.
            for (int i = 0; i < Cultivation.thisObject.num_of_pig_cnt_per_sheds.Length; i++)
            {               
                Cultivation.thisObject.num_of_pig_cnt_per_sheds[i].text =string.Empty;
                Cultivation.thisObject.num_of_pig_cnt_per_sheds[i].enabled = false;
            }
            for (int i = 0; i < Cultivation.thisObject.avg_weight_sheds.Length; i++)
            {               
                Cultivation.thisObject.avg_weight_sheds[i].text=string.Empty;
            }
            for (int i = 0; i < Cultivation.thisObject.pig_age_sheds.Length; i++)
            {                
                Cultivation.thisObject.pig_age_sheds[i].text=string.Empty;
            }

            // Unlike Market.season_clse, this also resets flags 6 to 8.
            GudPratice.thisObject.flag_1 = true;
            GudPratice.thisObject.flag_2 = true;
            GudPratice.thisObject.flag_3 = true;
            GudPratice.thisObject.flag_4 = true;
            GudPratice.thisObject.flag_5 = true;
            GudPratice.thisObject.flag_6 = true;
            GudPratice.thisObject.flag_7 = true;
            GudPratice.thisObject.flag_8 = true;

            IntilizationOfGameObjecttoJson.thiobject.hide_gudpractices();
            IntilizationOfGameObjecttoJson.thiobject.procurement_icon.SetActive(true);
            // Clock state is reset last, after its seconds were read above.
            Clock_.first_mnth = true;
            Clock_.thisGameObject.seconds_ = 0;
            Clock_.thisGameObject.monosec = 0;

        }
    }

    /// <summary>
    /// Index 4 is read on each of the eight star arrays, so each must hold at least five entries.
    /// </summary>
    public void intilizaedefault_white_color_to_insurance_star() {
        IntilizationOfGameObjecttoJson.thiobject.plot1Star[4].GetComponent<Image>().color = Color.white;
        IntilizationOfGameObjecttoJson.thiobject.plot2Star[4].GetComponent<Image>().color = Color.white;
        IntilizationOfGameObjecttoJson.thiobject.plot3Star[4].GetComponent<Image>().color = Color.white;
        IntilizationOfGameObjecttoJson.thiobject.plot4Star[4].GetComponent<Image>().color = Color.white;
        IntilizationOfGameObjecttoJson.thiobject.plot5Star[4].GetComponent<Image>().color = Color.white;
        IntilizationOfGameObjecttoJson.thiobject.plot6Star[4].GetComponent<Image>().color = Color.white;
        IntilizationOfGameObjecttoJson.thiobject.plot7Star[4].GetComponent<Image>().color = Color.white;
        IntilizationOfGameObjecttoJson.thiobject.plot8Star[4].GetComponent<Image>().color = Color.white;

    }
}
