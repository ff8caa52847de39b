/*
 * Runs the planning and fattening stages of a plot board through two singleton components that
 * share state through their static instances, the plot array and popups on
 * IntilizationOfGameObjecttoJson, and the "cropPlaning" PlayerPrefs key. CropPlanning turns one
 * button into a toggle that opens and closes a planning session. On save it packs each mapped
 * plot's crop id, asset id and pig count into PostJSON arrays and sends them to the server.
 * Cultivation refuses to start while planning is open or while no plot is mapped. Otherwise it
 * spawns one tagged pig object per counted pig on each mapped plot and later runs the harvest and
 * end-of-cycle popups. An active next-season button blocks both starting planning and starting
 * cultivation.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;




/// <summary>
/// Sits on the planning button itself: its Image sprite is swapped between planingsprite and
/// exitsprite to show whether the next press enters or leaves planning.
/// </summary>
public class CropPlanning : MonoBehaviour {
    public Sprite planingsprite, exitsprite;
    /// <summary>
    /// Start_Crop_Planning_button and exit_crp_planing_button are kept opposite, so StartPlaning
    /// alternates between entering and leaving. start_crop_Planing is true while the board is open,
    /// and Cultivation reads it to refuse starting. once_strt_plan_tuto lets the tutorial open only
    /// on the first start.
    /// </summary>
    public bool Start_Crop_Planning_button=true, exit_crp_planing_button, start_crop_Planing,
        once_strt_plan_tuto = true, once_exit_pla_tuto = true;
    public Text crp_planing_text, SceneNameText;
    public GameObject savePlan_PopUp, planNotSavedPopUp, notdonePlaningPopUp, alreadyCropingDone, cropPlaning_gameboard;
    /// <summary>
    /// Assigned in Awake and used by Cultivation and other scripts to reach this component; if
    /// several instances wake, the last one is kept.
    /// </summary>
    public static CropPlanning thisObject;
    /// <summary>
    /// Number of plots whose Mapped_crp_ID is still "-1", recounted each time planning is left.
    /// </summary>
    int cntr;
    public int mapcrp_id_cntr, functioncntr;
    [HideInInspector]
    public bool isPlanningEnded = false;
    [HideInInspector]
    public bool isPlanningDone = false;
    public GameObject replanCanvasObj;
  
    void Awake()
    {
        thisObject = this;
    }
    // Use this for initialization
    void Start () {
        // Dropping the key means the "already planned" popup cannot appear until a plan is saved
        // after this start.
        PlayerPrefs.DeleteKey("cropPlaning");
        isPlanningEnded = false;
        isPlanningDone = false;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Button handler that does nothing while the guide is enabled. Checks run in this order: an
    /// active next-season button shows plan_err_2, a finished plan opens the replan canvas, and a
    /// running cultivation shows plan_err_1. Only when all three pass does the press enter or leave
    /// planning, depending on the toggle flags.
    /// </summary>
    public void StartPlaning() {
        if (!dialouges.isGuidEnabled) {
            if (IntilizationOfGameObjecttoJson.thiobject.next_season_btn.activeSelf)
            {
                IntilizationOfGameObjecttoJson.thiobject.click_on_next_season_popup.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.click_on_next_season_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                IntilizationOfGameObjecttoJson.thiobject.click_on_next_season_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["plan_err_2"];
            }
            else {
                if (!isPlanningDone){
                    if (!Cultivation.thisObject.CultivationFlag){
                        PlotBlocksHighLit.thisObj.deactivatelineFromAllPlots();
                        // Entering: the toggle flags flip near the end of this branch, so the next
                        // press takes the exit path below.
                        if (Start_Crop_Planning_button){
                            start_crop_Planing = true;
                            isPlanningEnded = false;
                            gameObject.GetComponent<Image>().sprite = exitsprite;
                            // The guided tutorial runs only on the first entry and only when
                            // no_btn_mesg_flag is set; in every other case just the tutorial mode
                            // name is set.
                            if (once_strt_plan_tuto){
                                once_strt_plan_tuto = false;
                                if (dialouges.thisobject.no_btn_mesg_flag){
                                    IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(true);
                                    dialouges.thisobject.guiderCanvas.SetActive(true);
                                    dialouges.thisobject.prvbtn.SetActive(false);
                                    dialouges.thisobject.stop_access = true;
                                    dialouges.cntr = -1;
                                    dialouges.thisobject.tutorial_mode_ = "crop_planing_tutorial";
                                    dialouges.thisobject.next_btn();
                                }else {
                                    dialouges.thisobject.tutorial_mode_ = "crop_planing_tutorial";
                                }
                            }else {
                                dialouges.thisobject.tutorial_mode_ = "crop_planing_tutorial";
                            }

                            Start_Crop_Planning_button = false;
                            exit_crp_planing_button = true;
                            cropPlaning_gameboard.SetActive(true);
                            IntilizationOfGameObjecttoJson.thiobject.SceneNameText.enabled = true;
                            IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.SetActive(true);
                            PostJSON.thisObject.get_PlotDetails_fromServer();
                            DisplayTextInCroppingGameBoard.thisObject.showyear();
                            SceneNameText.font = PostJSON.thisObject.get_font();
                            SceneNameText.text = PostJSON.thisObject.popup_msgs["scene_name"]["scene_plan"];
                            ExitGame.thisobj.gamestate = "planning";
                            // Only saveCropPlan_Yes_button sets this key to "yes" and Start
                            // deletes it, so the popup appears only when a saved plan is still
                            // recorded.
                            if (PlayerPrefs.GetString("cropPlaning") == "yes") {
                                alreadyCropingDone.SetActive(true);
                                alreadyCropingDone.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                                alreadyCropingDone.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["plan_msg_4"];
                            }
                            
                        }else if (exit_crp_planing_button) {
                            exit_crp_planing_button = false;
                            Start_Crop_Planning_button = true;
                            
                            // Example: with 4 plots all still "-1", cntr reaches 4 and the
                            // not-done popup appears; if even one plot is mapped, the save popup
                            // appears instead.
                            cntr = 0;
                            for (int a = 0; a < IntilizationOfGameObjecttoJson.thiobject.Plots.Length; a++) {
                                if (IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().Mapped_crp_ID == "-1") {
                                    cntr++;
                                }
                            }
                            if (cntr == IntilizationOfGameObjecttoJson.thiobject.Plots.Length) {
                                notdonePlaningPopUp.SetActive(true);
                                notdonePlaningPopUp.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                                notdonePlaningPopUp.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["plan_msg_3"];
                            }
                            else {
                                gameObject.GetComponent<Image>().sprite = planingsprite;
                                savePlan_PopUp.SetActive(true);
                                savePlan_PopUp.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                                savePlan_PopUp.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["plan_msg_1"];
                                // Both flags are set before the player answers the save popup, so
                                // later presses open the replan canvas whichever answer is given.
                                isPlanningEnded = true;
                                isPlanningDone = true;

                            }
                        }
                    }else{
                        IntilizationOfGameObjecttoJson.thiobject.wait_for_this_cycle_popup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.wait_for_this_cycle_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.wait_for_this_cycle_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["plan_err_1"];
                    }
                }else {
                    // Both alreadyCropingDone handlers close this canvas; only the Start one
                    // reopens planning.
                    replanCanvasObj.SetActive(true);
                    replanCanvasObj.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                    replanCanvasObj.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["plan_msg_4"];
                }
            }
            // Runs after every branch, including those that only showed an error popup.
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the shared user message one second after being started.
    /// </summary>
    IEnumerator text_disable() {
        yield return new WaitForSeconds(1f);
        IntilizationOfGameObjecttoJson.thiobject.msg_to_user.enabled = false;
    }

    #region popup buttons
    /// <summary>
    /// Confirms the plan: it closes the board, records "yes" in PlayerPrefs, flags the mapped plots
    /// and sends the plan to the server if any plot is mapped.
    /// </summary>
    public void saveCropPlan_Yes_button() {
        savePlan_PopUp.SetActive(false);
        cropPlaning_gameboard.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.SceneNameText.enabled = false;
        start_crop_Planing = false;
        SceneNameText.text = string.Empty;
        PlayerPrefs.SetString("cropPlaning", "yes");

        PlotBlocksHighLit.thisObj.deactivatelineFromAllPlots();
        // Sets the flag on the static CropPlanId instance, in addition to the per-plot loop below.
        CropPlanId.thisObject.plotFlag = true;
        // Only mapped plots get plotFlag set; unmapped plots keep their current value.
        for (int a=0;a< IntilizationOfGameObjecttoJson.thiobject.Plots.Length; a++) {
            if(IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().Mapped_crp_ID != "-1")
            {
                IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().plotFlag = true;
            }
        }
        // This local counter hides the field of the same name and tracks the next free slot in the
        // packed arrays.
        int cntr = 0;
        // The arrays are sized to all plots but filled from slot 0 with mapped plots only, so the
        // slots past the count stay null.
        PostJSON.thisObject.cp_Pig_ids = new string[IntilizationOfGameObjecttoJson.thiobject.Plots.Length];
        PostJSON.thisObject.cp_asset_id = new string[IntilizationOfGameObjecttoJson.thiobject.Plots.Length];
        PostJSON.thisObject.cp_pigcnt = new string[IntilizationOfGameObjecttoJson.thiobject.Plots.Length];
        for (int a = 0; a < IntilizationOfGameObjecttoJson.thiobject.Plots.Length; a++) {
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().Mapped_crp_ID != "-1") {
                PostJSON.thisObject.cp_Pig_ids[cntr] = IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().Mapped_crp_ID;
                // The source arrays are read at the plot index a, while the packed arrays are
                // written at cntr. Example: with plots 0 and 2 mapped, plot 2's data lands in slot
                // 1 and slot 2 stays null.
                PostJSON.thisObject.cp_asset_id[cntr] = PostJSON.thisObject.Plot_asset_id[a];
                PostJSON.thisObject.cp_pigcnt[cntr] = IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[a];
                cntr++;
            }
        }
        // With no mapped plot, nothing is sent and the crop panel button stays visible.
        if (cntr > 0) {
            PostJSON.thisObject.Set_CropPlan_OnServer();
            IntilizationOfGameObjecttoJson.thiobject.cropPannelbutton.SetActive(false);
        }
     }

    /// <summary>
    /// Declines saving: it marks the plan unsaved, shows a short notice and closes the board after
    /// 1.2 seconds through delay. isPlanningDone stays true from the exit step, so the next
    /// StartPlaning opens the replan canvas.
    /// </summary>
    public void saveCropPlan_No_button() {
        PlayerPrefs.SetString("cropPlaning", "No");
        savePlan_PopUp.SetActive(false);
        planNotSavedPopUp.SetActive(true);
        start_crop_Planing = false;
        PlotBlocksHighLit.thisObj.deactivatelineFromAllPlots();
        SceneNameText.text = string.Empty;
        StartCoroutine(delay());
        // Only plots not yet committed (cropMapFlag false) lose their image and go back to "-1";
        // committed plots keep their mapping.
        for (int a = 0; a < IntilizationOfGameObjecttoJson.thiobject.Plots.Length; a++) {
            if (!IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().cropMapFlag) {
                IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.TranparentImage;
                IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = false;
                IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().Mapped_crp_ID = "-1";
            }
        }
    }

    /// <summary>
    /// Leaves planning without a plan. The toggle flags were already reset on exit, so the next
    /// press starts planning again.
    /// </summary>
    public void notdonePlaning_yesbutton() {
        notdonePlaningPopUp.SetActive(false);
        cropPlaning_gameboard.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.SceneNameText.enabled = false;
         start_crop_Planing = false;
        PlotBlocksHighLit.thisObj.deactivatelineFromAllPlots();
        SceneNameText.text = string.Empty;
        gameObject.GetComponent<Image>().sprite = planingsprite;
    }

    /// <summary>
    /// Returns to the board after the not-done popup by undoing the exit step's flag flip, so the
    /// next press again tries to leave. Plot details are not fetched again.
    /// </summary>
    public void notdonePlaning_Nobutton() {
        notdonePlaningPopUp.SetActive(false);
        start_crop_Planing = true;
        Start_Crop_Planning_button = false;
        exit_crp_planing_button = true;
        cropPlaning_gameboard.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.SceneNameText.enabled = true;
        IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.SetActive(true);
        gameObject.GetComponent<Image>().sprite = exitsprite;
    }

    /// <summary>
    /// Keeps the existing plan and only closes the two popups.
    /// </summary>
    public void alreadyCropingDone_Continuebutton() {
        alreadyCropingDone.SetActive(false);
        replanCanvasObj.SetActive(false);
    }

    /// <summary>
    /// Starts replanning: it clears isPlanningDone and the saved marker so StartPlaning opens the
    /// board, and it clears committed plots first.
    /// </summary>
    public void alreadyCropingDone_Startbutton() {
        alreadyCropingDone.SetActive(false);
        replanCanvasObj.SetActive(false);
        isPlanningDone = false;
        PlayerPrefs.SetString("cropPlaning", "No");
        // A CropPlan_Id other than "empty" marks a plot that had a plan; it gets its commit flag
        // cleared and its crop image hidden.
        for (int a = 0; a < IntilizationOfGameObjecttoJson.thiobject.Plots.Length; a++) {
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().CropPlan_Id != "empty") {
                IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().cropMapFlag = false;
                IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.TranparentImage;
                IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = false;
            }
        }
        // Start_Crop_Planning_button is true here because the earlier exit set it, so this call
        // takes the entering path.
        StartPlaning();
    }

    /// <summary>
    /// Closes the unsaved notice and the planning board once the player has had 1.2 seconds to read
    /// it.
    /// </summary>
    IEnumerator delay() {
        yield return new WaitForSeconds(1.2f);
        planNotSavedPopUp.SetActive(false);
        cropPlaning_gameboard.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.SceneNameText.enabled = false;
    }

    #endregion
}
/// <summary>
/// Starts and ends a fattening cycle. It checks the plan, spawns pigs per plot, and handles the
/// harvest, market and next-season popups.
/// </summary>
public class Cultivation : MonoBehaviour {
    public Transform[] lands_spwanpointsParent, plots_crops_parents, crops_spwanPoint;
    public GameObject[] shed_image;
    public Text[] num_of_pig_cnt_per_sheds, pig_age_sheds, avg_weight_sheds;
    public GameObject[] crops;
    public GameObject[] plots;
    public int Crop_landSelected, asset_id;
    public GameObject confirmation_pop_UP_box, confirmation_pop_UP_box_Text1, confirmation_pop_UP_box_Text2, applyLoanPopUp;
    public bool checkAllPlots_planed;
    public GameObject loanImage, insuranceImage, cashFlowImage, marketSaleImage, dangerImage, goodPratices;
    public Text SceneNameText;
    public GameObject harvesting_crps_popUP, kahrifSeassonHarvestCrop_text, rabiSeasonHarvestCrop_text, zaidSeasonHarvestCrop_text;
    public bool harvestCrop;
    public Text msg_to_user;
    public bool CultivationFlag;
    public static Cultivation thisObject;
    public Vector3 cropSize;
    int pig_tag_cntr;
    public GameObject rows_parent;
    public Transform pig_refernce_row_;
   
    void Awake()
    {
        thisObject = this;
    }
    // Use this for initialization
    void Start () {
      
	}

    // Update is called once per frame
    void Update() {
    }

    #region cropping in cultivation
    /// <summary>
    /// Button handler ignored while the guide is on. With the next-season button active it shows
    /// cult_err_3. If cultivation is already running it only prints a message. Otherwise it refuses
    /// while planning is open or no plot is committed, and if neither applies it starts the server
    /// check.
    /// </summary>
    public void CheckAllPlotsArePlanedORNot() {
     if(!dialouges.isGuidEnabled)
     {
            Dictionary<string, float> costestimate = PostJSON.thisObject._fattening_cost_estimation();
            if (!(IntilizationOfGameObjecttoJson.thiobject.next_season_btn.activeSelf))
            {
                if (!CultivationFlag)
                {
                    // Counts plots with cropMapFlag false, meaning plots with nothing committed.
                    int cntr1 = 0;
                    for (int a = 0; a < IntilizationOfGameObjecttoJson.thiobject.Plots.Length; a++)
                    {

                        if (!IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().cropMapFlag)
                        {
                            cntr1++;
                        }

                    }


                    // Planning still open takes priority over the mapping check, even when plots
                    // are mapped.
                    if (CropPlanning.thisObject.start_crop_Planing)
                    {
                        IntilizationOfGameObjecttoJson.thiobject.sorry_u_have_toPlan_popup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.sorry_u_have_toPlan_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.sorry_u_have_toPlan_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["cult_err_1"];
                    }
                    else
                    {
                        // Example: with 3 plots and cntr1 equal to 3, nothing is committed and
                        // cult_err_2 is shown; with cntr1 equal to 2, cultivation starts.
                        if (cntr1 == IntilizationOfGameObjecttoJson.thiobject.Plots.Length)
                        {
                            IntilizationOfGameObjecttoJson.thiobject.plan_ur_pigs_to_start_faternin.SetActive(true);
                            IntilizationOfGameObjecttoJson.thiobject.plan_ur_pigs_to_start_faternin.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                            IntilizationOfGameObjecttoJson.thiobject.plan_ur_pigs_to_start_faternin.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["cult_err_2"];
                        }
                        else {
                            // The flag is set before the server call, so a repeated press only
                            // hits the "already in cultivation" branch. isPlanningDone is cleared
                            // so StartPlaning is no longer diverted to the replan canvas.
                            CultivationFlag = true;
                            PostJSON.thisObject.CheckAllPlotAre_PlanedOrNot();
                            CropPlanning.thisObject.isPlanningDone = false;
                        }
                    }
                }
                else {
                    print("your are alredy in cultivation....");
                }
            }else {
                IntilizationOfGameObjecttoJson.thiobject.click_on_next_season_popup.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.click_on_next_season_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                IntilizationOfGameObjecttoJson.thiobject.click_on_next_season_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["cult_err_3"];
            }
    }
 }

    /// <summary>
    /// Closes the confirmation popup together with its first message.
    /// </summary>
    public void Ok_button() {
        confirmation_pop_UP_box.SetActive(false);
        confirmation_pop_UP_box_Text1.SetActive(false);
    }

    /// <summary>
    /// Closes the confirmation popup showing the second message and asks the server to check and
    /// start cultivation.
    /// </summary>
    public void continue_button() {
        confirmation_pop_UP_box.SetActive(false);
        confirmation_pop_UP_box_Text2.SetActive(false);
        PostJSON.thisObject.StartCultivationCheck_fromServer();
    }

    /// <summary>
    /// Backs out of starting: it clears CultivationFlag so cultivation can be tried again, marks
    /// the plan unsaved and returns every plot to unmapped.
    /// </summary>
    public void cancel_button() {
        CultivationFlag = false;
        confirmation_pop_UP_box.SetActive(false);
        confirmation_pop_UP_box_Text2.SetActive(false);
        PlayerPrefs.SetString("cropPlaning", "No");
        resetAllMaps();
    }

    /// <summary>
    /// Spawns the pigs for a cycle. Each plot whose Mapped_crp_ID is not "-1" gets
    /// no_of_pig_per_shed[x] copies of its Plotted_crop, placed at that plot's spawn points and
    /// stored in the plot's Cropharvesting.crops array.
    /// </summary>
    public void crop_Instiantiate() {
        SceneNameText.font = PostJSON.thisObject.get_font();
        SceneNameText.text = PostJSON.thisObject.popup_msgs["scene_name"]["scene_cult"];
        ExitGame.thisobj.gamestate = "fattening";
        // Planning images are hidden on every plot, mapped or not.
        for (int a = 0; a < IntilizationOfGameObjecttoJson.thiobject.Plots.Length; a++) {
                IntilizationOfGameObjecttoJson.thiobject.Plots[a].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = false;
        }

        for (int x = 0; x < IntilizationOfGameObjecttoJson.thiobject.Plots.Length; x++) {
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[x].transform.gameObject.GetComponent<CropPlanId>().Mapped_crp_ID != "-1") {
             
                // GetComponentsInChildren also returns the parent's own Transform at index 0,
                // which is why the spawn loop starts at 1.
                crops_spwanPoint = lands_spwanpointsParent[x].GetComponentsInChildren<Transform>();

                plots_crops_parents[x].gameObject.SetActive(true);
                // The array is sized to the pig count so that entry i - 1 holds pig i.
                plots_crops_parents[x].GetComponent<Cropharvesting>().crops = new GameObject[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[x]];
                num_of_pig_cnt_per_sheds[x].text = "" + IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[x];
                num_of_pig_cnt_per_sheds[x].enabled = true;
                shed_image[x].SetActive(true);

                // The spawn parent needs at least as many child points as the plot's pig count,
                // since index i runs up to that count.
                for (int i = 1; i <= IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[x]; i++) {
                    GameObject cropInstantiated = Instantiate(IntilizationOfGameObjecttoJson.thiobject.Plots[x].transform.gameObject.GetComponent<CropPlanId>().Plotted_crop,
                        crops_spwanPoint[i].transform.position, Quaternion.identity);
                    // The counter carries across plots, so tags run through the whole farm.
                    // Example: plots with 3 and 2 pigs get tags 1–3 and 4–5.
                    cropInstantiated.GetComponent<pig_tag>().pig_tag_no = pig_tag_cntr += 1;
                    cropInstantiated.GetComponent<pig_tag>().healthyPigTag.text = cropInstantiated.GetComponent<pig_tag>().pig_tag_no.ToString();
                    cropInstantiated.GetComponent<pig_tag>().sickPigTag.text = cropInstantiated.GetComponent<pig_tag>().pig_tag_no.ToString();
                    // Names are assigned and saved only when retriveGame is 0.
                    if(PlayerPrefs.GetInt("retriveGame") == 0)
                    {
                        // A pig's name is read at its number in the cycle, as its tag shows.
                        cropInstantiated.GetComponent<pig_tag>().pigName = PostJSON.thisObject.pig_name[cropInstantiated.GetComponent<pig_tag>().pig_tag_no - 1];
                        // Stores the name under a PlayerPrefs key equal to the tag number.
                        PlayerPrefs.SetString(cropInstantiated.GetComponent<pig_tag>().pig_tag_no.ToString(), cropInstantiated.GetComponent<pig_tag>().pigName);
                    }
                    
                    plots_crops_parents[x].GetComponent<Cropharvesting>().crops[i - 1] = cropInstantiated;
                    // Every spawned pig gets the same scale, taken from the cropSize field.
                    cropInstantiated.transform.localScale = new Vector3(cropSize.x, cropSize.y, cropSize.z);
                    
                }
            }
        }
       
        // Resetting the counter makes the next call number pigs from 1 again.
        pig_tag_cntr = 0;

    }

    /// <summary>
    /// Closes the harvest popup and its season texts and clears stopTimeFlag on the clock.
    /// </summary>
    public void harvest_continue() {
        harvesting_crps_popUP.SetActive(false);
        kahrifSeassonHarvestCrop_text.SetActive(false);
        rabiSeasonHarvestCrop_text.SetActive(false);
        zaidSeasonHarvestCrop_text.SetActive(false);
        Clock_.thisGameObject.stopTimeFlag = false;
    }

    /// <summary>
    /// Ends the cycle after harvest. It resets the clock to month 0, marks the cycle ended, fetches
    /// harvest details, shows the market popup through afterharvestingcropPopUp_okbutton, then
    /// hides the per-shed counts and blanks the weight and age texts.
    /// </summary>
    public void CropHarvestingPop_up_ok_button() {
        GudPratice.thisObject.procrument_applied = false;
        Clock_.thisGameObject.curent_month = 0;
        Clock_.thisGameObject.seconds_ = 1;
        IntilizationOfGameObjecttoJson.thiobject.clock.SetActive(false);
        harvesting_crps_popUP.SetActive(false);
        kahrifSeassonHarvestCrop_text.SetActive(false);
        rabiSeasonHarvestCrop_text.SetActive(false);
        zaidSeasonHarvestCrop_text.SetActive(false);
        dialouges.thisobject.isCycleEnds = true;
        PostJSON.thisObject.CropHarvestingDetail_From_server();
        // Goes through the static instance rather than this object.
        thisObject.afterharvestingcropPopUp_okbutton();
        for (int i = 0; i < thisObject.num_of_pig_cnt_per_sheds.Length; i++) {
            thisObject.num_of_pig_cnt_per_sheds[i].enabled = false;
        }
        for (int i = 0; i < thisObject.avg_weight_sheds.Length; i++) {
            thisObject.avg_weight_sheds[i].text = "";
        }
        for (int i = 0; i < thisObject.pig_age_sheds.Length; i++) {
            thisObject.pig_age_sheds[i].text = "";
        }
    }

    /// <summary>
    /// Finishes the cycle and fetches harvest details and the demand notice. It shows the
    /// next-season button, which from then on blocks StartPlaning and CheckAllPlotsArePlanedORNot
    /// until it is hidden, and stores nextseason_btn as 1.
    /// </summary>
    public void Cycle_completed_Pop_up_ok_button() {
        PostJSON.thisObject.CropHarvestingDetail_From_server();
        harvesting_crps_popUP.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.cycle_completed_popUp.SetActive(false);
        rabiSeasonHarvestCrop_text.SetActive(false);
        zaidSeasonHarvestCrop_text.SetActive(false);
        PostJSON.thisObject.Get_Demandnotice_From_server();

        // While this button is active, planning and cultivation both answer with their next-season
        // popups.
        IntilizationOfGameObjecttoJson.thiobject.next_season_btn.SetActive(true);
        PlayerPrefs.SetInt("nextseason_btn", 1);
        dialouges.thisobject.isCycleEnds = true;
    }

    /// <summary>
    /// Sets harvestCrop on the Cropharvesting of each plot parent that is active; inactive parents
    /// are left untouched.
    /// </summary>
    public void delet_crop() {
        for (int i = 0; i < thisObject.plots_crops_parents.Length; i++) {
            if (thisObject.plots_crops_parents[i].gameObject.activeSelf) {
                thisObject.plots_crops_parents[i].GetComponent<Cropharvesting>().harvestCrop = true;
            }
        }
    }

    /// <summary>
    /// Swaps the harvest calculation popup for the market alert and resets the harvest table before
    /// handing back its reference row.
    /// </summary>
    public void afterharvestingcropPopUp_okbutton() {
        IntilizationOfGameObjecttoJson.thiobject.Crop_cal_HarvestingPopUPs.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.Gor_forMarketPopUp.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.Gor_forMarketPopUp.transform.GetChild(2).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        IntilizationOfGameObjecttoJson.thiobject.Gor_forMarketPopUp.transform.GetChild(2).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["alert_market"];
        // Clears the harvest table's own rows except the header row and the template row "Row1",
        // which keep their cells.
        foreach(Transform row in rows_parent.transform)
        {
            if(row.gameObject.name != "Row_cloums_name" && row.gameObject.name != "Row1")
            {
                Destroy(row.gameObject);
            }
        }
        // Hands the shared initializer this class's reference row for building later harvest rows.
        IntilizationOfGameObjecttoJson.thiobject.pig_harvest_row_refernce_row = pig_refernce_row_;
    }

    /// <summary>
    /// Hides either the market popup or the user message after one second, chosen by the key; any
    /// other key does nothing.
    /// </summary>
    IEnumerator delay(string comingText) {
        if (comingText == "popUpTime") {
            yield return new WaitForSeconds(1f);
            IntilizationOfGameObjecttoJson.thiobject.Gor_forMarketPopUp.SetActive(false);
        }
        else if (comingText == "msgTime") {
            yield return new WaitForSeconds(1f);
            msg_to_user.enabled = false;
        }
    }
    #endregion


    #region fattening
    /// <summary>
    /// Opens the cultivation board and plot list, hides the crop panel button and cropping board,
    /// fetches insurance and sets cultivationStartedFlag on PostJSON.
    /// </summary>
    void strt_cultivation() {
        PostJSON.thisObject.GetInsurance_FromServer();
        IntilizationOfGameObjecttoJson.thiobject.cultivationgameBoard.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.SetActive(true);
        DisplayTextInCroppingGameBoard.thisObject.showyear();
        IntilizationOfGameObjecttoJson.thiobject.cropPannelbutton.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.cropingGameboard.SetActive(false);
        PostJSON.thisObject.cultivationStartedFlag = true;
    }
    #endregion

    /// <summary>
    /// Puts every plot back to the unmapped values that the checks test: "-1", "empty" and
    /// cropMapFlag false.
    /// </summary>
    public void resetAllMaps() {
        for (int i = 0; i < IntilizationOfGameObjecttoJson.thiobject.Plots.Length; i++) {
            IntilizationOfGameObjecttoJson.thiobject.Plots[i].GetComponent<CropPlanId>().Mapped_crp_ID = "-1";
            IntilizationOfGameObjecttoJson.thiobject.Plots[i].GetComponent<CropPlanId>().CropPlan_Id = "empty";
            IntilizationOfGameObjecttoJson.thiobject.Plots[i].GetComponent<CropPlanId>().cropMapFlag = false;
        }
    }

}
