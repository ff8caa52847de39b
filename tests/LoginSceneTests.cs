/*
 * Starts the login scene on a fresh data folder and checks that it loads the popup messages, and
 * that picking a language on the home page sets the language id, the stored preference and the
 * labels of the screens opened afterwards.
 */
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
        // The dropdown shows a prompt followed by two languages.
        Assert.Contains("<Select language> of 2", Play.Text("HomePage.language"));
        Play.Do("pick HomePage.language 1", "call HomePage.lang_onchange");
        Assert.Equal("1", PostJSON.thisObject.gbl_lang_id);
        Assert.Equal("1", PlayerPrefs.GetString("lang_id"));
        Assert.NotEqual("", HomePage.thisObject.lbl_btn_login.GetComponent<UnityEngine.UI.Text>().text);
        Play.Do("open LanguagePersonalInfo", "open LanguageSavedGameHeading", "open LanguageFamilyMemList", "open LanguageAssetDetails",
            "open LanguageAddReduceCash", "open LanguagePlaceholderTextsOfIF", "open LanguageButtonsOfPopUps", "open LanguageDynamicButtons");
        // The expected texts are the label keys, and the placeholder must also take the game's
        // font from PostJSON.
        Assert.Equal("lbl_cash", LanguageAssetDetails.thisObject.lbl_cash.GetComponent<UnityEngine.UI.Text>().text);
        var amount = Object.FindObjectOfType<LanguagePlaceholderTextsOfIF>().amount.placeholder.GetComponent<UnityEngine.UI.Text>();
        Assert.Equal("enter_pwd", amount.text);
        Assert.Same(PostJSON.thisObject.font, amount.font);
        Play.NoErrors();
    }

    [Fact]
    public void Home_page_sets_the_id_of_the_language_picked_when_the_ids_skip_one()
    {
        Play.Open();
        // Adds language 3 with copies of language 1's form texts and popup messages, then reopens
        // the game on the same folder so the home page reads them.
        SqliteManager.thisObject.insertquery("insert into dp1_languages (iddp1_languages,language_name,font_name) values (3,'Hindi','Arial')");
        SqliteManager.thisObject.insertquery("insert into dp1_forms_languages (iddp1_forms,iddp1_languages,category,short_name,lang_text) select iddp1_forms,3,category,short_name,lang_text from dp1_forms_languages where iddp1_languages = 1");
        SqliteManager.thisObject.insertquery("insert into dp1_popup_messages (iddp1_languages,situation1,situation2,message) select 3,situation1,situation2,message from dp1_popup_messages where iddp1_languages = 1");
        Program.Open(Play.Dir);
        Play.Do("pick HomePage.language Hindi", "call HomePage.lang_onchange");
        // Picking Hindi by name must give that row's id, 3, and not its position in the list.
        Assert.Equal("3", PostJSON.thisObject.gbl_lang_id);
        Play.NoErrors();
    }
}
