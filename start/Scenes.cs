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
    };

    /// <summary>Serialized fields that point at another screen of the scene: "Class.field" -> that screen's component.</summary>
    static readonly Dictionary<string, Type> links = new Dictionary<string, Type>
    {
        { "PostJSON.homePage", typeof(HomePage) }, { "PostJSON.loginCavas", typeof(Login) }, { "PostJSON.RegristerForm", typeof(Register) },
        { "PostJSON.family_basic_info_canvas", typeof(Family_basic_info) }, { "PostJSON.family_details_Canvas", typeof(familyDetails) },
        { "PostJSON.asset_detail_canvas", typeof(AssetsDetails) }, { "PostJSON.main_menuCamvas", typeof(MainMenu) },
        { "HomePage.Home_Page", typeof(HomePage) }, { "HomePage.LoginForm", typeof(Login) }, { "HomePage.RegristerForm", typeof(Register) },
        { "Login.LogingCanvas", typeof(Login) }, { "Login.HomePage", typeof(HomePage) }, { "Login.canvas_forgotpwd", typeof(Forgotpwd) },
        { "HomePage.gameTitleImage", typeof(ImageAccordingToLanguage) },
        { "Register.homePage", typeof(HomePage) }, { "Register.regristerForm", typeof(Register) }, { "Register.canvas_map", typeof(Agromap) },
        { "Forgotpwd.canvas_login", typeof(Login) }, { "Forgotpwd.canvas_forgotpwd", typeof(Forgotpwd) },
        { "ChangePwdScript.changePwdDailog", typeof(ChangePwdSaveBtnScript) }, { "ChangePwdScript.profileDailog", typeof(MainMenu) },
        { "ChangePwdForLoginScript.changePwdDailog", typeof(ChangePwdSaveBtnScript) }, { "ChangePwdSaveBtnScript.canvasProfile", typeof(MainMenu) },
    };

    /// <summary>Objects the scripts find by tag: "Class.field" -> its tag (an active blank object, as the scene holds it).</summary>
    static readonly Dictionary<string, string> tagged = new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }
        .Select(n => "Register.error_text_" + n).Concat(new[] { "Register.age_error_txt" }).ToDictionary(f => f, f => "reg_err_text");

    /// <summary>Serialized arrays whose items the scripts tell apart by name: "Class.field" -> the items' names.</summary>
    static readonly Dictionary<string, string[]> named = new Dictionary<string, string[]>
    {
        { "Agromap.map_images", Enumerable.Range(1, 15).Select(i => "zone_" + i).ToArray() },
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
        foreach (var t in tagged) Field(made, t.Key, (c, name) => { var g = Blank(c, name); g.tag = t.Value; return g; });
        foreach (var n in named) Field(made, n.Key, (c, name) => n.Value.Select(item => Blank(c, item)).ToArray());
    }

    static GameObject Blank(Component owner, string name)
    {
        var g = new GameObject(name);
        g.transform.SetParent(owner.transform, false);
        return g;
    }

    static void Field(Dictionary<Type, Component> made, string path, Func<Component, string, object> value)
    {
        var parts = path.Split('.');
        var owner = made.Values.FirstOrDefault(c => c.GetType().Name == parts[0]);
        if (owner != null) owner.GetType().GetField(parts[1]).SetValue(owner, value(owner, parts[1]));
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
