using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// What the two scenes hold: which of the game's components, which of them start inactive, which
/// serialized fields point at another screen of the scene, and the few blank objects whose names or
/// tags the scripts compare. The layout of a scene is not here.
/// </summary>
public static class Scenes
{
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

    public static readonly Type[] fattening_scene =
    {
        typeof(Newpostjson), typeof(IntilizationOfGameObjecttoJson), typeof(RayCasting_to_Land), typeof(CropManager),
        typeof(AddPlotsInPlotDisplyList), typeof(SelectCrop_button), typeof(dialouges), typeof(close_dialouges),
        typeof(other_dialouges), typeof(Tutorial_btn), typeof(GudPratice), typeof(CropPlanning), typeof(Cultivation),
        typeof(pig_count_popup), typeof(MapButton), typeof(ExternalAttacks), typeof(Insurance), typeof(Insurancetext),
        typeof(Policy_btn), typeof(Claim_insurance), typeof(close_btn), typeof(TakeLoan), typeof(LoanRepayment),
        typeof(Demandnotice), typeof(DemandNoticeOkBtnClick), typeof(Cropharvesting), typeof(GoForMarketPopUpScript),
        typeof(Market), typeof(NextSeason), typeof(message_system), typeof(lesson_board), typeof(Profit_pop), typeof(Loss_pop),
        typeof(Playericon), typeof(ExitGame), typeof(phoneBackButtonAccess), typeof(settings), typeof(DownArrowbutton),
        typeof(DisplayTextInCroppingGameBoard), typeof(DisplayTextInCultivationGameBoard), typeof(disable_gud_pratice_images),
        typeof(cultivationScript_togrowCrps), typeof(ShedDirtManager), typeof(SelectionOutlinerScript), typeof(SelectioMarkScript),
        typeof(PlotBlocksHighLit), typeof(pigs_walking_handler), typeof(SmoothFollow), typeof(MoveTo), typeof(LoadingCircleRoatation),
        typeof(AlphaButtonClickMask), typeof(HandShowAndHideScript), typeof(MakeTextEmpty), typeof(TextLength),
        typeof(ScreenNaverSleepScript), typeof(MovieTexturePlayer), typeof(CheckInternet),
        typeof(cakeslice.Rotate), typeof(cakeslice.Toggle), typeof(cakeslice.OutlineAnimation), typeof(cakeslice.MaterialSwitcher),
        typeof(cakeslice.OutlineEffect), typeof(character_movement), typeof(Farmer_movement), typeof(SelectFamilyButton),
        typeof(camer_Touch), typeof(ScreenResolution), typeof(Dialouges), typeof(seasonList_forGamePlay), typeof(SeasonsWiseCropsName),
        typeof(LanguageBuySellPanel), typeof(LanguageClaimPanel), typeof(LanguageCompAssetDashboard), typeof(LanguageCompFamilyDashboard),
        typeof(LanguageCompUserProDashboard), typeof(LanguageCropCostDashboard), typeof(LanguageForGameboardIcons), typeof(LanguageGPMonth),
        typeof(LanguageGPPanel), typeof(LanguageGameDiaryPanel), typeof(LanguageHHEcoDashboard), typeof(LanguageHarvestPanel),
        typeof(LanguageInsuranceDashboard), typeof(LanguageInsurancePanel), typeof(LanguageLoanDashboard), typeof(LanguageLoanPanel),
        typeof(LanguageMarketPanel), typeof(LanguagePigSelection), typeof(LanguagePlayerProfilePanel), typeof(LanguageRepayPanel),
        typeof(LanguageReturnDashboard), typeof(LanguageScoreBoard), typeof(LanguageUserProDashboard), typeof(LanguageButtonsOfPopUps),
        typeof(LanguageDynamicButtons), typeof(LanguagePlaceholderTextsOfIF),
    };

