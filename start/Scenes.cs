/*
 * Builds the two scenes in code. Build makes one named object per listed component type, then sets
 * by reflection the serialized fields the scripts expect. The tables are keyed by "Class.field",
 * and Fill applies them in a fixed order: hidden objects, arrays, child holders, tagged objects,
 * plain values, shared objects, then prefabs. Later steps reuse objects made by earlier ones.
 * Entries whose class is not in the scene being built are skipped, so one set of tables serves
 * both scenes. MakeDatabase turns the shipped SQL script into the SQLite file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// What the two scenes hold: which of the game's components, which of them start inactive, which
/// serialized fields point at another screen of the scene, and the few blank objects whose names,
/// tags, number or values the scripts rely on. The layout of a scene is not here.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Build adds an object and component for every entry, in this order, before it sets any field.
    /// No serialized field is wired while this list is being worked through.
    /// </summary>
    public static readonly Type[] loginScene =
    {
        typeof(SqliteManager), typeof(PostJSON), typeof(Newpostjson), typeof(HomePage), typeof(Login), typeof(Register),
        typeof(Agromap), typeof(Forgotpwd), typeof(Family_basic_info), typeof(familyDetails), typeof(AssetsDetails),
        typeof(MainMenu), typeof(selectYearAndSeson), typeof(Savedgames), typeof(settings), typeof(persnal_info_),
        typeof(ChangePwdScript), typeof(ChangePwdForLoginScript), typeof(ChangePwdSaveBtnScript), typeof(OpenCalender),
        typeof(Calendar), typeof(CheckInternet), typeof(LoadingCircleRoatation), typeof(MakeTextEmpty), typeof(TextLength),
        typeof(ScreenNaverSleepScript), typeof(ImageAccordingToLanguage), typeof(LanguagePersonalInfo),
        typeof(LanguageSavedGameHeading), typeof(LanguageFamilyMemList), typeof(LanguageAssetDetails),
        typeof(LanguageAddReduceCash), typeof(LanguagePlaceholderTextsOfIF), typeof(LanguageButtonsOfPopUps),
        typeof(LanguageDynamicButtons), typeof(MovieTexturePlayer), typeof(Test_of_loadScen),
        typeof(ScreenResolution),
    };

    /// <summary>
    /// Some types, such as settings and LoadingCircleRoatation, appear in both lists. Each load
    /// still gets new instances, because Build makes new objects every time it runs.
    /// </summary>
    public static readonly Type[] fattening_scene =
    {
        typeof(Newpostjson), typeof(IntilizationOfGameObjecttoJson), typeof(RayCasting_to_Land), typeof(CropManager),
        typeof(AddPlotsInPlotDisplyList), typeof(SelectCrop_button), typeof(dialouges), typeof(close_dialouges),
        typeof(other_dialouges), typeof(Tutorial_btn), typeof(GudPratice), typeof(CropPlanning), typeof(Cultivation),
        typeof(pig_count_popup), typeof(MapButton), typeof(ExternalAttacks), typeof(Insurance), typeof(Insurancetext),
        typeof(Policy_btn), typeof(Claim_insurance), typeof(close_btn), typeof(TakeLoan), typeof(LoanRepayment),
        typeof(Demandnotice), typeof(Cropharvesting), typeof(GoForMarketPopUpScript),
        typeof(Market), typeof(NextSeason), typeof(message_system), typeof(lesson_board), typeof(Profit_pop), typeof(Loss_pop),
        typeof(Playericon), typeof(ExitGame), typeof(phoneBackButtonAccess), typeof(settings), typeof(DownArrowbutton),
        typeof(DisplayTextInCroppingGameBoard), typeof(DisplayTextInCultivationGameBoard), typeof(disable_gud_pratice_images),
        typeof(cultivationScript_togrowCrps), typeof(ShedDirtManager), typeof(SelectionOutlinerScript), typeof(SelectioMarkScript),
        typeof(PlotBlocksHighLit), typeof(pigs_walking_handler), typeof(SmoothFollow), typeof(MoveTo), typeof(LoadingCircleRoatation),
        typeof(AlphaButtonClickMask), typeof(HandShowAndHideScript), typeof(MakeTextEmpty), typeof(TextLength),
        typeof(ScreenNaverSleepScript), typeof(MovieTexturePlayer), typeof(CheckInternet),
        typeof(cakeslice.Rotate), typeof(cakeslice.Toggle), typeof(cakeslice.OutlineAnimation), typeof(cakeslice.MaterialSwitcher),
        typeof(cakeslice.OutlineEffect), typeof(character_movement), typeof(Farmer_movement), typeof(SelectFamilyButton),
        typeof(camer_Touch), typeof(ScreenResolution), typeof(GuideGreeting), typeof(seasonList_forGamePlay), typeof(SeasonsWiseCropsName),
        typeof(LanguageBuySellPanel), typeof(LanguageClaimPanel), typeof(LanguageCompAssetDashboard), typeof(LanguageCompFamilyDashboard),
        typeof(LanguageCompUserProDashboard), typeof(LanguageCropCostDashboard), typeof(LanguageForGameboardIcons), typeof(LanguageGPMonth),
        typeof(LanguageGPPanel), typeof(LanguageGameDiaryPanel), typeof(LanguageHHEcoDashboard), typeof(LanguageHarvestPanel),
        typeof(LanguageInsuranceDashboard), typeof(LanguageInsurancePanel), typeof(LanguageLoanDashboard), typeof(LanguageLoanPanel),
        typeof(LanguageMarketPanel), typeof(LanguagePigSelection), typeof(LanguagePlayerProfilePanel), typeof(LanguageRepayPanel),
        typeof(LanguageReturnDashboard), typeof(LanguageScoreBoard), typeof(LanguageUserProDashboard), typeof(LanguageButtonsOfPopUps),
        typeof(LanguageDynamicButtons), typeof(LanguagePlaceholderTextsOfIF), typeof(Clock_),
        typeof(PigMovement), typeof(pig_walking), typeof(pig_tag),
    };

    /// <summary>Screens whose OnEnable reads the database or draws a panel: they start hidden, as in the scenes.</summary>
    static readonly Type[] inactive =
    {
        typeof(Login), typeof(Register), typeof(Forgotpwd), typeof(Family_basic_info), typeof(familyDetails), typeof(AssetsDetails),
        typeof(MainMenu), typeof(selectYearAndSeson), typeof(Savedgames), typeof(settings), typeof(persnal_info_),
        typeof(ChangePwdSaveBtnScript), typeof(Calendar), typeof(Agromap), typeof(Demandnotice), typeof(Profit_pop), typeof(Loss_pop),
        typeof(DisplayTextInCroppingGameBoard), typeof(DisplayTextInCultivationGameBoard), typeof(other_dialouges),
        typeof(pig_count_popup), typeof(seasonList_forGamePlay), typeof(MakeTextEmpty), typeof(ImageAccordingToLanguage),
        typeof(LanguagePersonalInfo), typeof(LanguageSavedGameHeading), typeof(LanguageFamilyMemList), typeof(LanguageAssetDetails),
        typeof(LanguageAddReduceCash), typeof(LanguagePlaceholderTextsOfIF), typeof(LanguageButtonsOfPopUps), typeof(LanguageDynamicButtons),
        typeof(LanguageBuySellPanel), typeof(LanguageClaimPanel), typeof(LanguageCompAssetDashboard), typeof(LanguageCompFamilyDashboard),
        typeof(LanguageCompUserProDashboard), typeof(LanguageCropCostDashboard), typeof(LanguageGPMonth), typeof(LanguageGPPanel),
        typeof(LanguageGameDiaryPanel), typeof(LanguageHHEcoDashboard), typeof(LanguageHarvestPanel), typeof(LanguageInsuranceDashboard),
        typeof(LanguageInsurancePanel), typeof(LanguageLoanDashboard), typeof(LanguageLoanPanel), typeof(LanguageMarketPanel),
        typeof(LanguagePigSelection), typeof(LanguagePlayerProfilePanel), typeof(LanguageRepayPanel), typeof(LanguageReturnDashboard),
        typeof(LanguageScoreBoard), typeof(LanguageUserProDashboard),
        typeof(AddPlotsInPlotDisplyList), typeof(ExternalAttacks), typeof(Cropharvesting),
    };

    /// <summary>Serialized fields that point at another screen of the scene: "Class.field" -> that screen's component.</summary>
    static readonly Dictionary<string, Type> links = new Dictionary<string, Type>
    {
        { "PostJSON.homePage", typeof(HomePage) }, { "PostJSON.loginCavas", typeof(Login) }, { "PostJSON.RegristerForm", typeof(Register) },
        { "PostJSON.family_basic_info_canvas", typeof(Family_basic_info) }, { "PostJSON.family_details_Canvas", typeof(familyDetails) },
        { "PostJSON.asset_detail_canvas", typeof(AssetsDetails) }, { "PostJSON.main_menuCamvas", typeof(MainMenu) },
        { "HomePage.Home_Page", typeof(HomePage) }, { "HomePage.LoginForm", typeof(Login) }, { "HomePage.RegristerForm", typeof(Register) },
        { "Login.LogingCanvas", typeof(Login) }, { "Login.HomePage", typeof(HomePage) }, { "Login.canvas_forgotpwd", typeof(Forgotpwd) },
        { "Register.homePage", typeof(HomePage) }, { "Register.regristerForm", typeof(Register) }, { "Register.canvas_map", typeof(Agromap) },
        { "Forgotpwd.canvas_login", typeof(Login) }, { "Forgotpwd.canvas_forgotpwd", typeof(Forgotpwd) },
        { "Family_basic_info.family_basic_info_canvas", typeof(Family_basic_info) }, { "Family_basic_info.family_details_Canvas", typeof(familyDetails) },
        { "familyDetails.mainMenuCanvas", typeof(MainMenu) }, { "familyDetails.personal_info_canvas", typeof(persnal_info_) },
        { "MainMenu.selectYearAnsSeason_canvas", typeof(selectYearAndSeson) }, { "MainMenu.MainMenu_Canvas", typeof(MainMenu) },
        { "MainMenu.persnal_info_canvas", typeof(persnal_info_) }, { "MainMenu.savedgames_canvas", typeof(Savedgames) },
        { "MainMenu.settingCanvas", typeof(settings) }, { "selectYearAndSeson.selectYear_season_canvas", typeof(selectYearAndSeson) },
        { "selectYearAndSeson.AssetsdetailsForm", typeof(AssetsDetails) }, { "Savedgames.savedGameCanvas", typeof(Savedgames) },
        { "Savedgames.maninMenuCanvas", typeof(MainMenu) }, { "settings.settingCanvas", typeof(settings) }, { "settings.main_menuCanvas", typeof(MainMenu) },
        { "persnal_info_.mainmenu_canvas", typeof(MainMenu) }, { "persnal_info_.family_basic_info_form", typeof(Family_basic_info) },
        { "persnal_info_.persnal_info_canvas", typeof(persnal_info_) },
        { "OpenCalender.calender_canvas", typeof(Calendar) }, { "Playericon.canvas_setting", typeof(settings) },
        { "persnal_info_.asset_adding_canvas", typeof(AssetsDetails) },
        { "HomePage.gameTitleImage", typeof(ImageAccordingToLanguage) },
        { "ChangePwdScript.changePwdDailog", typeof(ChangePwdSaveBtnScript) }, { "ChangePwdScript.profileDailog", typeof(MainMenu) },
        { "ChangePwdSaveBtnScript.canvasProfile", typeof(MainMenu) },
        { "dialouges.guiderCanvas", typeof(dialouges) }, { "close_dialouges.guiderCanvas", typeof(dialouges) },
        { "IntilizationOfGameObjecttoJson.guider_canvas", typeof(dialouges) },
        { "IntilizationOfGameObjecttoJson.profit_img_lsn_brd", typeof(Profit_pop) }, { "Profit_pop.farmerimg", typeof(Profit_pop) },
        { "IntilizationOfGameObjecttoJson.loss_img_lsn_brd", typeof(Loss_pop) }, { "Loss_pop.farmerimg", typeof(Loss_pop) },
        { "IntilizationOfGameObjecttoJson.demandnoticeForm", typeof(Demandnotice) }, { "IntilizationOfGameObjecttoJson.loading_image", typeof(LoadingCircleRoatation) },
        { "IntilizationOfGameObjecttoJson.plotSelectioList", typeof(AddPlotsInPlotDisplyList) }, { "AddPlotsInPlotDisplyList.PlotList", typeof(AddPlotsInPlotDisplyList) },
        { "IntilizationOfGameObjecttoJson.pig_count_popup_at_planing", typeof(pig_count_popup) },
        { "CropPlanning.cropPlaning_gameboard", typeof(DisplayTextInCroppingGameBoard) }, { "IntilizationOfGameObjecttoJson.cropingGameboard", typeof(DisplayTextInCroppingGameBoard) },
        { "IntilizationOfGameObjecttoJson.cultivationgameBoard", typeof(DisplayTextInCultivationGameBoard) },
        { "IntilizationOfGameObjecttoJson.ExternalAttackeObject", typeof(ExternalAttacks) }, { "IntilizationOfGameObjecttoJson.clock", typeof(Clock_) },
        { "IntilizationOfGameObjecttoJson.movieplayerObj", typeof(MovieTexturePlayer) }, { "IntilizationOfGameObjecttoJson.movieplayerObj_for_event_pest_attack", typeof(MovieTexturePlayer) },
    };

    /// <summary>Objects the scene holds hidden at start: "Class.field" ("/Class.field": a screen of its own, not under the component; "Class.field=Other.field": the same object as that one).</summary>
    static readonly string[] hidden =
    {
        "IntilizationOfGameObjecttoJson.clock", "IntilizationOfGameObjecttoJson.next_season_btn",
        "familyDetails.ok_pop_up", "Register.ok_pop_up", "Forgotpwd.succ_popup", "MainMenu.sync_popup", "Login.canvas_onlinelogin", "Login.canvas_general",
        "AssetsDetails.PopUpBox", "AssetsDetails.cancel_popup", "AssetsDetails.lacnt_popup", "AssetsDetails.from_view_popup",
        "/persnal_info_.family_member_detail_canvas", "familyDetails.family_detail_profile_canvas=persnal_info_.family_member_detail_canvas",
        "/persnal_info_.asset_profile_canvas", "/persnal_info_.add_reduce_cash_canvas", "/persnal_info_.asset_confirm_canvas", "/persnal_info_.msg_popup_canvas",
        "Savedgames.savedgame_row", "Savedgames.heading_row",
        "Farmer_movement.dialouge_box", "SelectFamilyButton.selected_family_member",
        "IntilizationOfGameObjecttoJson.lesson_gameboard", "IntilizationOfGameObjecttoJson.ask_for_insurance_popUp",
        "CropPlanning.savePlan_PopUp", "CropPlanning.notdonePlaningPopUp", "Cultivation.applyLoanPopUp", "TakeLoan.applyLoanPopUp=Cultivation.applyLoanPopUp", "Cultivation.confirmation_pop_UP_box",
        "Cultivation.confirmation_pop_UP_box_Text1", "Cultivation.confirmation_pop_UP_box_Text2", "IntilizationOfGameObjecttoJson.plan_ur_pigs_to_start_faternin",
        "ExternalAttacks.external_attack_alert_sick_popup", "ExternalAttacks.external_attack_alert_dead_popup", "IntilizationOfGameObjecttoJson.all_pigs_dead",
        "IntilizationOfGameObjecttoJson.movieplayerObj_for_event_pest_attack",
        "IntilizationOfGameObjecttoJson.good_Pratices_Form", "IntilizationOfGameObjecttoJson.goodpraticesSuccessfully_PopUp", "GudPratice.erroTxt",
        "IntilizationOfGameObjecttoJson.no_feed_r_vacin_r_med_popup", "IntilizationOfGameObjecttoJson.no_medication_to_apply_popup",
        "IntilizationOfGameObjecttoJson.feedrepeat_popup",
        "IntilizationOfGameObjecttoJson.InsuranceForm", "IntilizationOfGameObjecttoJson.Insurance_policy_canvas", "IntilizationOfGameObjecttoJson.insuranceSunccessfull_PopUp",
        "IntilizationOfGameObjecttoJson.loan_n_insuranc_not_proceed_pop_UP", "IntilizationOfGameObjecttoJson.loan_n_insurance_err_txt",
        "IntilizationOfGameObjecttoJson.insuranceClaim_pannel", "IntilizationOfGameObjecttoJson.claimNot_found_popup", "IntilizationOfGameObjecttoJson.claim_canvas_popup",
        "IntilizationOfGameObjecttoJson.repaymentForm", "IntilizationOfGameObjecttoJson.loanRepaymentapplied_successfully_popUp", "IntilizationOfGameObjecttoJson.nocash_popup",
        "IntilizationOfGameObjecttoJson.MarketForm", "IntilizationOfGameObjecttoJson.pigs_sold_popUP", "IntilizationOfGameObjecttoJson.marekt_succesfully_popUP",
        "IntilizationOfGameObjecttoJson.nomarket_popup", "IntilizationOfGameObjecttoJson.cycle_completed_popUp", "IntilizationOfGameObjecttoJson.demandnoticePopUp",
        "IntilizationOfGameObjecttoJson.next_season_popUp", "Cultivation.harvesting_crps_popUP", "IntilizationOfGameObjecttoJson.Gor_forMarketPopUp",
        "IntilizationOfGameObjecttoJson.apply_seed_sowing_popUp", "IntilizationOfGameObjecttoJson.every_mnth_feedPopup", "IntilizationOfGameObjecttoJson.loading_image",
        "ExitGame.exit_game_popUp", "TakeLoan.loan_Pannel", "TakeLoan.loan_successfull_PopUp", "TakeLoan.loan_random_popup", "IntilizationOfGameObjecttoJson.loanForm",
        "IntilizationOfGameObjecttoJson.test_popup", "IntilizationOfGameObjecttoJson.insurance_notProceed_PopUp", "IntilizationOfGameObjecttoJson.insurance_features",
        "IntilizationOfGameObjecttoJson.wait_for_this_cycle_popup", "IntilizationOfGameObjecttoJson.click_on_next_season_popup", "IntilizationOfGameObjecttoJson.sorry_u_have_toPlan_popup",
        "CropPlanning.planNotSavedPopUp", "CropPlanning.alreadyCropingDone", "CropPlanning.replanCanvasObj", "lesson_board.lesson_gameboard_new",
        "Playericon.canvas_player", "Playericon.canvas_sell_asset", "Playericon.canvas_profile", "Playericon.sell_success_popup", "Playericon.buy_success_popup",
        "/ChangePwdForLoginScript.changePwdDailog",
    };

    /// <summary>Components whose script reads its parent (its name, or a field it holds): the parent the scene gives them.</summary>
    static readonly Dictionary<Type, string> parents = new Dictionary<Type, string>
    {
        { typeof(SelectioMarkScript), "Shade1" },
        { typeof(MakeTextEmpty), "InputField" },
    };

    /// <summary>Components whose script reaches its own children by index or name: the blank children the scene gives them first.</summary>
    static readonly Dictionary<Type, string[]> ownChildren = new Dictionary<Type, string[]>
    {
        { typeof(CropPlanning), new[] { "icon", "hand" } },
        { typeof(Insurancetext), Enumerable.Range(1, 20).Select(i => "topic_" + i).ToArray() },
    };

    /// <summary>What a blank element of an indexed array needs: its name, tag or components.</summary>
    class Shape
    {
        /// <summary>
        /// count is how many elements or children to make. make, when given, shapes each new object
        /// and receives its index from 0; for example, the Plots shape names and tags element 0
        /// "Plot_1".
        /// </summary>
        public int count; public Action<GameObject, int> make;
        public Shape(int count, Action<GameObject, int> make = null) { this.count = count; this.make = make; }
    }

    /// <summary>
    /// Arrays (and lists) the scripts index: "Class.field" -> a count of blank elements, a Shape, the values, or
    /// "=Class.field" for the same elements as another script's array.
    /// </summary>
    static readonly Dictionary<string, object> arrays = new Dictionary<string, object>
    {
        { "IntilizationOfGameObjecttoJson.Plots", new Shape(8, (g, i) => { g.name = g.tag = "Plot_" + (i + 1); g.AddComponent<CropPlanId>(); }) },
        { "CropManager.pig_name", new[] { "desi", "tnd" } }, { "CropManager.pig_types", 2 }, { "CropManager.Crop_button_Text", 2 },
        { "CropManager.pigs_selection_btn_nrmlImages", 2 }, { "CropManager.pigs_selection_HilitedImages_sprite", 2 },
        { "IntilizationOfGameObjecttoJson.mnthnames", 25 }, { "Clock_.flag", Enumerable.Repeat(true, 8).ToArray() },
        { "Cultivation.pig_age_sheds", 8 },
        { "persnal_info_.asset_land_rows", new Shape(8, (g, i) => { AssetRow(g); new GameObject("plot_name").transform.SetParent(g.transform, false); }) },
        { "persnal_info_.asset_others_rows", new Shape(8, (g, i) => AssetRow(g)) },
        { "Newpostjson.familymember_details_row", new Shape(10, (g, i) => g.SetActive(false)) },
        { "Agromap.map_images", new Shape(15, (g, i) => g.name = "zone_" + (i + 1)) },
        { "ShedDirtManager.shedDirtObj", new Shape(8, (g, i) => { for (int d = 0; d < 14; d++) { var dirt = new GameObject("dirt" + d); dirt.transform.SetParent(g.transform, false); dirt.SetActive(false); } }) },
        { "cultivationScript_togrowCrps.lands_spwanpointsParent", new Shape(8, (g, i) => { for (int k = 0; k < 3; k++) { var p = new GameObject("spawn" + k); p.transform.SetParent(g.transform, false); p.transform.position = new Vector3(2 * k, 0, 5 * i); } }) },
        { "dialouges.maninscreenUI_btns", 11 }, { "dialouges.nrmlSprite", 11 }, { "dialouges.hilitSprite", 11 },
        { "AddPlotsInPlotDisplyList.plotsObject", "=IntilizationOfGameObjecttoJson.Plots" },
        { "AddPlotsInPlotDisplyList.main_plots_object", new Shape(8, (g, i) => g.SetActive(false)) },
        { "GudPratice.flags", Enumerable.Repeat(true, 8).ToArray() }, { "ExternalAttacks.flags", Enumerable.Repeat(true, 8).ToArray() },
        { "Cultivation.avg_weight_sheds", 8 }, { "Cultivation.num_of_pig_cnt_per_sheds", 8 }, { "Cultivation.shed_image", 8 },
        { "Cultivation.plots_crops_parents", new Shape(8, (g, i) => { g.AddComponent<Cropharvesting>(); g.SetActive(false); }) },
        { "ExternalAttacks.pigharvest", "=Cultivation.plots_crops_parents" }, { "ExternalAttacks.rot_value", new[] { 90, 270 } },
        { "IntilizationOfGameObjecttoJson.mv_Procurement", 3 }, { "IntilizationOfGameObjecttoJson.mv_Feeding", 8 }, { "IntilizationOfGameObjecttoJson.mv_Vaccine", 7 },
        { "IntilizationOfGameObjecttoJson.mv_Medicine", 4 }, { "IntilizationOfGameObjecttoJson.mv_cleaning", 4 }, { "IntilizationOfGameObjecttoJson.mv_harvesting", 3 },
        { "Cultivation.lands_spwanpointsParent", new Shape(8, (g, i) => { for (int k = 0; k < 15; k++) new GameObject("spawn " + k).transform.SetParent(g.transform, false); }) },
        { "IntilizationOfGameObjecttoJson.loanFormRows", new Shape(4, (g, i) => { foreach (var n in new[] { "pick", "source", "rate", "limit", "amount" }) { var c = new GameObject(n).transform; c.SetParent(g.transform, false); new GameObject("text").transform.SetParent(c, false); } g.transform.GetChild(4).gameObject.AddComponent<TextLength>().index = i; }) },
        { "TakeLoan.LoanFormRows", "=IntilizationOfGameObjecttoJson.loanFormRows" },
        { "lesson_board.hh_economics_ele", 21 }, { "lesson_board.blue_btns", 7 }, { "lesson_board.orange_btns", 7 },
        { "Playericon.blue_btns", 3 }, { "Playericon.orange_btns", 3 },
        { "IntilizationOfGameObjecttoJson.mv_market", new[] { "market_1", "market_2", "market_3" } },
        { "IntilizationOfGameObjecttoJson.demandnoticeFormRows", new Shape(7, (g, i) => { g.name = "Row" + (i + 1); foreach (var n in new[] { "no", "source", "amount", "interest", "outstanding" }) new GameObject(n).transform.SetParent(g.transform, false); var ok = new GameObject("ok"); ok.transform.SetParent(g.transform, false); ok.AddComponent<DemandNoticeOkBtnClick>(); }) },
    };

    /// <summary>A row of the profile's asset list: hidden, on the list's screen.</summary>
    static void AssetRow(GameObject g) { g.SetActive(false); g.transform.SetParent(g.transform.parent.GetComponent<persnal_info_>().asset_profile_canvas.transform, false); }

    /// <summary>Children the scene holds under a field's object: "Class.field" -> (count, what each holds).</summary>
    static readonly Dictionary<string, Shape> children = new Dictionary<string, Shape>
    {
        { "CropManager.pig_selection_panel", new Shape(2, (g, i) => { g.AddComponent<SelectCrop_button>(); g.AddComponent<UnityEngine.UI.Image>(); }) },
        { "lesson_board.game_board_buttons", new Shape(7, (g, i) => g.name = "Btn_" + (i + 1)) }, { "lesson_board.game_board_contents", new Shape(7, (g, i) => g.name = "Content_" + (i + 1)) },
        { "Playericon.profile_buttons", new Shape(3, (g, i) => g.name = "Btn_" + (i + 1)) }, { "Playericon.profile_contents", new Shape(3, (g, i) => g.name = "Content_" + (i + 1)) },
        { "IntilizationOfGameObjecttoJson.loan_repay_row", new Shape(6) },
    };

    /// <summary>Prefabs the scripts copy and later find the copies by tag: "Class.field" -> the tag (kept out of the scene, as an asset is).</summary>
    static readonly Dictionary<string, string> prefabs = new Dictionary<string, string>
    {
        { "IntilizationOfGameObjecttoJson.msg_txt_prefab", "msg_text" }, { "IntilizationOfGameObjecttoJson.msg_heading_prefab", "msg_heading" },
    };

    /// <summary>
    /// Makes one element of type t. It returns an empty string for a string, a standalone engine
    /// object for an asset type, or else a new object under parent named after the field and index,
    /// for example "pig_types 1".
    /// </summary>
    static object Blank(Type t, string name, Transform parent, Action<GameObject, int> make, int i)
    {
        if (t == typeof(string)) return "";
        // A UnityEngine.Object that is neither a component nor a GameObject is created with its
        // parameterless constructor. It gets no place in the scene, and make is not called for it.
        if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
            return Activator.CreateInstance(t);
        // The object is named and parented before make runs, so a make such as AssetRow can find
        // the owning component through its parent.
        var g = new GameObject(name + " " + i);
        // Parenting keeps the local position. A make that then sets a world position puts the
        // child exactly there: the cultivationScript_togrowCrps shape places spawn k of element i
        // at (2k, 0, 5i), so spawn2 of element 1 is at (4, 0, 5).
        g.transform.SetParent(parent, false);
        // make may rename the object, tag it, add components or children, hide it, or reparent it.
        // For example, each loanFormRows row gets the children pick, source, rate, limit and
        // amount, each with a text child. Child 4, amount, gets a TextLength whose index is the
        // row number, so row 2 carries index 2.
        make?.Invoke(g, i);
        // GetComponent comes first, so a component that make already added is returned rather than
        // a second one; a GameObject element returns the object itself.
        return t == typeof(GameObject) ? g : (object)(g.GetComponent(t) ?? g.AddComponent(t));
    }

    /// <summary>"Class.field" of the scene: the component and its field, or null when the scene has no such component.</summary>
    static Tuple<Component, System.Reflection.FieldInfo> Field(Dictionary<Type, Component> made, string key)
    {
        // Only the first two dot-separated parts are read, so every caller passes a plain
        // "Class.field".
        var parts = key.Split('.');
        // The class is matched by short type name among the components built for this scene. An
        // absent class gives null, which is how each table skips the other scene's entries.
        var owner = made.Keys.FirstOrDefault(t => t.Name == parts[0]);
        // The field is looked up on the component's exact type with any visibility. A class
        // without that field still gives a tuple, but its FieldInfo is null.
        return owner == null ? null : Tuple.Create(made[owner], owner.GetField(parts[1], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
    }

    /// <summary>
    /// The order of the steps matters. Hidden objects must exist before array rows are moved under
    /// them and before same shares them. Arrays must exist before same replaces an element. The
    /// tables below this method are static fields, so they are initialized before the first call.
    /// </summary>
    static void Fill(Dictionary<Type, Component> made)
    {
        Func<string, Tuple<Component, System.Reflection.FieldInfo>> field = key => Field(made, key);
        foreach (var h in hidden)
        {
            // The leading "/" and any "=Other.field" part are stripped to find the field being
            // set.
            var f = field(h.TrimStart('/').Split('=')[0]);
            if (f == null) continue;
            // An "=" entry copies the other field's current value, so the source entry comes
            // earlier in the table. For example, TakeLoan.applyLoanPopUp gets the very object made
            // for Cultivation.applyLoanPopUp.
            if (h.Contains("=")) { var o = field(h.Split('=')[1]); f.Item2.SetValue(f.Item1, o.Item2.GetValue(o.Item1)); continue; }
            // An object already in the field is kept. So a field that a link pointed at another
            // screen hides that screen: IntilizationOfGameObjecttoJson.loading_image hides the
            // LoadingCircleRoatation object.
            var g = f.Item2.GetValue(f.Item1) as GameObject;
            // A new object is named after the field and placed under the component, unless the
            // entry starts with "/". Those entries stay root objects of their own.
            if (g == null) { g = new GameObject(f.Item2.Name); if (!h.StartsWith("/")) g.transform.SetParent(f.Item1.transform, false); }
            g.SetActive(false);
            f.Item2.SetValue(f.Item1, g);
        }
        foreach (var a in arrays)
        {
            var f = field(a.Key);
            if (f == null) continue;
            // The element type comes from an array field, or otherwise from the field type's first
            // generic argument, as for a List<T>.
            var et = f.Item2.FieldType.GetElementType() ?? f.Item2.FieldType.GetGenericArguments()[0];
            Array arr;
            // A "=Class.field" value rebuilds the other array with this field's element type,
            // taking each source element's object or that object's component. For example,
            // ExternalAttacks.pigharvest reuses the eight objects of
            // Cultivation.plots_crops_parents, which their shape gave a Cropharvesting each.
            if (a.Value is string same && same.StartsWith("="))
            {
                var o = field(same.Substring(1));
                // The source must already be filled by this loop, so the table lists each source
                // before the entries that copy it.
                if (o == null) continue;
                var src = (Array)o.Item2.GetValue(o.Item1);
                arr = Array.CreateInstance(et, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    var g = src.GetValue(i) as GameObject ?? ((Component)src.GetValue(i)).gameObject;
                    arr.SetValue(et == typeof(GameObject) ? g : (object)g.GetComponent(et), i);
                }
            }
            else if (a.Value is Array values) arr = (Array)values.Clone();
            else
            {
                // A bare number becomes a Shape with no make, which gives that many plain blanks.
                // Literal arrays, such as Clock_.flag's eight true values, were cloned above, so a
                // script never shares the table's own array.
                var shape = a.Value as Shape ?? new Shape((int)a.Value);
                arr = Array.CreateInstance(et, shape.count);
                // Elements are made under the owning component. For example, Agromap.map_images
                // makes 15 objects that its make renames zone_1 to zone_15. The persnal_info_
                // asset rows depend on the hidden step, because AssetRow moves each row under
                // asset_profile_canvas, which that step made as a root.
                for (int i = 0; i < shape.count; i++) arr.SetValue(Blank(et, f.Item2.Name, f.Item1.transform, shape.make, i), i);
            }
            // A non-array field, such as a List<T>, is built by passing the filled array to the
            // field type's constructor.
            f.Item2.SetValue(f.Item1, f.Item2.FieldType.IsArray ? arr : Activator.CreateInstance(f.Item2.FieldType, arr));
        }
        foreach (var c in children)
        {
            var f = field(c.Key);
            if (f == null) continue;
            // Each entry gets a new holder under the component with count children, and the field
            // points at the holder rather than at a child. For example,
            // lesson_board.game_board_buttons gets a holder with Btn_1 to Btn_7.
            var holder = new GameObject(f.Item2.Name);
            holder.transform.SetParent(f.Item1.transform, false);
            for (int i = 0; i < c.Value.count; i++) Blank(typeof(GameObject), f.Item2.Name, holder.transform, c.Value.make, i);
            f.Item2.SetValue(f.Item1, holder);
        }
        foreach (var t in tagged)
            foreach (var name in t.Key.Split('.')[1].Split(','))
            {
                // A key names one class and several comma-separated fields, which all get the same
                // tag; Register's eleven error labels all get reg_err_text. AssetsDetails and
                // Playericon share as_err_text but belong to different scenes.
                var f = field(t.Key.Split('.')[0] + "." + name);
                if (f == null) continue;
                // An object that is already set, such as a hidden Savedgames row, is tagged where
                // it is. A new one goes under the component, and an existing parent is never
                // changed.
                var g = f.Item2.GetValue(f.Item1) as GameObject ?? new GameObject(name);
                g.tag = t.Value;
                if (g.transform.parent == null) g.transform.SetParent(f.Item1.transform, false);
                f.Item2.SetValue(f.Item1, g);
            }
        foreach (var v in values)
        {
            var f = field(v.Key);
            if (f == null) continue;
            var val = v.Value;
            // A Vector3 becomes a new root object at that position, and the field gets the object
            // or its Transform depending on the field type. For example,
            // character_movement.target1 becomes an object at x = 4.
            if (val is Vector3 at) { var g = new GameObject(f.Item2.Name); g.transform.position = at; val = f.Item2.FieldType == typeof(GameObject) ? (object)g : g.transform; }
            f.Item2.SetValue(f.Item1, val);
        }
        foreach (var m in same)
        {
            // A third key part indexes the field's array, which the arrays step has already made.
            // For example, dialouges.maninscreenUI_btns.9 replaces element 9 of its eleven blanks.
            var parts = m.Key.Split('.');
            var f = field(parts[0] + "." + parts[1]);
            var o = field(m.Value);
            if (f == null || o == null) continue;
            var g = (GameObject)o.Item2.GetValue(o.Item1);
            // If the source field is still empty, one blank is made under the source's component
            // and stored there, so both fields end up on the same object.
            if (g == null) o.Item2.SetValue(o.Item1, g = (GameObject)Blank(typeof(GameObject), o.Item2.Name, o.Item1.transform, null, 0));
            var t = parts.Length > 2 ? f.Item2.FieldType.GetElementType() : f.Item2.FieldType;
            // The sharing field gets the object itself, or that object's component of the field's
            // type, added if absent. For example, close_btn.closBtn ends up on the hidden
            // insuranceClaim_pannel object.
            var v = t == typeof(GameObject) ? (object)g : g.GetComponent(t) ?? g.AddComponent(t);
            if (parts.Length > 2) ((Array)f.Item2.GetValue(f.Item1)).SetValue(v, int.Parse(parts[2])); else f.Item2.SetValue(f.Item1, v);
        }
        // The holder is an inactive root, so no prefab under it is ever active in the scene. It is
        // made in every scene and stays empty when no entry's class is present.
        var assets = new GameObject("prefabs");
        assets.SetActive(false);
        foreach (var p in prefabs)
        {
            var f = field(p.Key);
            if (f == null) continue;
            // The tag is set on the original object that the scripts copy.
            var g = new GameObject(f.Item2.Name) { tag = p.Value };
            g.transform.SetParent(assets.transform, false);
            f.Item2.SetValue(f.Item1, g);
        }
    }

    /// <summary>Objects the scripts find by their tag (the forms' error labels): "Class.field,field,..." -> the tag.</summary>
    static readonly Dictionary<string, string> tagged = new Dictionary<string, string>
    {
        { "Family_basic_info.error_text_1,error_text_2,error_text_3,error_text_4,error_text_5,ru_err_txt,aadhar_err_txt", "fbi_err_text" },
        { "familyDetails.error_text_1,error_text_2,error_text_3,error_text_4,error_text_5", "fd_err_text" },
        { "Register.error_text_1,error_text_2,error_text_3,error_text_4,error_text_5,error_text_6,error_text_7,error_text_8,error_text_9,error_text_10,age_error_txt", "reg_err_text" },
        { "Savedgames.savedgame_row,heading_row", "saved_game_clone" },
        { "Playericon.plotname_error_text,plot_area_err_txt,plot_value_err_txt,others_asset_err_txt,others_asset_name_err_txt,others_unit_err_txt,others_value_err_txt", "as_err_text" },
        { "AssetsDetails.cash_value_err_txt,plotname_error_text,plot_area_err_txt,plot_value_err_txt,others_asset_err_txt,others_asset_name_err_txt,others_unit_err_txt,others_value_err_txt,pig_cnt_err_txt", "as_err_text" },
    };

    /// <summary>Values the scene sets on a field: a number or a flag; for an object field, a place (an object of its own standing there).</summary>
    static readonly Dictionary<string, object> values = new Dictionary<string, object>
    {
        { "pig_walking.one_80_roation_flag", true }, { "pig_walking.flag_1", true },
        { "character_movement.speed", 2f }, { "character_movement.target1", new Vector3(4, 0, 0) }, { "character_movement.target2", new Vector3(-4, 0, 0) },
        { "Farmer_movement.speed", 2f }, { "Farmer_movement.target", new Vector3(3, 0, 0) },
        { "SelectFamilyButton.speed", 2f }, { "SelectFamilyButton.target", new Vector3(0, 0, 3) },
        { "SmoothFollow.target", new Vector3(0, 0, 20) }, { "SmoothFollow.rotationDamping", 2f }, { "SmoothFollow.heightDamping", 2f },
        { "MoveTo.goal", new Vector3(10, 0, 5) },
        { "HandShowAndHideScript.tutorialName", "buttons_des" }, { "HandShowAndHideScript.cntrValue", 0 },
    };

    /// <summary>Fields (or "Class.field.N" array items) that hold the same object as another field, or that object's component.</summary>
    static readonly Dictionary<string, string> same = new Dictionary<string, string>
    {
        { "dialouges.nextseasonbtn", "IntilizationOfGameObjecttoJson.next_season_btn" },
        { "dialouges.maninscreenUI_btns.9", "IntilizationOfGameObjecttoJson.next_season_btn" },
        { "close_btn.closBtn", "IntilizationOfGameObjecttoJson.insuranceClaim_pannel" },
        { "Playericon.plot_name", "Playericon.sell_plot_name" },
        { "IntilizationOfGameObjecttoJson.loan_repay_row_parent", "LoanRepayment.rows_parent" }, { "OpenCalender.dob_inputfield", "Register.dob" },
    };

    /// <summary>Toggle groups the scripts read by their toggles' names and order: "Class.field" -> the toggles, the first on.</summary>
    static readonly Dictionary<string, string[]> toggleGroups = new Dictionary<string, string[]>
    {
        { "Family_basic_info.family_head_toggle", new[] { "Im_head", "Not_head" } },
        { "AssetsDetails.main_asset_toggles", new[] { "cash", "land", "others" } },
        { "AssetsDetails.plot_ownership_toggle", new[] { "Own", "Rent/lease" } },
        { "AssetsDetails.plot_irrigation_toggle", new[] { "irrigated", "unirrigated" } },
        { "AssetsDetails.others_ownership_toggle", new[] { "Own", "Rent/lease" } },
        { "Playericon.sell_asset_rad", new[] { "buy", "sell" } },
        { "Playericon.main_asset_toggle", new[] { "land", "others" } },
        { "Playericon.plot_irrigation_toggle", new[] { "irrigated", "unirrigated" } },
    };

    /// <summary>Builds the named scene: one object a component, named after it.</summary>
    public static void Build(string scene)
    {
        // Any other scene name builds an empty scene.
        var types = scene == "loginScene" ? loginScene : scene == "fattening_scene" ? fattening_scene : new Type[0];
        var made = new Dictionary<Type, Component>();
        foreach (var t in types)
        {
            // SqliteManager and PostJSON are skipped while their static thisObject already holds
            // an instance. made then lacks them, so links and table entries keyed on those classes
            // are skipped for that load.
            if (t == typeof(SqliteManager) && SqliteManager.thisObject) continue;
            if (t == typeof(PostJSON) && PostJSON.thisObject) continue;
            var g = new GameObject(t.Name);
            // A component listed in parents gets a new named object above it, which stays a root.
            // For example, MakeTextEmpty's object sits under one named InputField.
            if (parents.ContainsKey(t)) g.transform.SetParent(new GameObject(parents[t]).transform, false);
            // The object is hidden before AddComponent, so the component joins an object that is
            // already inactive.
            if (inactive.Contains(t)) g.SetActive(false);
            // The named children are made before the component is added. For example,
            // Insurancetext gets topic_1 to topic_20, and CropPlanning gets icon and hand.
            if (ownChildren.ContainsKey(t)) foreach (var c in ownChildren[t]) new GameObject(c).transform.SetParent(g.transform, false);
            // made holds one component per type, and every later lookup by class name goes through
            // it.
            made[t] = g.AddComponent(t);
        }
        // Links run before Fill, so the hidden and other steps see the linked screens. A link only
        // takes effect when both its owning class and its target class are in this scene.
        foreach (var link in links)
        {
            var f = Field(made, link.Key);
            // The field receives the target component's object rather than the component, so
            // PostJSON.homePage holds the HomePage object.
            if (f != null && made.ContainsKey(link.Value)) f.Item2.SetValue(f.Item1, made[link.Value].gameObject);
        }
        Fill(made);
        // The login form's change-password panel: a panel of its own, which closes back to the login form.
        var pwd = Field(made, "ChangePwdForLoginScript.changePwdDailog");
        // This runs after Fill, whose hidden step made changePwdDailog as a hidden root, and
        // points the added ChangePwdSaveBtnScript at the Login object. Only the login scene has
        // ChangePwdForLoginScript, so elsewhere pwd is null.
        if (pwd != null) ((GameObject)pwd.Item2.GetValue(pwd.Item1)).AddComponent<ChangePwdSaveBtnScript>().canvasProfile = made[typeof(Login)].gameObject;
        foreach (var tg in toggleGroups)
        {
            var f = Field(made, tg.Key);
            if (f == null) continue;
            // Each group is a new object under the component with a ToggleGroup and one Toggle
            // child per name, in table order. The field is set to the group object only after its
            // toggles exist.
            var group = new GameObject(f.Item2.Name);
            group.transform.SetParent(f.Item1.transform, false);
            var tgc = group.AddComponent<UnityEngine.UI.ToggleGroup>();
            foreach (var name in tg.Value)
            {
                var g = new GameObject(name);
                g.transform.SetParent(group.transform, false);
                var toggle = g.AddComponent<UnityEngine.UI.Toggle>();
                toggle.group = tgc;
                // Only the first name starts on; for example, "cash" among
                // AssetsDetails.main_asset_toggles.
                toggle.isOn = name == tg.Value[0];
                // A public field of the component that has a toggle's name and is of type
                // GameObject is pointed at that toggle's object. Names such as "Rent/lease" cannot
                // be field names and so never match.
                var same = f.Item1.GetType().GetField(name);
                if (same != null && same.FieldType == typeof(GameObject)) same.SetValue(f.Item1, g);
            }
            f.Item2.SetValue(f.Item1, group);
        }
    }

    /// <summary>Makes PP_db.db in the folder from the shipped SQL, unless it is already there.</summary>
    public static void MakeDatabase(string dir, string sqlFile)
    {
        // The folder is created first because SQLite creates the file but not the folders above
        // it.
        Directory.CreateDirectory(dir);
        var db = Path.Combine(dir, "PP_db.db");
        // An existing file is never overwritten or checked, so deleting PP_db.db is what makes it
        // rebuild from the SQL.
        if (File.Exists(db)) return;
        // Opening a "URI=file:" connection creates the empty database file. The whole script then
        // runs as one command through a single ExecuteNonQuery.
        using (var c = new SqliteConnection("URI=file:" + db))
        {
            c.Open();
            using (var cmd = c.CreateCommand()) { cmd.CommandText = File.ReadAllText(sqlFile); cmd.ExecuteNonQuery(); }
        }
    }
}
