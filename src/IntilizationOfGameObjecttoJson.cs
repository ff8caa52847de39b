/*
 * Holds the scene's UI references for the farming and pig-fattening game and exposes them through
 * one static instance, so other scripts reach popups, forms, rows and prefabs through thiobject.
 * Awake publishes that instance. Start then configures the scene: in "fattening_scene" it may
 * request saved data from PostJSON, picks the profile sprite from the stored gender and shows or
 * hides the next-season button from PlayerPrefs, and in every scene it sets the mute state. The
 * public methods are button and video-end callbacks that close popups, resume the clock or hand
 * control to PostJSON, Newpostjson, Cultivation and GudPratice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class IntilizationOfGameObjecttoJson : MonoBehaviour {
    /// <summary>
    /// Static handle set in Awake; a script that reads it before this component's Awake has run
    /// gets null, and if several instances wake, the last one to do so wins.
    /// </summary>
    public static IntilizationOfGameObjecttoJson thiobject;
    public GameObject block_image, loading_image, nocash_popup, test_popup, test_popup_text;
    public GameObject loanForm, loan_button, repayment_button, loan_main_chk;
    public GameObject[] loanFormRows;
    public GameObject[] good_Pratices_Form_Rows;
    public GameObject[] Plots;
    public GameObject[] Rows_Crop_cal_HarvestingPopUPs;
    public GameObject[] Rows_of_MarketForm;
    public GameObject[] repaymentForm_Rows;
    public GameObject[] InsuranceFormRows;
    public bool loanApplieSuccessfully_flag;
    public Text loanAmountDisplayText, SceneNameText;
    public GameObject cultivationgameBoard, plotSelectioList, cropPannelbutton, cropingGameboard;
    public GameObject clock;
    public string clck_mnth = "1";
    public GameObject good_Pratices_Form, good_Pratices_row, insurance_row;
    public Transform good_Pratices_row_parent, good_Pratices_reference_row_;
    public Transform insurance_row_parent, insurance_refernce_row;
    public Transform market_row_parent, market_refernce_row;
    public Transform pig_harvest_row_parent, pig_harvest_row_refernce_row;
    public Transform loan_repay_row_parent, loan_repay_reference_row_;
    public Transform demand_ntc_row_parent, demand_ntc_reference_row_;
    public Transform insuracne_claim_parent, insuracne_claim_reference_row_;
    public GameObject market_row, pig_harvest_row, loan_repay_row, demand_ntc_row, insuracne_claim_row;

    public GameObject goodpraticesSuccessfully_PopUp;

    /// <summary>
    /// Static, so these flags are shared by every instance and keep their values when a scene is
    /// reloaded within the same run.
    /// </summary>
    public static bool once_tut_plot = true, once_tut_crop_btn = true, once_tut_go_for_Market = true;



    public GameObject crop_name_Text,

    stateName_text,
    plotName_text,
    Actual_total_Cost,
    Actual_total_yield;
    public GameObject cultivationbutton,
    cropPannelButton,
    Crop_cal_HarvestingPopUPs;
    public Text msg_to_user,

    notification_txt_for_external_atk,
    txt;

    public GameObject MarketForm,
    Gor_forMarketPopUp,
    marekt_succesfully_popUP;

    public GameObject repaymentForm;
    public GameObject loanRepaymentapplied_successfully_popUp;

    public GameObject InsuranceForm,
    insurance_features;

    public Image playerProfileImage;
    public Sprite maleFormerSprite, femaleFormerSprite, TranparentImage;

    public GameObject insuranceSunccessfull_PopUp;

    public GameObject insurance_notProceed_PopUp;
    public GameObject ask_for_insurance_popUp;

    public GameObject Insurance_policy_canvas;
    public GameObject your_crps_are_not_insured_PopUp;
    public string loan_n_insuranc_entry_text;
    /// <summary>
    /// Static flag shared across instances and scenes in the same way as the tutorial flags above.
    /// </summary>
    public static bool timesEnd;
    public GameObject[] plot1Star, plot2Star, plot3Star, plot4Star, plot5Star, plot6Star, plot7Star, plot8Star, crops,crop_buttons_diff_lenth, crp_Buttons;
    public Sprite brwonClrStarSprite, pnkClrStarsprit;

    public GameObject ExternalAttackeObject;
    public GameObject pestAttack_parent_object;

    public GameObject skipSeason_popUp;
    public GameObject exit_game_popUp;

    public GameObject heavyRainFall_prafab;




    public Sprite[] CropButtonHilitedImages_sprite, nrml_CropButtonImages_sprite;

    public ParticleSystem rainPraticleSystem;
    public GameObject rn;

    public GameObject rainSpwanPoint;

    public GameObject next_season_btn,
    kahrif_season_CropButtons_pannel,
    rabi_season_CropButtons_pannel,
    zaid_season_CropButtons_pannel;

    public Image[] kahrif_cropButtons, rabi_cropButtons, zaid_cropButtons, btn;

    public string[] crpNames;
    public string[] rabi_crpname;


    public Sprite[] CropButtonHilitedImages_sprite_rabi;
    public Sprite[] CropButtonImages_sprite;


    public GameObject[] cropsRabi, cropsRabi_btnScript;

    public GameObject[] demandnoticeFormRows;

    public Text[] crop_btn_text;

    public string tempSeasonName;

    public int timeMultiplier;

    public Camera camra;
    public GameObject farmer;
    public GameObject marketBuldings_parent;
    public GameObject gud_pratices_btn, month_1_gud_pratices, month_9_gud_pratices, month_2_gud_pratices, month_3_gud_pratices, month_4_gud_pratices, month_5_gud_pratices, month_6_gud_pratices, month_7_gud_pratices, month_8_gud_pratices;
    public GameObject gud_pratices_nly_Procurment,
    gud_pratices_Feed_Med,
    gud_pratices_F_M_V;

    public GameObject manure_popUp,
    fertilizer_popUp,
    pesticides_popUp;

    public Image[] gud_pratices_image_of_plots;
    public Sprite[] applying_gudPractices_images, mnthnames;
    public string[] applying_gudPractices_names;


    public GameObject movieplayerObj,
    movieplayerObj_for_event_pest_attack;

    public GameObject message, msg_txt_prefab, msg_heading_prefab, parent_year_season_txt;

    public GameObject demandnoticeForm;

    public Image disply_gudPractices_image;
    public Transform msg_parent, ref_post_to_msg_txt, ref_lesson_game_brd_txt, parent_lesson_gameboard;
    public GameObject demandnoticeForm_playerid_display_txt,
    demandnoticeForm_year_display_txt,
    demandnoticeForm_season_display_txt,
    demandnoticForm_playername_diplay,
    demandnoticeForm_totalOutstandin_display_txt;
    public GameObject demandnoticePopUp;
    public GameObject main_heading_prefab, plr_game_heading_prefab, plr_game_value_prefab, crp_pn_cst_rtn_heading_prefab, crp_pn_cst_rtn_value_prefab, loan_heading_prefab, loan_value_prefab, insurance_heading_prefab, insurance_value_prefab, net_worth_heading_prefab, net_worth_value_prefab;
    public GameObject lesson_gameboard;
    public GameObject nomarket_popup;
    public GameObject loan_adhar_no_fild, loan_bnk_acnt_no_fild, loan_bnk_name_fild, loan_bnk_brnch_fild, insu_adhar_no_fild, insu_bnk_acnt_no_fild, insu_bnk_name_fild, insu_bnk_brnch_fild;
    public GameObject loan_n_insuranc_not_proceed_pop_UP;
    public Text loan_n_insuranc_not_proceed_pop_UP_text;
    public InputField loan_insurance_input_for_adhar_no_and_bankdetails_;
    public GameObject next_season_popUp;
    public GameObject next_season_Popup_txt;
    public GameObject month_bg, mnthname_img;
    public GameObject profit_img_lsn_brd, loss_img_lsn_brd;

    public GameObject claimNot_found_popup;
    public GameObject insuranceClaim_pannel;
    public GameObject[] insuranceClaim_pannel_Rows;
    public AudioSource soundPlayin_audio_srce;

    public GameObject certificate_pannel, guider_canvas, analytical_btn_lesson_bord, playername_txt_certificate, date_text;


    public GameObject apply_seed_sowing_popUp;

    public GameObject dispbalance_popup;
    public GameObject dispbalance_text;
    public GameObject claim_canvas_popup;
    public string[] mv_fertilizer,
    mv_hail_storm,
    mv_harvesting,
    mv_irrigation,
    mv_manure,
    mv_market,
    mv_pest_attack,
    mv_pest_disease,
    mv_pesticides,
    mv_ploughing,
    mv_seed_treatment,
    mv_sowing,
    mv_transplantation,
    mv_weeding,
    mv_Procurement,
    mv_Feeding,
    mv_Vaccine,
    mv_Medicine,
    mv_cleaning;

    public Dropdown shed_list;
    public Text pig_count_popup_text, shedTxt, shedNoTxt, pi_plan_no_pigs_text, pi_plan_cost_pigs_text, pi_plan_revenue_pigs_text, pi_plan_income_pigs_text;
    public InputField pig_cnt_popup_input_field_txt;
    public int[] no_of_pig_per_shed;
    public string[] no_of_pig_per_shed_str, cost_per_shed_str, revenue_per_shed_str, income_per_shed_str;
    public int no_of_pig_per_shed_indx;
    public bool season_cls;
    public GameObject pigs_sold_popUP,
    cycle_completed_popUp,
    no_medication_to_apply_popup,
    no_feed_r_vacin_r_med_popup,
    every_mnth_feedPopup,
    all_pigs_dead;

    public Text no_feed_r_vacin_r_med_popup_text;
    public GameObject loan_sucessfull_popup;
    public GameObject wait_for_this_cycle_popup,
    click_on_next_season_popup;

    public GameObject
    plan_ur_pigs_to_start_faternin,
    sorry_u_have_toPlan_popup;

    public GameObject
    procurement_icon;

    public GameObject[] sell_asset_rows;
    public GameObject certificat_download_btn,
    insuranceClaim_btn;

    public GameObject pig_count_popup_at_planing;
    public GameObject gudpractice_main_chk;

    public GameObject feedrepeat_popup;
    public GameObject market_price_elements, market_price_txt, market_price_txt2;
    public string str_marketprice_1, str_marketprice_2;
    public GameObject loan_n_insurance_err_txt;
    private bool isReady;
    /// <summary>
    /// Awake of every scene object runs before any Start, so other scripts can use thiobject from
    /// their own Start.
    /// </summary>
    private void Awake() {
        thiobject = this;
    }
    // Use this for initialization
    void Start() {
        // The comparison is an exact match on the scene name string; any other scene skips the
        // profile, data and button setup and only gets the sound setting below.
        if (SceneManager.GetActiveScene().name == "fattening_scene") {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install never requests
            // the saved plot details or plan and cultivation data.
            if (PlayerPrefs.GetInt("retriveGame") == 1) {
                PostJSON.thisObject.get_PlotDetails_fromServer();
                PostJSON.thisObject.GetPlanAndCultivatedata_From_server();
            }
            // here i hav to check player profile
            // load geneder in player prefe then check.
            switch (PostJSON.thisObject.gender) {
                case "male":
                playerProfileImage.sprite = maleFormerSprite;
                break;

                case "female":
                playerProfileImage.sprite = femaleFormerSprite;
                break;
            }
            // Shown when the stored flag is 1 or when this is not a retrieved game, an unset key
            // counting as 0. Example: retriveGame=1 and nextseason_btn=0 hides the button, while
            // retriveGame=0 shows it whatever the flag holds.
            if (PlayerPrefs.GetInt("nextseason_btn") == 1 || PlayerPrefs.GetInt("retriveGame") == 0) {
                next_season_btn.SetActive(true);
            }
            else {
                next_season_btn.SetActive(false);
            }

        }
        // Sits outside the scene check, so it applies everywhere; an unset sound_on_off key reads
        // as 0 and leaves the audio muted.
        if (PlayerPrefs.GetInt("sound_on_off") == 1) {
            soundPlayin_audio_srce.mute = false;
        }
        else {
            soundPlayin_audio_srce.mute = true;
        }
    }

    // Update is called once per frame
    void Update() {

    }



    /// <summary>
    /// Handlers for the OK buttons of the no-cash and balance popups; each only deactivates its
    /// popup.
    /// </summary>
    public void nocash_ok() {
        nocash_popup.SetActive(false);
    }
    public void dispbalance_ok() {
        dispbalance_popup.SetActive(false);
    }
    /// <summary>
    /// The loading overlay is switched on before Newpostjson saves the claim; this method itself
    /// never turns it off.
    /// </summary>
    public void saveclaim() {
        thiobject.loading_image.SetActive(true);
        Newpostjson.thisObject.saveclaim();

    }
    /// <summary>
    /// The passed object must carry a Text component holding the asset id; without one GetComponent
    /// returns null and reading text throws a NullReferenceException.
    /// </summary>
    public void sell_asset(GameObject asset_id) {
        string _id = asset_id.GetComponent<Text>().text;
        thiobject.loading_image.SetActive(true);
        Newpostjson.thisObject.getfadetailsbyid(_id);
    }


    //this function is called form Videoplayer_Desktop.cs attached in videoPlayer_desktop prefeb
    public void video_desktop(string call_frm_) // this function take parameter coming from videoPlayer_Desktop or videoPlayer_monile wherever you are calling on clipend
    {
        // Dispatches on the key passed by the video player when a clip ends; an unmatched key
        // falls through every case and does nothing.
        switch (call_frm_) {
            case "pest_atck":
            // The clock keeps running only while stopTimeFlag is false, so clearing it restarts
            // the game clock after the pest-attack clip.
            Clock_.thisGameObject.stopTimeFlag = false; // to resume clock after close video player
            break;

            // Restores the cultivation board and plot list, then shows the good-practice success
            // popup.
            case "gud_practices":
            DownArrowbutton.thisObject.cultivationBoard_bg.SetActive(true);
            thiobject.plotSelectioList.gameObject.SetActive(true);
            thiobject.goodpraticesSuccessfully_PopUp.SetActive(true);
            break;

            // Asks about insurance using the localized "pig_ins"/"ins_ask" message and the current
            // font; the popup's second child (index 1) must hold the Text. The board and plot list
            // are hidden while the question is open.
            case "insurance":
            thiobject.ask_for_insurance_popUp.SetActive(true);
            thiobject.ask_for_insurance_popUp.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            thiobject.ask_for_insurance_popUp.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["pig_ins"]["ins_ask"];
            DownArrowbutton.thisObject.cultivationBoard_bg.SetActive(false);
            thiobject.plotSelectioList.gameObject.SetActive(false);
            break;

            // Order matters: the crop is removed, harvest details are requested from the server,
            // and then the after-harvest popup's OK step runs.
            case "crop_harvest":
            Cultivation.thisObject.delet_crop();
            PostJSON.thisObject.CropHarvestingDetail_From_server();
            Cultivation.thisObject.afterharvestingcropPopUp_okbutton();


            break;

            case "market":
            // market_type is set to "market" before the sale list is requested.
            PostJSON.thisObject.market_type = "market";
            PostJSON.thisObject.Market_saleList_getFrom_server();
            break;

        }
    }


    //this function is called form Videoplayer_monile.cs attached in videoPlayer_mobile prefeb and also in other script
    public void video_mobile(string call_frm_) // this function take parameter coming from videoPlayer_Desktop or videoPlayer_monile wherever you are calling on clipend & also in NewpostCultivationLog
    {
        // Same dispatch as video_desktop, but the keys differ ("Pest attack" rather than
        // "pest_atck"), and the pest-attack and harvest cases also deactivate the video player
        // objects themselves.
        switch (call_frm_) {
            case "Pest attack":
            Clock_.thisGameObject.stopTimeFlag = false; // to resume clock after close video player
            thiobject.movieplayerObj_for_event_pest_attack.SetActive(false);

            break;
            case "gud_practices":
            DownArrowbutton.thisObject.cultivationBoard_bg.SetActive(true);
            thiobject.plotSelectioList.gameObject.SetActive(true);
            thiobject.goodpraticesSuccessfully_PopUp.SetActive(true);
            break;
            case "insurance":
            thiobject.ask_for_insurance_popUp.SetActive(true);
            thiobject.ask_for_insurance_popUp.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            thiobject.ask_for_insurance_popUp.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["pig_ins"]["ins_ask"];
            DownArrowbutton.thisObject.cultivationBoard_bg.SetActive(false);
            thiobject.plotSelectioList.gameObject.SetActive(false);
            break;
            case "crop_harvest":

            // Both player objects are switched off before the harvest steps run, matching the
            // desktop order of delete, request and popup OK.
            thiobject.movieplayerObj.SetActive(false);
            thiobject.movieplayerObj_for_event_pest_attack.SetActive(false);

            Cultivation.thisObject.delet_crop();
            PostJSON.thisObject.CropHarvestingDetail_From_server();
            Cultivation.thisObject.afterharvestingcropPopUp_okbutton();

            break;
            case "market":
            PostJSON.thisObject.market_type = "market";
            PostJSON.thisObject.Market_saleList_getFrom_server();
            break;

        }
    }

    /// <summary>
    /// Deactivates the good-practice panels for months 1 through 8.
    /// </summary>
    public void hide_gudpractices() {
        thiobject.month_1_gud_pratices.SetActive(false);
        thiobject.month_2_gud_pratices.SetActive(false);
        thiobject.month_3_gud_pratices.SetActive(false);
        thiobject.month_4_gud_pratices.SetActive(false);
        thiobject.month_5_gud_pratices.SetActive(false);
        thiobject.month_6_gud_pratices.SetActive(false);
        thiobject.month_7_gud_pratices.SetActive(false);
        thiobject.month_8_gud_pratices.SetActive(false);
    }

    /// <summary>
    /// Closes the given popup, restarts the clock, then continues through the same path as the
    /// good-practice success popup's OK button.
    /// </summary>
    public void feedrepeat_close(GameObject o) {
        o.SetActive(false);
        Clock_.thisGameObject.stopTimeFlag = false; // to resume clock after close video player
        GudPratice.thisObject.gud_pratice_successfullyPoP_Up_Ok_btn();
    }
}