    /// <summary>Screens whose OnEnable reads the database or draws a panel: they start hidden, as in the scenes.</summary>
    static readonly Type[] inactive =
    {
        typeof(Login), typeof(Register), typeof(Forgotpwd), typeof(Family_basic_info), typeof(familyDetails), typeof(AssetsDetails),
        typeof(MainMenu), typeof(selectYearAndSeson), typeof(Savedgames), typeof(settings), typeof(persnal_info_),
        typeof(ChangePwdSaveBtnScript), typeof(Calendar), typeof(Demandnotice), typeof(Profit_pop), typeof(Loss_pop),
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
        { "familyDetails.family_detail_profile_canvas", typeof(familyDetails) },
        { "MainMenu.selectYearAnsSeason_canvas", typeof(selectYearAndSeson) }, { "MainMenu.MainMenu_Canvas", typeof(MainMenu) },
        { "MainMenu.persnal_info_canvas", typeof(persnal_info_) }, { "MainMenu.savedgames_canvas", typeof(Savedgames) },
        { "MainMenu.settingCanvas", typeof(settings) }, { "selectYearAndSeson.selectYear_season_canvas", typeof(selectYearAndSeson) },
        { "selectYearAndSeson.AssetsdetailsForm", typeof(AssetsDetails) }, { "Savedgames.savedGameCanvas", typeof(Savedgames) },
        { "Savedgames.maninMenuCanvas", typeof(MainMenu) }, { "settings.settingCanvas", typeof(settings) }, { "settings.main_menuCanvas", typeof(MainMenu) },
        { "persnal_info_.mainmenu_canvas", typeof(MainMenu) }, { "persnal_info_.family_basic_info_form", typeof(Family_basic_info) },
        { "persnal_info_.family_member_detail_canvas", typeof(familyDetails) }, { "persnal_info_.persnal_info_canvas", typeof(persnal_info_) },
        { "OpenCalender.calender_canvas", typeof(Calendar) },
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
        { "Playericon.main_asset_toggle", new[] { "cash", "land", "others" } },
        { "Playericon.plot_irrigation_toggle", new[] { "irrigated", "unirrigated" } },
    };

    /// <summary>Blank objects made here: "Class.field" -> the tag the scripts find it by (a hidden template), or null for a list holder shown in the scene.</summary>
    static readonly Dictionary<string, string> blanks = new Dictionary<string, string>
    {
        { "Savedgames.savedgame_row", "saved_game_clone" }, { "Savedgames.heading_row", "saved_game_clone" }, { "Savedgames.savedgame_parent", null },
    };

    /// <summary>Builds the named scene: one object a component, named after it.</summary>
    public static void Build(string scene)
    {
        var types = scene == "loginScene" ? loginScene : scene == "fattening_scene" ? fattening_scene : new Type[0];
        var made = new Dictionary<Type, Component>();
        foreach (var t in types)
        {
            if (t == typeof(SqliteManager) && SqliteManager.thisObject) continue;
            if (t == typeof(PostJSON) && PostJSON.thisObject) continue;
            var g = new GameObject(t.Name);
            if (inactive.Contains(t)) g.SetActive(false);
            made[t] = g.AddComponent(t);
        }
        foreach (var link in links)
        {
            var parts = link.Key.Split('.');
            var owner = made.Keys.FirstOrDefault(t => t.Name == parts[0]);
            if (owner == null || !made.ContainsKey(link.Value)) continue;
            owner.GetField(parts[1]).SetValue(made[owner], made[link.Value].gameObject);
        }
        foreach (var b in blanks)
        {
            var parts = b.Key.Split('.');
            var owner = made.Keys.FirstOrDefault(t => t.Name == parts[0]);
            if (owner == null) continue;
            var g = new GameObject(parts[1]);
            g.transform.SetParent(made[owner].transform, false);
            if (b.Value != null) { g.tag = b.Value; g.SetActive(false); }
            owner.GetField(parts[1]).SetValue(made[owner], g);
        }
        foreach (var tg in toggleGroups)
        {
            var parts = tg.Key.Split('.');
            var owner = made.Keys.FirstOrDefault(t => t.Name == parts[0]);
            if (owner == null) continue;
            var group = new GameObject(parts[1]);
            group.transform.SetParent(made[owner].transform, false);
            var tgc = group.AddComponent<UnityEngine.UI.ToggleGroup>();
            foreach (var name in tg.Value)
            {
                var g = new GameObject(name);
                g.transform.SetParent(group.transform, false);
                var toggle = g.AddComponent<UnityEngine.UI.Toggle>();
                toggle.group = tgc;
                toggle.isOn = name == tg.Value[0];
                var same = owner.GetField(name);
                if (same != null && same.FieldType == typeof(GameObject)) same.SetValue(made[owner], g);
            }
            owner.GetField(parts[1]).SetValue(made[owner], group);
        }
    }

    /// <summary>Makes PP_db.db in the folder from the shipped SQL, unless it is already there.</summary>
    public static void MakeDatabase(string dir, string sqlFile)
    {
        Directory.CreateDirectory(dir);
        var db = Path.Combine(dir, "PP_db.db");
        if (File.Exists(db)) return;
        using (var c = new SqliteConnection("URI=file:" + db))
        {
            c.Open();
            using (var cmd = c.CreateCommand()) { cmd.CommandText = File.ReadAllText(sqlFile); cmd.ExecuteNonQuery(); }
        }
    }
}
