using UnityEngine;
using Xunit;

public class LoginSceneTests
{
    [Fact]
    public void Login_scene_starts_and_reads_the_popup_messages()
    {
        Play.Open();
        Play.NoErrors();
        Assert.NotEmpty(PostJSON.thisObject.popup_msgs);
        Assert.Equal("loginScene", Play.Do("scene"));
    }

    [Fact]
    public void Home_page_lists_the_languages_and_a_choice_sets_the_labels()
    {
        Play.Open();
        Assert.Contains("<Select language> of 2", Play.Text("HomePage.language"));
        Play.Do("pick HomePage.language 1", "call HomePage.lang_onchange");
        Assert.Equal("1", PostJSON.thisObject.gbl_lang_id);
        Assert.Equal("1", PlayerPrefs.GetString("lang_id"));
        Assert.NotEqual("", HomePage.thisObject.lbl_btn_login.GetComponent<UnityEngine.UI.Text>().text);
        Play.Do("open LanguagePersonalInfo", "open LanguageSavedGameHeading", "open LanguageFamilyMemList", "open LanguageAssetDetails",
            "open LanguageAddReduceCash", "open LanguagePlaceholderTextsOfIF", "open LanguageButtonsOfPopUps", "open LanguageDynamicButtons");
        Assert.Equal("lbl_cash", LanguageAssetDetails.thisObject.lbl_cash.GetComponent<UnityEngine.UI.Text>().text);
        var amount = Object.FindObjectOfType<LanguagePlaceholderTextsOfIF>().amount.placeholder.GetComponent<UnityEngine.UI.Text>();
        Assert.Equal("enter_pwd", amount.text);
        Assert.Same(PostJSON.thisObject.font, amount.font);
        Play.NoErrors();
    }
}
