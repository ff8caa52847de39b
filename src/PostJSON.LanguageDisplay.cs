/*
 * Relabels the current screen in the player's chosen language, using the local SQLite data reached
 * through SqliteManager.thisObject. language_display first reads the language row to get a font
 * name and loads that font from Resources. It then reads every active text row for the current
 * form and language, and nests the rows by category and short name. A switch on the current form
 * name writes the font and the looked-up text into the Text component of each label and button of
 * that screen. Those fields are reached through a static member of each screen's script class.
 * form_name, gbl_lang_id and the screen's instance reference must all be set before the call,
 * because every lookup indexes them directly.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SimpleJSON;
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class PostJSON : MonoBehaviour
{
    /// <summary>
    /// Takes no arguments and returns nothing. All input comes from thisObject.form_name,
    /// thisObject.gbl_lang_id and the database, and all output is changes to UI Text components.
    /// The method reads the text once per call, so showing a newly picked language means updating
    /// gbl_lang_id and calling it again. If form_name matches no case, both queries and the font
    /// load still run, but no label changes.
    /// </summary>
    public void language_display()
    {
        // Selects the text rows of one form in one language. The join keeps only rows of the
        // dp1_forms entry whose short_name equals the current form name, and both that form and
        // each text row must have is_active = 1. short_name is aliased to fl_short_name, the name
        // the loop below reads it under. Each embedded value is turned into a string with + "" (a
        // null becomes an empty string) and has every single quote doubled, which is how SQL
        // writes a quote inside a literal. A form name of a'b becomes the literal 'a''b'.
        string Qry = @" select fl.category,fl.short_name fl_short_name,fl.lang_text,fl.font_size,fl.element_height from dp1_forms_languages fl  "
            + " inner join dp1_forms f on f.iddp1_forms = fl.iddp1_forms and f.short_name = '" + (thisObject.form_name + "").Replace("'", "''") + "' and fl.iddp1_languages = '" + (thisObject.gbl_lang_id + "").Replace("'", "''") + "' and fl.is_active = 1 and f.is_active =1";
        // Reads the language's own row, which this method uses only for its font_name column. The
        // id goes through the same string conversion and quote doubling as in Qry.
        string langqry = "select * from dp1_languages where iddp1_languages='"+(thisObject.gbl_lang_id + "").Replace("'", "''")+"'";

        // The result is read as one row mapping column names to values. The next line indexes it
        // with font_name directly, so if that key is absent the Dictionary indexer throws
        // KeyNotFoundException, and no label on the screen is updated.
        Dictionary<string,string> hashtbl = SqliteManager.thisObject.getrow(langqry);
        // Resources.Load takes a path relative to a Resources folder, without a file extension, so
        // a font_name of Body loads Resources/Fonts/Body. Load returns null when no asset is
        // found, and the as cast also gives null when the asset is not a Font. In either case
        // every label below is given a null font. The font depends only on the language, so every
        // screen shown in one language gets the same font.
        Font thisfont = Resources.Load("Fonts/"+hashtbl["font_name"]) as Font;
        // The rows come back keyed by integer. The loop below reads keys 0 through Count - 1, so
        // it relies on the rows being keyed by consecutive integers starting at zero.
        Dictionary<int, Dictionary<string, string>> lang = SqliteManager.thisObject.getallrows(Qry);
        
        // Nests the query result three levels deep: first the category (the switch reads labels
        // and buttons), then the row's fl_short_name, then a small map holding lang_text,
        // font_size and element_height as strings. The default string comparer is case-sensitive,
        // so a lookup for btn_login only finds a row whose short name is spelled in exactly that
        // case.
        Dictionary<string, Dictionary<string, Dictionary<string, string>>> langhashtbl = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
        // With zero rows langhashtbl stays empty, and every case of the switch then fails on its
        // first lookup with KeyNotFoundException. A form name that matches no case finishes
        // without an exception even then.
        if (lang.Count > 0)
        {
            // Trace for one row with category buttons, fl_short_name btn_login, lang_text Login,
            // font_size 14 and element_height 40. The category map buttons is created if absent,
            // then the entry btn_login inside it, then the three values are added, so that
            // langhashtbl["buttons"]["btn_login"]["lang_text"] is Login.
            for (int i = 0; i < lang.Count; i++)
            {
                // Creates the category level the first time a category appears; later rows of the
                // same category reuse it.
                if (!langhashtbl.ContainsKey(lang[i]["category"]))
                {
                    langhashtbl.Add(lang[i]["category"], new Dictionary<string, Dictionary<string, string>>());
                }
                // Creates the per-name entry the first time a given category and short name pair
                // appears.
                if (!langhashtbl[lang[i]["category"]].ContainsKey(lang[i]["fl_short_name"]))
                {
                    langhashtbl[lang[i]["category"]].Add(lang[i]["fl_short_name"], new Dictionary<string, string>());
                }
                
                    // Add, unlike the indexer setter, throws ArgumentException when the key
                    // already exists. So two rows with the same category and short name for this
                    // form and language stop the loop with an exception on the second row, and
                    // each pair must be unique in the query result. Reading lang[i]["lang_text"]
                    // and the two columns after it also throws if the row lacks that column.
                    langhashtbl[lang[i]["category"]][lang[i]["fl_short_name"]].Add("lang_text", lang[i]["lang_text"]);
                    // font_size and element_height are kept as the raw strings from the row;
                    // nothing here parses them as numbers.
                    langhashtbl[lang[i]["category"]][lang[i]["fl_short_name"]].Add("font_size", lang[i]["font_size"]);
                    // Storing all three columns under one entry means a lookup by category and
                    // short name gives back the whole row's data at once.
                    langhashtbl[lang[i]["category"]][lang[i]["fl_short_name"]].Add("element_height", lang[i]["element_height"]);
                }            
            
        }
        // Chooses the screen by the exact form_name string, and with no default branch an unknown
        // name leaves every label as it was. Each pair of lines sets first the font, then the
        // text, of one Text component. A missing category, short name or lang_text throws
        // KeyNotFoundException at that line: labels already set keep their new text and the rest
        // of the screen keeps its old text. A null instance reference, or a GetComponent<Text>()
        // that finds no Text, throws NullReferenceException at the font assignment.
        switch (thisObject.form_name)
        {
            // The home screen has only two captions, both from the buttons category. The fields
            // are named lbl_btn_login and lbl_btn_reg, but the keys are btn_login and btn_reg.
            case "frm_home":
                HomePage.thisObject.lbl_btn_login.GetComponent<Text>().font = thisfont;
                HomePage.thisObject.lbl_btn_login.GetComponent<Text>().text = langhashtbl["buttons"]["btn_login"]["lang_text"];
                HomePage.thisObject.lbl_btn_reg.GetComponent<Text>().font = thisfont;
                HomePage.thisObject.lbl_btn_reg.GetComponent<Text>().text = langhashtbl["buttons"]["btn_reg"]["lang_text"];
                break;
            // Registration reads field captions, the male and female choices, three buttons and
            // one validation message per required field. All of them are under labels except the
            // buttons. Every key listed must have an active frm_reg row in the chosen language, or
            // the case stops at the first one missing.
            case "frm_reg":
                // The heading is set first, so when a later key is missing the heading is already
                // translated while the labels after the missing key are not.
                Register.thisObject.lbl_heading.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_heading.GetComponent<Text>().text = langhashtbl["labels"]["lbl_heading"]["lang_text"];

                Register.thisObject.lbl_name.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_name.GetComponent<Text>().text = langhashtbl["labels"]["lbl_name"]["lang_text"];

                Register.thisObject.lbl_mobile.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_mobile.GetComponent<Text>().text = langhashtbl["labels"]["lbl_mobile"]["lang_text"];

                Register.thisObject.lbl_email.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_email.GetComponent<Text>().text = langhashtbl["labels"]["lbl_email"]["lang_text"];

                Register.thisObject.lbl_gender.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_gender.GetComponent<Text>().text = langhashtbl["labels"]["lbl_gender"]["lang_text"];

                Register.thisObject.lbl_age.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_age.GetComponent<Text>().text = langhashtbl["labels"]["lbl_age"]["lang_text"];

                Register.thisObject.lbl_username.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_username.GetComponent<Text>().text = langhashtbl["labels"]["lbl_username"]["lang_text"];

                Register.thisObject.lbl_pwd.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_pwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_pwd"]["lang_text"];

                Register.thisObject.lbl_cpwd.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_cpwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_cpwd"]["lang_text"];

                // Only the caption of lbl_lang changes here. The language actually used is the one
                // gbl_lang_id held when the query ran.
                Register.thisObject.lbl_lang.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_lang.GetComponent<Text>().text = langhashtbl["labels"]["lbl_lang"]["lang_text"];

                Register.thisObject.lbl_state.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_state.GetComponent<Text>().text = langhashtbl["labels"]["lbl_state"]["lang_text"];

                Register.thisObject.lbl_agro.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_agro.GetComponent<Text>().text = langhashtbl["labels"]["lbl_agro"]["lang_text"];

                // lbl_male and lbl_female are also read on the family member screen. There they
                // come from frm_familymem rows, because the query only ever returns rows of the
                // current form.
                Register.thisObject.lbl_male.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_male.GetComponent<Text>().text = langhashtbl["labels"]["lbl_male"]["lang_text"];

                Register.thisObject.lbl_female.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_female.GetComponent<Text>().text = langhashtbl["labels"]["lbl_female"]["lang_text"];


                // The three button captions come from the buttons category even though their
                // fields are named lbl_btn_..., so the category is fixed by the lookup here, not
                // by the field name.
                Register.thisObject.lbl_btn_submit.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_btn_submit.GetComponent<Text>().text = langhashtbl["buttons"]["btn_submit"]["lang_text"];

                Register.thisObject.lbl_btn_cancel.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_btn_cancel.GetComponent<Text>().text = langhashtbl["buttons"]["btn_cancel"]["lang_text"];
                Register.thisObject.lbl_btn_ok.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_btn_ok.GetComponent<Text>().text = langhashtbl["buttons"]["btn_ok"]["lang_text"];
                // The lbl_err... fields hold validation messages. They are filled together with
                // the visible captions, so each message already has the current language and font
                // whenever it is displayed.
                Register.thisObject.lbl_errentername.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_errentername.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errentername"]["lang_text"];

                Register.thisObject.lbl_errentermobile.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_errentermobile.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errentermobile"]["lang_text"];

                Register.thisObject.lbl_errenteremail.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_errenteremail.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenteremail"]["lang_text"];

                Register.thisObject.lbl_errenterage.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_errenterage.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterage"]["lang_text"];

                Register.thisObject.lbl_errenterusername.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_errenterusername.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterusername"]["lang_text"];

                Register.thisObject.lbl_errenterpassword.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_errenterpassword.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterpassword"]["lang_text"];

                Register.thisObject.lbl_errentercnfpassword.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_errentercnfpassword.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errentercnfpassword"]["lang_text"];

                Register.thisObject.lbl_errenterlang.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_errenterlang.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterlang"]["lang_text"];

                Register.thisObject.lbl_errenterstate.GetComponent<Text>().font = thisfont;
                Register.thisObject.lbl_errenterstate.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterstate"]["lang_text"];
                break;
            // The login screen reads short names such as lbl_username and btn_cancel that other
            // forms also use, but only from the rows stored for frm_login.
            case "frm_login":
                Login.thisObject.lbl_username.GetComponent<Text>().font = thisfont;
                Login.thisObject.lbl_username.GetComponent<Text>().text = langhashtbl["labels"]["lbl_username"]["lang_text"];

                // The field is named lbd_pwd, but it is filled from the lbl_pwd key, so the key
                // and the field name have to be matched here, not by spelling.
                Login.thisObject.lbd_pwd.GetComponent<Text>().font = thisfont;
                Login.thisObject.lbd_pwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_pwd"]["lang_text"];

                Login.thisObject.lbl_btn_login.GetComponent<Text>().font = thisfont;
                Login.thisObject.lbl_btn_login.GetComponent<Text>().text = langhashtbl["buttons"]["btn_login"]["lang_text"];

                Login.thisObject.lbl_btn_cancel.GetComponent<Text>().font = thisfont;
                Login.thisObject.lbl_btn_cancel.GetComponent<Text>().text = langhashtbl["buttons"]["btn_cancel"]["lang_text"];

                // lbl_bbtn_fpwd gets the btn_fpwd caption from the buttons category.
                Login.thisObject.lbl_bbtn_fpwd.GetComponent<Text>().font = thisfont;
                Login.thisObject.lbl_bbtn_fpwd.GetComponent<Text>().text = langhashtbl["buttons"]["btn_fpwd"]["lang_text"];

                Login.thisObject.lbl_errenterusername.GetComponent<Text>().font = thisfont;
                Login.thisObject.lbl_errenterusername.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterusername"]["lang_text"];

                Login.thisObject.lbl_errenterpassword.GetComponent<Text>().font = thisfont;
                Login.thisObject.lbl_errenterpassword.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterpassword"]["lang_text"];

                // lbl_errorinvaliduserpwd is filled from the key of the same name. The
                // forgot-password case reads that key as well, but from its own form rows.
                Login.thisObject.lbl_errorinvaliduserpwd.GetComponent<Text>().font = thisfont;
                Login.thisObject.lbl_errorinvaliduserpwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errorinvaliduserpwd"]["lang_text"];
                break;
            // The family information screen fills its captions, two buttons, the validation
            // messages and the lbl_permonth and lbl_perfamily captions. Every label uses a key
            // that matches its field name, except the two buttons.
            case "frm_familyinfo":
                Family_basic_info.thisObject.lbl_fmlyinfo.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_fmlyinfo.GetComponent<Text>().text = langhashtbl["labels"]["lbl_fmlyinfo"]["lang_text"];

                Family_basic_info.thisObject.lbl_head.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_head.GetComponent<Text>().text = langhashtbl["labels"]["lbl_head"]["lang_text"];

                Family_basic_info.thisObject.lbl_fmlymem.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_fmlymem.GetComponent<Text>().text = langhashtbl["labels"]["lbl_fmlymem"]["lang_text"];

                Family_basic_info.thisObject.lbl_fmlyhead.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_fmlyhead.GetComponent<Text>().text = langhashtbl["labels"]["lbl_fmlyhead"]["lang_text"];

                Family_basic_info.thisObject.lbl_noofmem.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_noofmem.GetComponent<Text>().text = langhashtbl["labels"]["lbl_noofmem"]["lang_text"];

                // Each label gets exactly one key, and the text is copied as stored, with no
                // formatting or values inserted.
                Family_basic_info.thisObject.lbl_explevels.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_explevels.GetComponent<Text>().text = langhashtbl["labels"]["lbl_explevels"]["lang_text"];

                Family_basic_info.thisObject.lbl_monthlyexp.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_monthlyexp.GetComponent<Text>().text = langhashtbl["labels"]["lbl_monthlyexp"]["lang_text"];

                Family_basic_info.thisObject.lbl_socialcat.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_socialcat.GetComponent<Text>().text = langhashtbl["labels"]["lbl_socialcat"]["lang_text"];

                Family_basic_info.thisObject.lbl_ruralurb.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_ruralurb.GetComponent<Text>().text = langhashtbl["labels"]["lbl_ruralurb"]["lang_text"];

                Family_basic_info.thisObject.lbl_aadharno.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_aadharno.GetComponent<Text>().text = langhashtbl["labels"]["lbl_aadharno"]["lang_text"];

                Family_basic_info.thisObject.lbl_bnkact.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_bnkact.GetComponent<Text>().text = langhashtbl["labels"]["lbl_bnkact"]["lang_text"];

                Family_basic_info.thisObject.lbl_bnkname.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_bnkname.GetComponent<Text>().text = langhashtbl["labels"]["lbl_bnkname"]["lang_text"];

                Family_basic_info.thisObject.lbl_bnkbrch.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_bnkbrch.GetComponent<Text>().text = langhashtbl["labels"]["lbl_bnkbrch"]["lang_text"];
                // btn_submit and btn_cancel are used directly. GetComponent looks only at
                // components on that same GameObject, not its children, so the objects assigned to
                // these fields must carry the Text component themselves.
                Family_basic_info.thisObject.btn_submit.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.btn_submit.GetComponent<Text>().text = langhashtbl["buttons"]["btn_submit"]["lang_text"];

                Family_basic_info.thisObject.btn_cancel.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.btn_cancel.GetComponent<Text>().text = langhashtbl["buttons"]["btn_cancel"]["lang_text"];

                Family_basic_info.thisObject.lbl_errenterfamilyhead.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_errenterfamilyhead.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterfamilyhead"]["lang_text"];

                Family_basic_info.thisObject.lbl_errentermemno.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_errentermemno.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errentermemno"]["lang_text"];

                Family_basic_info.thisObject.lbl_errenterexplevel.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_errenterexplevel.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterexplevel"]["lang_text"];

                Family_basic_info.thisObject.lbl_errentersocialcat.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_errentersocialcat.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errentersocialcat"]["lang_text"];

                Family_basic_info.thisObject.lbl_errenterruralurban.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_errenterruralurban.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterruralurban"]["lang_text"];

                Family_basic_info.thisObject.lbl_permonth.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_permonth.GetComponent<Text>().text = langhashtbl["labels"]["lbl_permonth"]["lang_text"];

                Family_basic_info.thisObject.lbl_perfamily.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_perfamily.GetComponent<Text>().text = langhashtbl["labels"]["lbl_perfamily"]["lang_text"];

                // lbl_err_aadhar has an underscore after err, unlike the other error keys, and the
                // lookup must match that spelling exactly.
                Family_basic_info.thisObject.lbl_err_aadhar.GetComponent<Text>().font = thisfont;
                Family_basic_info.thisObject.lbl_err_aadhar.GetComponent<Text>().text = langhashtbl["labels"]["lbl_err_aadhar"]["lang_text"];

                break;
            // The family member form reads several short names also used by registration
            // (lbl_name, lbl_age, lbl_gender, lbl_male, lbl_female, lbl_errentername,
            // lbl_errenterage). Each needs its own frm_familymem row, since frm_reg rows are never
            // read in this case.
            case "frm_familymem":
                familyDetails.thisObject.lbl_fmlymemdtls.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_fmlymemdtls.GetComponent<Text>().text = langhashtbl["labels"]["lbl_fmlymemdtls"]["lang_text"];

                familyDetails.thisObject.lbl_relation.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_relation.GetComponent<Text>().text = langhashtbl["labels"]["lbl_relation"]["lang_text"];

                familyDetails.thisObject.lbl_name.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_name.GetComponent<Text>().text = langhashtbl["labels"]["lbl_name"]["lang_text"];

                familyDetails.thisObject.lbl_age.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_age.GetComponent<Text>().text = langhashtbl["labels"]["lbl_age"]["lang_text"];

                familyDetails.thisObject.lbl_gender.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_gender.GetComponent<Text>().text = langhashtbl["labels"]["lbl_gender"]["lang_text"];

                familyDetails.thisObject.lbl_male.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_male.GetComponent<Text>().text = langhashtbl["labels"]["lbl_male"]["lang_text"];

                familyDetails.thisObject.lbl_female.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_female.GetComponent<Text>().text = langhashtbl["labels"]["lbl_female"]["lang_text"];

                // lbl_edu here and lbl_edu on the member list screen have the same short name but
                // are separate rows, one per form.
                familyDetails.thisObject.lbl_edu.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_edu.GetComponent<Text>().text = langhashtbl["labels"]["lbl_edu"]["lang_text"];
                // The submit and ok captions come from the buttons category; the other entries in
                // this case are labels.
                familyDetails.thisObject.lbl_btn_submit.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_btn_submit.GetComponent<Text>().text = langhashtbl["buttons"]["btn_submit"]["lang_text"];

                familyDetails.thisObject.lbl_btn_ok.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_btn_ok.GetComponent<Text>().text = langhashtbl["buttons"]["btn_ok"]["lang_text"];

                familyDetails.thisObject.lbl_errenterrelation.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_errenterrelation.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterrelation"]["lang_text"];

                familyDetails.thisObject.lbl_errentername.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_errentername.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errentername"]["lang_text"];

                familyDetails.thisObject.lbl_errenterage.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_errenterage.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterage"]["lang_text"];

                familyDetails.thisObject.lbl_errentereducation.GetComponent<Text>().font = thisfont;
                familyDetails.thisObject.lbl_errentereducation.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errentereducation"]["lang_text"];
                break;
            // The asset form is the largest case, with field groups told apart by prefixes such as
            // cash_, land_, other_, shed_, pop_, can_, cncl_ and lcnt_. Several fields share one
            // key. btn_submit and btn_cancel each feed three captions. btn_yes, btn_no, btn_ok,
            // lbl_value, lbl_ownership, lbl_own, lbl_rentlease and lbl_errentervalue each feed
            // two. Changing one of those rows changes every field that reads it.
            case "frm_asset":
                AssetsDetails.thisObject.lbl_assetdtls.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_assetdtls.GetComponent<Text>().text = langhashtbl["labels"]["lbl_assetdtls"]["lang_text"];

                AssetsDetails.thisObject.lbl_mandatory.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_mandatory.GetComponent<Text>().text = langhashtbl["labels"]["lbl_mandatory"]["lang_text"];

                // lbl_cash, lbl_land and lbl_other come from their own keys, unlike the value and
                // ownership captions further down.
                AssetsDetails.thisObject.lbl_cash.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_cash.GetComponent<Text>().text = langhashtbl["labels"]["lbl_cash"]["lang_text"];

                AssetsDetails.thisObject.lbl_land.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_land.GetComponent<Text>().text = langhashtbl["labels"]["lbl_land"]["lang_text"];

                AssetsDetails.thisObject.lbl_other.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_other.GetComponent<Text>().text = langhashtbl["labels"]["lbl_other"]["lang_text"];

                AssetsDetails.thisObject.lbl_amount.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_amount.GetComponent<Text>().text = langhashtbl["labels"]["lbl_amount"]["lang_text"];

                // cash_btn_submit and cash_btn_cancel are used directly, so their own GameObjects
                // must carry the Text component.
                AssetsDetails.thisObject.cash_btn_submit.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.cash_btn_submit.GetComponent<Text>().text = langhashtbl["buttons"]["btn_submit"]["lang_text"];

                AssetsDetails.thisObject.cash_btn_cancel.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.cash_btn_cancel.GetComponent<Text>().text = langhashtbl["buttons"]["btn_cancel"]["lang_text"];

                AssetsDetails.thisObject.lbl_shedname.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_shedname.GetComponent<Text>().text = langhashtbl["labels"]["lbl_shedname"]["lang_text"];

                AssetsDetails.thisObject.lbl_shedcapcity.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_shedcapcity.GetComponent<Text>().text = langhashtbl["labels"]["lbl_shedcapcity"]["lang_text"];

                AssetsDetails.thisObject.lbl_noofpigs.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_noofpigs.GetComponent<Text>().text = langhashtbl["labels"]["lbl_noofpigs"]["lang_text"];

                // lbl_shedvalue is filled from the general lbl_value key, not a shed-specific one.
                // other_lbl_value below reads the same key, so one row sets both.
                AssetsDetails.thisObject.lbl_shedvalue.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_shedvalue.GetComponent<Text>().text = langhashtbl["labels"]["lbl_value"]["lang_text"];

                // The shed_ and other_ groups both read lbl_ownership, lbl_own and lbl_rentlease,
                // so one row of each sets the text for both groups.
                AssetsDetails.thisObject.shed_lbl_ownership.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.shed_lbl_ownership.GetComponent<Text>().text = langhashtbl["labels"]["lbl_ownership"]["lang_text"];

                AssetsDetails.thisObject.shed_lbl_own.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.shed_lbl_own.GetComponent<Text>().text = langhashtbl["labels"]["lbl_own"]["lang_text"];

                AssetsDetails.thisObject.shed_lbl_rentlease.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.shed_lbl_rentlease.GetComponent<Text>().text = langhashtbl["labels"]["lbl_rentlease"]["lang_text"];

                AssetsDetails.thisObject.lbl_watersource.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_watersource.GetComponent<Text>().text = langhashtbl["labels"]["lbl_watersource"]["lang_text"];

                AssetsDetails.thisObject.lbl_tapwater.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_tapwater.GetComponent<Text>().text = langhashtbl["labels"]["lbl_tapwater"]["lang_text"];

                AssetsDetails.thisObject.lbl_manual.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_manual.GetComponent<Text>().text = langhashtbl["labels"]["lbl_manual"]["lang_text"];

                // land_btn_submit and land_btn_cancel read btn_submit and btn_cancel, the same
                // keys as the cash_ buttons above.
                AssetsDetails.thisObject.land_btn_submit.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.land_btn_submit.GetComponent<Text>().text = langhashtbl["buttons"]["btn_submit"]["lang_text"];

                AssetsDetails.thisObject.land_btn_cancel.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.land_btn_cancel.GetComponent<Text>().text = langhashtbl["buttons"]["btn_cancel"]["lang_text"];

                AssetsDetails.thisObject.lbl_asset.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_asset.GetComponent<Text>().text = langhashtbl["labels"]["lbl_asset"]["lang_text"];

                AssetsDetails.thisObject.lbl_assetname.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_assetname.GetComponent<Text>().text = langhashtbl["labels"]["lbl_assetname"]["lang_text"];

                // lbl_unit here reads the key lbl_unit, while the asset list screen reads
                // lbl_units; the two keys are distinct and each needs its own row.
                AssetsDetails.thisObject.lbl_unit.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_unit.GetComponent<Text>().text = langhashtbl["labels"]["lbl_unit"]["lang_text"];

                AssetsDetails.thisObject.other_lbl_value.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.other_lbl_value.GetComponent<Text>().text = langhashtbl["labels"]["lbl_value"]["lang_text"];

                AssetsDetails.thisObject.other_lbl_ownership.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.other_lbl_ownership.GetComponent<Text>().text = langhashtbl["labels"]["lbl_ownership"]["lang_text"];

                AssetsDetails.thisObject.other_lbl_own.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.other_lbl_own.GetComponent<Text>().text = langhashtbl["labels"]["lbl_own"]["lang_text"];

                AssetsDetails.thisObject.other_lbl_rentlease.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.other_lbl_rentlease.GetComponent<Text>().text = langhashtbl["labels"]["lbl_rentlease"]["lang_text"];

                AssetsDetails.thisObject.other_btn_submit.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.other_btn_submit.GetComponent<Text>().text = langhashtbl["buttons"]["btn_submit"]["lang_text"];

                AssetsDetails.thisObject.other_btn_cancel.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.other_btn_cancel.GetComponent<Text>().text = langhashtbl["buttons"]["btn_cancel"]["lang_text"];

                // The pop_ and can_ yes/no pairs read the same btn_yes and btn_no rows, and the
                // cncl_ and lcnt_ ok buttons both read btn_ok.
                AssetsDetails.thisObject.pop_btn_yes.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.pop_btn_yes.GetComponent<Text>().text = langhashtbl["buttons"]["btn_yes"]["lang_text"];

                AssetsDetails.thisObject.pop_btn_no.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.pop_btn_no.GetComponent<Text>().text = langhashtbl["buttons"]["btn_no"]["lang_text"];

                AssetsDetails.thisObject.can_btn_yes.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.can_btn_yes.GetComponent<Text>().text = langhashtbl["buttons"]["btn_yes"]["lang_text"];

                AssetsDetails.thisObject.can_btn_no.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.can_btn_no.GetComponent<Text>().text = langhashtbl["buttons"]["btn_no"]["lang_text"];

                AssetsDetails.thisObject.cncl_btn_ok.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.cncl_btn_ok.GetComponent<Text>().text = langhashtbl["buttons"]["btn_ok"]["lang_text"];

                AssetsDetails.thisObject.lcnt_btn_ok.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lcnt_btn_ok.GetComponent<Text>().text = langhashtbl["buttons"]["btn_ok"]["lang_text"];

                // The error messages for amount, area, value, asset, asset name and units are
                // filled here so they already carry the current language when displayed.
                AssetsDetails.thisObject.lbl_errenteramount.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_errenteramount.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenteramount"]["lang_text"];

                AssetsDetails.thisObject.lbl_errenterarea.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_errenterarea.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterarea"]["lang_text"];

                AssetsDetails.thisObject.lbl_errentervalue.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_errentervalue.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errentervalue"]["lang_text"];

                AssetsDetails.thisObject.lbl_errenterasset.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_errenterasset.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterasset"]["lang_text"];

                AssetsDetails.thisObject.lbl_errenterassetname.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_errenterassetname.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterassetname"]["lang_text"];

                AssetsDetails.thisObject.lbl_errenterunits.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_errenterunits.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterunits"]["lang_text"];

                // lbl_errentervalueother has no key of its own and shows the same
                // lbl_errentervalue text as the label above.
                AssetsDetails.thisObject.lbl_errentervalueother.GetComponent<Text>().font = thisfont;
                AssetsDetails.thisObject.lbl_errentervalueother.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errentervalue"]["lang_text"];
                break;
            // The main menu fills one label and eight button captions. Every caption except the
            // first comes from the buttons category.
            case "frm_mainmenu":
                MainMenu.thisObject.lbl_playerid.GetComponent<Text>().font = thisfont;
                // The player id caption is built by concatenation: the translated lbl_playerid
                // text, then PLAYER_ID directly after it, with no separator added. A lang_text of
                // Player ID: and a PLAYER_ID of 42 give Player ID:42, so any space has to be part
                // of the stored text.
                MainMenu.thisObject.lbl_playerid.GetComponent<Text>().text = langhashtbl["labels"]["lbl_playerid"]["lang_text"] + PLAYER_ID;

                // The menu's btn_... fields are used directly, so each object must carry its own
                // Text component.
                MainMenu.thisObject.btn_newgame.GetComponent<Text>().font = thisfont;
                MainMenu.thisObject.btn_newgame.GetComponent<Text>().text = langhashtbl["buttons"]["btn_newgame"]["lang_text"];

                MainMenu.thisObject.btn_savedgame.GetComponent<Text>().font = thisfont;
                MainMenu.thisObject.btn_savedgame.GetComponent<Text>().text = langhashtbl["buttons"]["btn_savedgame"]["lang_text"];

                MainMenu.thisObject.btn_personalinfo.GetComponent<Text>().font = thisfont;
                MainMenu.thisObject.btn_personalinfo.GetComponent<Text>().text = langhashtbl["buttons"]["btn_personalinfo"]["lang_text"];

                MainMenu.thisObject.btn_setting.GetComponent<Text>().font = thisfont;
                MainMenu.thisObject.btn_setting.GetComponent<Text>().text = langhashtbl["buttons"]["btn_setting"]["lang_text"];

                // btn_cpwd here is a buttons key. The change-password screen reads lbl_cpwd, a
                // labels key, and the two are unrelated rows.
                MainMenu.thisObject.btn_cpwd.GetComponent<Text>().font = thisfont;
                MainMenu.thisObject.btn_cpwd.GetComponent<Text>().text = langhashtbl["buttons"]["btn_cpwd"]["lang_text"];

                MainMenu.thisObject.btn_back.GetComponent<Text>().font = thisfont;
                MainMenu.thisObject.btn_back.GetComponent<Text>().text = langhashtbl["buttons"]["btn_back"]["lang_text"];

                MainMenu.thisObject.btn_sync.GetComponent<Text>().font = thisfont;
                MainMenu.thisObject.btn_sync.GetComponent<Text>().text = langhashtbl["buttons"]["btn_sync"]["lang_text"];

                // btn_sync_delete is a distinct key from btn_sync, so each needs its own row.
                MainMenu.thisObject.btn_sync_delete.GetComponent<Text>().font = thisfont;
                MainMenu.thisObject.btn_sync_delete.GetComponent<Text>().text = langhashtbl["buttons"]["btn_sync_delete"]["lang_text"];

                break;
            // The personal information screen has four buttons, all read from the buttons category
            // of frm_personalinfo rows.
            case "frm_personalinfo":
                LanguagePersonalInfo.thisObject.btn_fmlyinfo.GetComponent<Text>().font = thisfont;
                LanguagePersonalInfo.thisObject.btn_fmlyinfo.GetComponent<Text>().text = langhashtbl["buttons"]["btn_fmlyinfo"]["lang_text"];

                LanguagePersonalInfo.thisObject.btn_fmlymem.GetComponent<Text>().font = thisfont;
                LanguagePersonalInfo.thisObject.btn_fmlymem.GetComponent<Text>().text = langhashtbl["buttons"]["btn_fmlymem"]["lang_text"];

                LanguagePersonalInfo.thisObject.btn_assetdtls.GetComponent<Text>().font = thisfont;
                LanguagePersonalInfo.thisObject.btn_assetdtls.GetComponent<Text>().text = langhashtbl["buttons"]["btn_assetdtls"]["lang_text"];

                LanguagePersonalInfo.thisObject.btn_back.GetComponent<Text>().font = thisfont;
                LanguagePersonalInfo.thisObject.btn_back.GetComponent<Text>().text = langhashtbl["buttons"]["btn_back"]["lang_text"];
                break;
            // The change-password case reaches its fields through
            // ChangePwdSaveBtnScript.thisObject. Its lbl_cpwd is read from frm_changepwd rows, so
            // it can differ from registration's lbl_cpwd even though the short name is the same.
            case "frm_changepwd":

                ChangePwdSaveBtnScript.thisObject.lbl_cpwd.GetComponent<Text>().font = thisfont;
                ChangePwdSaveBtnScript.thisObject.lbl_cpwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_cpwd"]["lang_text"];

                ChangePwdSaveBtnScript.thisObject.lbl_cntpwd.GetComponent<Text>().font = thisfont;
                ChangePwdSaveBtnScript.thisObject.lbl_cntpwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_cntpwd"]["lang_text"];

                ChangePwdSaveBtnScript.thisObject.lbl_npwd.GetComponent<Text>().font = thisfont;
                ChangePwdSaveBtnScript.thisObject.lbl_npwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_npwd"]["lang_text"];

                ChangePwdSaveBtnScript.thisObject.lbl_conpwd.GetComponent<Text>().font = thisfont;
                ChangePwdSaveBtnScript.thisObject.lbl_conpwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_conpwd"]["lang_text"];

                // btn_save here and btn_save on the settings screen share a short name but come
                // from different forms' rows.
                ChangePwdSaveBtnScript.thisObject.btn_save.GetComponent<Text>().font = thisfont;
                ChangePwdSaveBtnScript.thisObject.btn_save.GetComponent<Text>().text = langhashtbl["buttons"]["btn_save"]["lang_text"];

                ChangePwdSaveBtnScript.thisObject.btn_cancel.GetComponent<Text>().font = thisfont;
                ChangePwdSaveBtnScript.thisObject.btn_cancel.GetComponent<Text>().text = langhashtbl["buttons"]["btn_cancel"]["lang_text"];
                break;
            // The settings screen is reached through settings.thisgameobject, not a thisObject
            // member. Its sound, video and tutorial on/off labels all read the single lbl_onoff
            // key, so they always show the same text.
            case "frm_settings":
                settings.thisgameobject.lbl_sound.GetComponent<Text>().font=thisfont;
                settings.thisgameobject.lbl_sound.GetComponent<Text>().text= langhashtbl["labels"]["lbl_sound"]["lang_text"];

                settings.thisgameobject.lbl_sound_onoff.GetComponent<Text>().font = thisfont;
                settings.thisgameobject.lbl_sound_onoff.GetComponent<Text>().text = langhashtbl["labels"]["lbl_onoff"]["lang_text"];

                settings.thisgameobject.lbl_clockconf.GetComponent<Text>().font = thisfont;
                settings.thisgameobject.lbl_clockconf.GetComponent<Text>().text = langhashtbl["labels"]["lbl_clockconf"]["lang_text"];

                settings.thisgameobject.lbl_videos.GetComponent<Text>().font = thisfont;
                settings.thisgameobject.lbl_videos.GetComponent<Text>().text = langhashtbl["labels"]["lbl_videos"]["lang_text"];

                settings.thisgameobject.lbl_video_onoff.GetComponent<Text>().font = thisfont;
                settings.thisgameobject.lbl_video_onoff.GetComponent<Text>().text = langhashtbl["labels"]["lbl_onoff"]["lang_text"];

                settings.thisgameobject.lbl_tutorial.GetComponent<Text>().font = thisfont;
                settings.thisgameobject.lbl_tutorial.GetComponent<Text>().text = langhashtbl["labels"]["lbl_tutorial"]["lang_text"];

                settings.thisgameobject.lbl_tutorial_onoff.GetComponent<Text>().font = thisfont;
                settings.thisgameobject.lbl_tutorial_onoff.GetComponent<Text>().text = langhashtbl["labels"]["lbl_onoff"]["lang_text"];

                settings.thisgameobject.btn_save.GetComponent<Text>().font = thisfont;
                settings.thisgameobject.btn_save.GetComponent<Text>().text = langhashtbl["buttons"]["btn_save"]["lang_text"];

                // The screen title lbl_settings is set last, so a missing key anywhere above
                // leaves the title with its previous text.
                settings.thisgameobject.lbl_settings.GetComponent<Text>().font = thisfont;
                settings.thisgameobject.lbl_settings.GetComponent<Text>().text = langhashtbl["labels"]["lbl_settings"]["lang_text"];
                break;
            // The year and season screen gets two captions, the start and back buttons, and two
            // error messages for a missing selection.
            case "frm_newgame":
                selectYearAndSeson.thisObject.lbl_year.GetComponent<Text>().font = thisfont;
                selectYearAndSeson.thisObject.lbl_year.GetComponent<Text>().text = langhashtbl["labels"]["lbl_year"]["lang_text"];

                selectYearAndSeson.thisObject.lbl_season.GetComponent<Text>().font = thisfont;
                selectYearAndSeson.thisObject.lbl_season.GetComponent<Text>().text = langhashtbl["labels"]["lbl_season"]["lang_text"];

                selectYearAndSeson.thisObject.btn_start.GetComponent<Text>().font = thisfont;
                selectYearAndSeson.thisObject.btn_start.GetComponent<Text>().text = langhashtbl["buttons"]["btn_start"]["lang_text"];

                selectYearAndSeson.thisObject.btn_back.GetComponent<Text>().font = thisfont;
                selectYearAndSeson.thisObject.btn_back.GetComponent<Text>().text = langhashtbl["buttons"]["btn_back"]["lang_text"];

                // The error messages are set along with the rest of the screen, so they are
                // already in the current language when displayed.
                selectYearAndSeson.thisObject.lbl_errselectyear.GetComponent<Text>().font = thisfont;
                selectYearAndSeson.thisObject.lbl_errselectyear.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errselectyear"]["lang_text"];

                selectYearAndSeson.thisObject.lbl_errselectseason.GetComponent<Text>().font = thisfont;
                selectYearAndSeson.thisObject.lbl_errselectseason.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errselectseason"]["lang_text"];
                break;
            // The family member list fills the headings lbl_sno, lbl_name, lbl_age, lbl_gender,
            // lbl_edu, lbl_relation and lbl_edit, plus a back button. The headings share short
            // names with the family member form but are read from this form's own rows.
            case "frm_fmlymemdtlslist":
                LanguageFamilyMemList.thisObject.lbl_fmlymemdtlslist.GetComponent<Text>().font = thisfont;
                LanguageFamilyMemList.thisObject.lbl_fmlymemdtlslist.GetComponent<Text>().text = langhashtbl["labels"]["lbl_fmlymemdtlslist"]["lang_text"];

                LanguageFamilyMemList.thisObject.lbl_sno.GetComponent<Text>().font = thisfont;
                LanguageFamilyMemList.thisObject.lbl_sno.GetComponent<Text>().text = langhashtbl["labels"]["lbl_sno"]["lang_text"];

                LanguageFamilyMemList.thisObject.lbl_name.GetComponent<Text>().font = thisfont;
                LanguageFamilyMemList.thisObject.lbl_name.GetComponent<Text>().text = langhashtbl["labels"]["lbl_name"]["lang_text"];

                LanguageFamilyMemList.thisObject.lbl_age.GetComponent<Text>().font = thisfont;
                LanguageFamilyMemList.thisObject.lbl_age.GetComponent<Text>().text = langhashtbl["labels"]["lbl_age"]["lang_text"];

                LanguageFamilyMemList.thisObject.lbl_gender.GetComponent<Text>().font = thisfont;
                LanguageFamilyMemList.thisObject.lbl_gender.GetComponent<Text>().text = langhashtbl["labels"]["lbl_gender"]["lang_text"];

                LanguageFamilyMemList.thisObject.lbl_edu.GetComponent<Text>().font = thisfont;
                LanguageFamilyMemList.thisObject.lbl_edu.GetComponent<Text>().text = langhashtbl["labels"]["lbl_edu"]["lang_text"];

                LanguageFamilyMemList.thisObject.lbl_relation.GetComponent<Text>().font = thisfont;
                LanguageFamilyMemList.thisObject.lbl_relation.GetComponent<Text>().text = langhashtbl["labels"]["lbl_relation"]["lang_text"];

                LanguageFamilyMemList.thisObject.lbl_edit.GetComponent<Text>().font = thisfont;
                LanguageFamilyMemList.thisObject.lbl_edit.GetComponent<Text>().text = langhashtbl["labels"]["lbl_edit"]["lang_text"];

                // btn_back is read by seven forms in this method (main menu, personal info, new
                // game, this list, asset list, saved games and forgot password), each from its own
                // rows.
                LanguageFamilyMemList.thisObject.btn_back.GetComponent<Text>().font = thisfont;
                LanguageFamilyMemList.thisObject.btn_back.GetComponent<Text>().text = langhashtbl["buttons"]["btn_back"]["lang_text"];
                break;
            // The asset list fills a title, its cash, land and other headings, and the add and
            // reduce buttons. lbl_value, lbl_ownership and lbl_actions each feed two labels, one
            // with a land_ prefix and one with an others_ prefix.
            case "frm_assetdtlslist":
                LanguageAssetDetails.thisObject.lbl_assetdtlslist.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_assetdtlslist.GetComponent<Text>().text = langhashtbl["labels"]["lbl_assetdtlslist"]["lang_text"];

                LanguageAssetDetails.thisObject.btn_back.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.btn_back.GetComponent<Text>().text = langhashtbl["buttons"]["btn_back"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_cash.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_cash.GetComponent<Text>().text = langhashtbl["labels"]["lbl_cash"]["lang_text"];

                // btn_addcash and btn_reducecash are separate keys, so each button's caption is
                // set on its own.
                LanguageAssetDetails.thisObject.btn_addcash.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.btn_addcash.GetComponent<Text>().text = langhashtbl["buttons"]["btn_addcash"]["lang_text"];

                LanguageAssetDetails.thisObject.btn_reducecash.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.btn_reducecash.GetComponent<Text>().text = langhashtbl["buttons"]["btn_reducecash"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_landdtls.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_landdtls.GetComponent<Text>().text = langhashtbl["labels"]["lbl_landdtls"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_plot.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_plot.GetComponent<Text>().text = langhashtbl["labels"]["lbl_plot"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_area.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_area.GetComponent<Text>().text = langhashtbl["labels"]["lbl_area"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_land_value.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_land_value.GetComponent<Text>().text = langhashtbl["labels"]["lbl_value"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_land_ownership.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_land_ownership.GetComponent<Text>().text = langhashtbl["labels"]["lbl_ownership"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_irrtype.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_irrtype.GetComponent<Text>().text = langhashtbl["labels"]["lbl_irrtype"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_land_actions.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_land_actions.GetComponent<Text>().text = langhashtbl["labels"]["lbl_actions"]["lang_text"];

                // btn_addland and btn_addasset are distinct buttons keys, each needing its own
                // frm_assetdtlslist row.
                LanguageAssetDetails.thisObject.btn_addland.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.btn_addland.GetComponent<Text>().text = langhashtbl["buttons"]["btn_addland"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_otherdtls.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_otherdtls.GetComponent<Text>().text = langhashtbl["labels"]["lbl_otherdtls"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_asset.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_asset.GetComponent<Text>().text = langhashtbl["labels"]["lbl_asset"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_name.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_name.GetComponent<Text>().text = langhashtbl["labels"]["lbl_name"]["lang_text"];

                // lbl_units reads the key lbl_units, not the lbl_unit key the asset form reads.
                LanguageAssetDetails.thisObject.lbl_units.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_units.GetComponent<Text>().text = langhashtbl["labels"]["lbl_units"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_others_value.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_others_value.GetComponent<Text>().text = langhashtbl["labels"]["lbl_value"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_others_ownership.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_others_ownership.GetComponent<Text>().text = langhashtbl["labels"]["lbl_ownership"]["lang_text"];

                LanguageAssetDetails.thisObject.lbl_others_actions.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.lbl_others_actions.GetComponent<Text>().text = langhashtbl["labels"]["lbl_actions"]["lang_text"];

                LanguageAssetDetails.thisObject.btn_addasset.GetComponent<Text>().font = thisfont;
                LanguageAssetDetails.thisObject.btn_addasset.GetComponent<Text>().text = langhashtbl["buttons"]["btn_addasset"]["lang_text"];

                break;
            // The add cash case fills a title, an amount caption, two buttons and a placeholder.
            case "frm_addcash":
                LanguageAddReduceCash.thisObject.lbl_addcash.GetComponent<Text>().font = thisfont;
                LanguageAddReduceCash.thisObject.lbl_addcash.GetComponent<Text>().text = langhashtbl["labels"]["lbl_addcash"]["lang_text"];

                LanguageAddReduceCash.thisObject.lbl_amount.GetComponent<Text>().font = thisfont;
                LanguageAddReduceCash.thisObject.lbl_amount.GetComponent<Text>().text = langhashtbl["labels"]["lbl_amount"]["lang_text"];

                // The field btn_ok shows the caption of the btn_add key, not btn_ok.
                LanguageAddReduceCash.thisObject.btn_ok.GetComponent<Text>().font = thisfont;
                LanguageAddReduceCash.thisObject.btn_ok.GetComponent<Text>().text = langhashtbl["buttons"]["btn_add"]["lang_text"];

                LanguageAddReduceCash.thisObject.btn_cancel.GetComponent<Text>().font = thisfont;
                LanguageAddReduceCash.thisObject.btn_cancel.GetComponent<Text>().text = langhashtbl["buttons"]["btn_cancel"]["lang_text"];

                // The amount placeholder shows the asset form's amount error message. langhashtbl
                // only holds frm_addcash rows, so that text cannot come from it. getText is called
                // instead with the form name frm_asset, the labels category and the
                // lbl_errenteramount short name. It is the only lookup in this method that does
                // not go through langhashtbl.
                LanguageAddReduceCash.thisObject.lbl_amountplaceholder.GetComponent<Text>().font = thisfont;
                LanguageAddReduceCash.thisObject.lbl_amountplaceholder.GetComponent<Text>().text = getText("frm_asset", "labels", "lbl_errenteramount");
                break;
            // The saved game screen has a title and the play and back buttons.
            case "frm_savedgame":
                Savedgames.thisObject.lbl_savegame.GetComponent<Text>().font = thisfont;
                Savedgames.thisObject.lbl_savegame.GetComponent<Text>().text = langhashtbl["labels"]["lbl_savegame"]["lang_text"];

                Savedgames.thisObject.btn_play.GetComponent<Text>().font = thisfont;
                Savedgames.thisObject.btn_play.GetComponent<Text>().text = langhashtbl["buttons"]["btn_play"]["lang_text"];

                Savedgames.thisObject.btn_back.GetComponent<Text>().font = thisfont;
                Savedgames.thisObject.btn_back.GetComponent<Text>().text = langhashtbl["buttons"]["btn_back"]["lang_text"];
                break;
            // The forgot-password screen reads captions, a note, two buttons and three error
            // messages. lbl_username, lbl_errenterusername and lbl_errorinvaliduserpwd share short
            // names with the login form but are read from frm_fpwd rows.
            case "frm_fpwd":
                Forgotpwd.thisObject.lbl_fpwd.GetComponent<Text>().font = thisfont;
                Forgotpwd.thisObject.lbl_fpwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_fpwd"]["lang_text"];

                Forgotpwd.thisObject.lbl_username.GetComponent<Text>().font = thisfont;
                Forgotpwd.thisObject.lbl_username.GetComponent<Text>().text = langhashtbl["labels"]["lbl_username"]["lang_text"];

                Forgotpwd.thisObject.lbl_emailid.GetComponent<Text>().font = thisfont;
                Forgotpwd.thisObject.lbl_emailid.GetComponent<Text>().text = langhashtbl["labels"]["lbl_emailid"]["lang_text"];

                // lbl_note gets whatever text its row holds, in the same font as the rest of the
                // screen.
                Forgotpwd.thisObject.lbl_note.GetComponent<Text>().font = thisfont;
                Forgotpwd.thisObject.lbl_note.GetComponent<Text>().text = langhashtbl["labels"]["lbl_note"]["lang_text"];

                Forgotpwd.thisObject.btn_submit.GetComponent<Text>().font = thisfont;
                Forgotpwd.thisObject.btn_submit.GetComponent<Text>().text = langhashtbl["buttons"]["btn_submit"]["lang_text"];

                Forgotpwd.thisObject.btn_back.GetComponent<Text>().font = thisfont;
                Forgotpwd.thisObject.btn_back.GetComponent<Text>().text = langhashtbl["buttons"]["btn_back"]["lang_text"];

                Forgotpwd.thisObject.lbl_errenterusername.GetComponent<Text>().font = thisfont;
                Forgotpwd.thisObject.lbl_errenterusername.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenterusername"]["lang_text"];

                // lbl_errenteremail here is a different key from the lbl_emailid caption above, so
                // each needs its own row.
                Forgotpwd.thisObject.lbl_errenteremail.GetComponent<Text>().font = thisfont;
                Forgotpwd.thisObject.lbl_errenteremail.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errenteremail"]["lang_text"];

                Forgotpwd.thisObject.lbl_errorinvaliduserpwd.GetComponent<Text>().font = thisfont;
                Forgotpwd.thisObject.lbl_errorinvaliduserpwd.GetComponent<Text>().text = langhashtbl["labels"]["lbl_errorinvaliduserpwd"]["lang_text"];



                break;
            // The game board icon captions are all labels, and each field name matches its key.
            // Adding an icon caption needs both a field on LanguageForGameboardIcons and an active
            // frm_gameicons row in every language the player can pick.
            case "frm_gameicons":
                LanguageForGameboardIcons.thisObject.lbl_cropplan.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_cropplan.GetComponent<Text>().text = langhashtbl["labels"]["lbl_cropplan"]["lang_text"];

                LanguageForGameboardIcons.thisObject.lbl_cultivation.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_cultivation.GetComponent<Text>().text = langhashtbl["labels"]["lbl_cultivation"]["lang_text"];

                LanguageForGameboardIcons.thisObject.lbl_loan.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_loan.GetComponent<Text>().text = langhashtbl["labels"]["lbl_loan"]["lang_text"];

                LanguageForGameboardIcons.thisObject.lbl_loanrepayment.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_loanrepayment.GetComponent<Text>().text = langhashtbl["labels"]["lbl_loanrepayment"]["lang_text"];

                // lbl_claim, lbl_guide and the captions after it are read one by one, so a missing
                // row stops every caption that follows it.
                LanguageForGameboardIcons.thisObject.lbl_claim.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_claim.GetComponent<Text>().text = langhashtbl["labels"]["lbl_claim"]["lang_text"];

                LanguageForGameboardIcons.thisObject.lbl_guide.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_guide.GetComponent<Text>().text = langhashtbl["labels"]["lbl_guide"]["lang_text"];

                LanguageForGameboardIcons.thisObject.lbl_gamediary.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_gamediary.GetComponent<Text>().text = langhashtbl["labels"]["lbl_gamediary"]["lang_text"];

                LanguageForGameboardIcons.thisObject.lbl_dashboard.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_dashboard.GetComponent<Text>().text = langhashtbl["labels"]["lbl_dashboard"]["lang_text"];

                LanguageForGameboardIcons.thisObject.lbl_market.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_market.GetComponent<Text>().text = langhashtbl["labels"]["lbl_market"]["lang_text"];

                LanguageForGameboardIcons.thisObject.lbl_nextseason.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_nextseason.GetComponent<Text>().text = langhashtbl["labels"]["lbl_nextseason"]["lang_text"];

                // lbl_exitgame is set last, so any missing key above means this caption keeps its
                // previous text.
                LanguageForGameboardIcons.thisObject.lbl_exitgame.GetComponent<Text>().font = thisfont;
                LanguageForGameboardIcons.thisObject.lbl_exitgame.GetComponent<Text>().text = langhashtbl["labels"]["lbl_exitgame"]["lang_text"];
                break;
        }

        
    }
}
