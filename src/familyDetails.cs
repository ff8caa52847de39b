/*
 * Runs the family member form. It fills the relation and education dropdowns from SQLite in the
 * current language and checks the entered name, age, relation and education. It then inserts a
 * dp2_profile_members row or, when member_id is set, updates that row. After a save, btn_ok clears
 * the form and either returns to personal info, moves on once the saved member count matches
 * PostJSON's expected count, or reloads relations for the next member. final_arr and edu_arr tie
 * dropdown indexes to stored values, and Newpostjson.profile_game_flag picks the mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;

public class familyDetails : MonoBehaviour                                        // This class is used for Family Details Popup creation
{
    public GameObject name, self_name, relation_text_edit, btn_submit, btn_cancel, error_text_1, dob, self_dob, self_gender, gender_parent;
    public GameObject error_text_2, Age, relation, error_text_3, male, error_text_4, female, education, error_text_5;
    public GameObject mainMenuCanvas, personal_info_canvas, family_detail_profile_canvas;
    /// <summary>
    /// Filled in Start from the fd_err_text tag; remove_errors hides each entry.
    /// </summary>
    GameObject[] err_txt_arr;
    public GameObject ok_pop_up, db;
    [HideInInspector]
    public string Name, DoB, age, Relation, gender, members_filled_cnt;
    [HideInInspector]
    private int Relation_;
    [HideInInspector]
    public bool Male, Female;
    [HideInInspector]
    public string Education;
    [HideInInspector]
    private int Education_;
    public static familyDetails thisObject;

    public bool showAssetsDetailsForm, show_Mainmenu_form;

    public string player_gender, player_dob, player_name, member_id;
    /// <summary>
    /// In profile mode Start overwrites this with PostJSON's count of saved member forms.
    /// </summary>
    public int family_member_info_counter = 1;
    public Dropdown ed;
    /// <summary>
    /// Education rows behind the education dropdown, looked up by dropdown index minus one when
    /// saving.
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> edu_arr;

    //Labels For Multilingual
    [Header("Labels For Multilingual")]
    public GameObject lbl_fmlymemdtls;
    public GameObject lbl_relation;
    public GameObject lbl_name;
    public GameObject lbl_age;
    public GameObject lbl_gender;
    public GameObject lbl_male;
    public GameObject lbl_female;
    public GameObject lbl_edu;
    public GameObject lbl_btn_submit;
    public GameObject lbl_btn_ok;
    public GameObject lbl_errenterrelation;
    public GameObject lbl_errentername;
    public GameObject lbl_errenterage;
    public GameObject lbl_errentereducation;

    List<string> options_ = new List<string>();
    /// <summary>
    /// Relation names behind the relation dropdown; getrelations rebuilds it and relation_onchange
    /// reads it.
    /// </summary>
    List<string> final_arr = new List<string>();

    void Awake()
    {
        thisObject = this;
    }

    void OnEnable()
    {
        LanguageCall();
        // Each enable reapplies the frm_familymem labels and forces portrait orientation.
        Screen.orientation = ScreenOrientation.Portrait;
    }
    public void LanguageCall()
    {
        PostJSON.thisObject.form_name = "frm_familymem";
        PostJSON.thisObject.language_display();
    }

    public void cancel()
    {
        this.gameObject.SetActive(false);
        family_detail_profile_canvas.SetActive(true);
    }

    public void btn_ok()
    {
        // reset hides the popup and clears the inputs before moving to the next screen or the next
        // member.
        reset();

        // In profile_edit mode, OK always returns to the personal info canvas, whatever the counts
        // are.
        if (Newpostjson.thisObject.profile_game_flag == "profile_edit")
        {
            this.gameObject.SetActive(false);
            personal_info_canvas.SetActive(true);
        }
        else if (PostJSON.thisObject.total_familyDetailsForms_filled_up == PostJSON.thisObject.actual_count_of_familymembers)
        {
            // Every expected member has a row, so the form closes and family_details_id is stored
            // as 1. Only "profile" mode opens the asset details canvas; "game" mode goes no
            // further here.
            this.gameObject.SetActive(false);
            PlayerPrefs.SetInt("family_details_id", 1);

            if (Newpostjson.thisObject.profile_game_flag != string.Empty && Newpostjson.thisObject.profile_game_flag == "profile")
            {
                PostJSON.thisObject.asset_detail_canvas.SetActive(true);
            }
            else if (Newpostjson.thisObject.profile_game_flag != string.Empty && Newpostjson.thisObject.profile_game_flag == "game")
            {

            }
        }
        else
        {
            // More members remain, so the relation list is rebuilt. Single-use relations that were
            // just saved drop out, and final_arr matches the new options.
            show_Mainmenu_form = true;
            relation.GetComponent<Dropdown>().ClearOptions();
            relation.GetComponent<Dropdown>().AddOptions(new List<string> { "Select" });
            getrelations();
        }
    }

    /// <summary>
    /// Puts the form back to its defaults: empty name and age, Male on, and both dropdowns on the
    /// prompt at index 0.
    /// </summary>
    public void reset_helper()
    {
        name.GetComponent<InputField>().text = string.Empty;
        dob.GetComponent<InputField>().text = string.Empty;
        male.GetComponent<Toggle>().isOn = true;
        female.GetComponent<Toggle>().isOn = false;
        relation.GetComponent<Dropdown>().value = 0;
        education.GetComponent<Dropdown>().value = 0;
    }

    public void reset()
    {
        ok_pop_up.SetActive(false);
        reset_helper();
    }

    void Start()
    {
        // FindGameObjectsWithTag returns only active objects, so the array holds the tagged error
        // texts that are active when Start runs.
        err_txt_arr = GameObject.FindGameObjectsWithTag("fd_err_text");

        // Dropdowns and player data load only in profile mode; in other modes they stay as set up
        // in the scene.
        if (Newpostjson.thisObject.profile_game_flag == "profile")
        {
            family_member_info_counter = PostJSON.thisObject.total_familyDetailsForms_filled_up;
            print("Inside Get Result");
            getrelations();
            addEducationList();

            // The player's row supplies the age and gender that fn_self_rel shows for a Self
            // member; the name comes from PlayerPrefs.
            string query = "select * from dp2_players where iddp2_players = '" + PostJSON.thisObject.PLAYER_ID + "' and is_active = 1";
            Dictionary<string, string> arr_res = SqliteManager.thisObject.getrow(query);
            // The age column is kept as player_dob, and fn_self_rel writes it into the dob field,
            // which family_details reads as an age.
            thisObject.player_dob = arr_res["age"];
            thisObject.player_name = PlayerPrefs.GetString("player_name");
            thisObject.player_gender = arr_res["gender"];
        }
    }
    public void addEducationList()
    {
        // The localized prompt becomes the first option, so education option n maps to edu_arr[n -
        // 1].
        Dictionary<string, string> popup_msg1 = SqliteManager.thisObject.getrow("select p.message from dp1_popup_messages p where p.situation1 = 'select' and p.situation2 = 'select' and p.is_active = 1 and p.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "'");
        string query = "select e.iddp1_education education_id,ml.lang_text name from dp1_mastertable_language ml,dp1_education e where e.iddp1_education=ml.master_id and  ml.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and ml.master_table = 'education' and e.is_active = 1 ";
        edu_arr = SqliteManager.thisObject.getallrows(query);
        options_.Clear();

        for (int i = 0; i < edu_arr.Count; i++)
        {
            options_.Add(edu_arr[i]["name"]);
        }

        education.GetComponent<Dropdown>().ClearOptions();
        education.GetComponent<Dropdown>().AddOptions(new List<string> { popup_msg1["message"] });
        education.GetComponent<Dropdown>().AddOptions(options_);
        education.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.get_font();
        education.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.get_font();
    }
    public void remove_errors()
    {
        // Walks only the tagged texts collected in Start, turning off both the Text component and
        // its GameObject.
        for (int i = 0; i < err_txt_arr.Length; i++)
        {
            err_txt_arr[i].GetComponent<Text>().enabled = false;
            err_txt_arr[i].SetActive(false);
        }
    }
    /// <summary>
    /// Turns on both the component and the object, undoing remove_errors, and tints the label
    /// yellow.
    /// </summary>
    public void show_error_text(GameObject text, string msg)
    {
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        text.GetComponent<Text>().color = Color.yellow;
    }

    void Update()
    {

    }

    /// <summary>
    /// Clears earlier errors first so each attempt shows only its own failures.
    /// </summary>
    public void savebutton()
    {
        remove_errors();
        family_details();
    }

    public void getrelations()
    {
        // this list is used to bind with dropdown

        List<string> list1 = new List<string> { "Self", "Spouse", "Sister", "Brother", "Mother", "Father", "Son", "Daughter", "Others" };
        // list1 holds every relation in its base order, list2 the ones a player may add more than
        // once, and list3 the relations already stored for this player.
        List<string> list2 = new List<string> { "Sister", "Brother", "Son", "Daughter", "Others" };
        List<string> list3 = new List<string>();
        // GROUP BY returns one row per stored relation, so each name appears once in list3.
        string query1 = "SELECT pm.`relation` FROM dp2_profile_members pm INNER JOIN dp2_player_profile pp ON pp.`iddp2_player_profile` = pm.`iddp2_player_profile` AND pp.`iddp2_players` = '" + PostJSON.thisObject.PLAYER_ID + "' GROUP BY pm.`relation`";
        Dictionary<int, Dictionary<string, string>> arr1 = SqliteManager.thisObject.getallrows(query1);

        // Example: with Self and Son already stored, Self is dropped because it is single-use, and
        // Son stays because list2 allows repeats. That leaves Spouse, Sister, Brother, Mother,
        // Father, Son, Daughter and Others.
        if (arr1.Count > 0)
        {
            for (int i = 0; i < arr1.Count; i++)
            {
                list3.Add(arr1[i]["relation"]);
            }

            // Self, Spouse, Mother and Father can be stored only once, while list2 relations can
            // repeat. The rest keep list1's order, the order the dropdown lists them in.
            final_arr = list1.Where(r => !list3.Contains(r) || list2.Contains(r)).ToList();
        }
        else
        {
            // With no members stored yet, every relation in list1 is offered.
            final_arr = list1;
        }

        //multilingual support add
        string relation_names = "'" + string.Join("','", final_arr.ToArray()) + "'";
        // The IN list is the filtered names quoted and comma-joined, for example
        // 'Spouse','Sister'. Each returned row pairs a relation_name with its text in the current
        // language.
        string query = "select r.relation_name,ml.lang_text relation from dp1_mastertable_language ml inner join dp1_relations r on r.iddp1_relations = ml.master_id and ml.master_table = 'relations' and ml.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and r.is_active = 1 and r.relation_name in (" + relation_names + ")";

        Dictionary<int, Dictionary<string, string>> result_array = SqliteManager.thisObject.getallrows(query);
        List<string> options = new List<string>();
        // final_arr is rebuilt in the dropdown's order, so option n maps to final_arr[n-1].
        final_arr = new List<string>();
        for (int i = 0; i < result_array.Count; i++)
        {
            // Row by row, options gets the translated text for display and final_arr the
            // relation_name behind it, so the two stay aligned.
            options.Add(result_array[i]["relation"]);
            final_arr.Add(result_array[i]["relation_name"]);
        }

        // The localized prompt becomes option 0, ahead of the relations.
        Dictionary<string, string> popup_msg = SqliteManager.thisObject.getrow("select p.message from dp1_popup_messages p where p.situation1 = 'select' and p.situation2 = 'select' and p.is_active = 1 and p.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "'");
        relation.GetComponent<Dropdown>().ClearOptions();
        relation.GetComponent<Dropdown>().AddOptions(new List<string> { popup_msg["message"] });
        relation.GetComponent<Dropdown>().AddOptions(options);
        relation.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.get_font();
        relation.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.get_font();
    }

    void family_details()
    {
        // Counts failed checks; the database is touched only when the count stays zero.
        int formValid = 0;
        Name = name.GetComponent<InputField>().text;
        DoB = dob.GetComponent<InputField>().text;
        // Default that a valid age replaces; every path that keeps it also counts an error, so it
        // is never written.
        age = "22";
        Male = male.GetComponent<Toggle>().isOn;
        Relation_ = relation.GetComponent<Dropdown>().value;
        Education_ = education.GetComponent<Dropdown>().value;

        if (Name == string.Empty)
        {
            formValid++;
            show_error_text(error_text_1, "Please enter name.");
        }

        // The dob field holds an age as a whole number. Text that is not numeric, or zero or
        // less, is rejected.
        if (DoB != string.Empty)
        {
            int parsedAge;
            if (!int.TryParse(DoB, out parsedAge) || parsedAge <= 0)
            {
                formValid++;
                show_error_text(error_text_2, "Wrong age format.");
            }
            else
            {
                age = DoB;
            }
        }
        else
        {
            formValid++;
            show_error_text(error_text_2, "Please enter age.");
        }

        // Gender follows the Male toggle unless the Self branch below takes it from the player's
        // record.
        gender = Male == true ? "Male" : "Female";

        // Outside profile_edit the member is always new: member_id is cleared so the save inserts,
        // and a relation must be picked. In profile_edit the relation is not checked and member_id
        // keeps its value, so the save updates that row.
        if (Newpostjson.thisObject.profile_game_flag != "profile_edit")
        {
            member_id = string.Empty;
            if (Relation_ == 0)
            {
                formValid++;
                show_error_text(error_text_3, "Please select relation.");
            }
            else if (Relation_ != 0)
            {
                // Relation takes the option's displayed text, and that text is what the insert or
                // update stores.
                Relation = relation.GetComponent<Dropdown>().options[Relation_].text;
                if (Relation == "Self")
                {
                    // A player_gender of "1" or "Male" is treated as Male.
                    gender = player_gender == "1" || player_gender == "Male" ? "Male" : "Female";
                }
            }
        }

        if (Education_ == 0)
        {
            show_error_text(error_text_5, "Please select education.");
            formValid++;
        }
        else if (Education_ != 0)
        {
            // Education keeps the option index as a string; the save maps it back as edu_arr[index
            // - 1], so option 3 gives edu_arr[2].
            Education = education.GetComponent<Dropdown>().value.ToString();
        }

        if (formValid == 0)
        {
            // Single quotes in the name are doubled so that a name such as O'Neil stays one SQL
            // string literal.
            string safeName = Name.Replace("'", "''");
            // The player's profile id is used only by the insert, as the new row's parent.
            string sql = "select iddp2_player_profile player_profile_id from dp2_player_profile where iddp2_players = '" + PostJSON.thisObject.PLAYER_ID + "'";
            Dictionary<string, string> result_arr = SqliteManager.thisObject.getrow(sql);
            if (member_id != string.Empty)
            {
                // dob is rebuilt from the age as today minus that many years, so age 30 gives the
                // date 30 years back in yyyy-MM-dd.
                string sql1 = "UPDATE dp2_profile_members SET name = '" + safeName + "',age = " + age + ",dob = '" + DateTime.Now.AddYears(-int.Parse(age)).ToString("yyyy-MM-dd") + "',sex = '" + gender + "',iddp1_education = '" + edu_arr[int.Parse(Education) - 1]["education_id"] + "',relation = '" + Relation + "', modified_date = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'  WHERE iddp2_profile_members = " + member_id;
                // A return above zero counts as success; anything else shows the failure on
                // error_text_2, the label the age checks use.
                int retval = SqliteManager.thisObject.insertquery(sql1);
                if (retval > 0)
                {
                    thisObject.ok_pop_up.SetActive(true);
                }
                else
                {
                    show_error_text(error_text_2, "Updation failed");
                }
            }
            else
            {
                string sql1 = "INSERT INTO dp2_profile_members (iddp2_player_profile,name,age,dob,sex,iddp1_education,relation,is_active,created_date,modified_date,iddp2_players)VALUES (" + result_arr["player_profile_id"] + ",'" + safeName + "'," + age + ",'" + DateTime.Now.AddYears(-int.Parse(age)).ToString("yyyy-MM-dd") + "','" + gender + "'," + edu_arr[int.Parse(Education) - 1]["education_id"] + ",'" + Relation + "',1,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + PostJSON.thisObject.PLAYER_ID + "');";
                int retval = SqliteManager.thisObject.insertquery(sql1);
                if (retval > 0)
                {
                    // The popup's third child holds the message; it gets the current font and the
                    // login_scene family_details text before being shown.
                    thisObject.ok_pop_up.transform.GetChild(2).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                    thisObject.ok_pop_up.transform.GetChild(2).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["family_details"];
                    thisObject.ok_pop_up.SetActive(true);

                    // Recounts this player's member rows after the insert so btn_ok can compare
                    // the total with the expected member count.
                    string sql2 = "SELECT COUNT(fm.`iddp2_profile_members`) cnt,IFNULL(ff.`no_members`,0) no_members FROM dp2_profile_members fm INNER JOIN dp2_player_profile ff ON ff.`iddp2_player_profile` = fm.`iddp2_player_profile` AND ff.`iddp2_players` = '" + PostJSON.thisObject.PLAYER_ID + "' AND ff.`is_active` = 1";
                    Dictionary<string, string> result_arr_new = SqliteManager.thisObject.getrow(sql2);
                    PostJSON.thisObject.total_familyDetailsForms_filled_up = int.Parse(result_arr_new["cnt"]);
                }
                else
                {
                    show_error_text(error_text_2, "Insertion failed");
                }
            }
        }
    }

    /// <summary>
    /// Swaps the editable name, age and gender inputs for read-only labels showing the player's own
    /// data. The hidden inputs are still filled with the player's name and age, because
    /// family_details validates and saves from those inputs. Education goes back to the prompt.
    /// </summary>
    public void fn_self_rel()
    {
        education.GetComponent<Dropdown>().value = 0;
        male.GetComponent<Toggle>().isOn = true;
        female.GetComponent<Toggle>().isOn = false;
        name.SetActive(false);
        dob.SetActive(false);
        gender_parent.SetActive(false);
        self_dob.SetActive(true);
        self_gender.SetActive(true);
        self_name.SetActive(true);
        name.GetComponent<InputField>().text = player_name;
        self_name.GetComponent<Text>().text = player_name;
        self_dob.GetComponent<Text>().text = player_dob;
        dob.GetComponent<InputField>().text = player_dob;

        // A stored gender of "1" or "Male" counts as male; the label text comes from the
        // registration form's lbl_male or lbl_female entry.
        if (player_gender == "1" || player_gender == "Male")
        {
           self_gender.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_reg", "labels", "lbl_male");
        }
        else
        {
            self_gender.GetComponent<Text>().text = PostJSON.thisObject.getText("frm_reg", "labels", "lbl_female");
        }

        self_gender.GetComponent<Text>().font = PostJSON.thisObject.get_font();
    }

    /// <summary>
    /// Restores the editable fields first (Male on, empty inputs), then applies the chosen
    /// relation's defaults, so nothing carries over from the previous choice.
    /// </summary>
    public void relation_onchange()
    {
        Relation_ = relation.GetComponent<Dropdown>().value;
        name.SetActive(true);
        dob.SetActive(true);
        gender_parent.SetActive(true);
        male.GetComponent<Toggle>().isOn = true;
        female.GetComponent<Toggle>().isOn = false;
        self_dob.SetActive(false);
        self_gender.SetActive(false);
        self_name.SetActive(false);
        name.GetComponent<InputField>().text = string.Empty;
        dob.GetComponent<InputField>().text = string.Empty;

        if (Relation_ > 0)
        {
            // Option n maps to final_arr[n - 1], the stored relation name rather than the
            // translated label.
            Relation = final_arr[Relation_-1];

            if (Relation == "Self")
            {
                fn_self_rel();
            }
            else
            {
                List<string> fmle_arr = new List<string> { "Sister", "Mother", "Daughter" };

                // A spouse defaults to Female only when the player is male; otherwise Male stays
                // on. Sister, Mother and Daughter always default to Female.
                if (Relation == "Spouse")
                {
                    if (player_gender == "1" || player_gender == "Male")
                    {
                        male.GetComponent<Toggle>().isOn = false;
                        female.GetComponent<Toggle>().isOn = true;
                    }
                }
                else if (fmle_arr.Contains(Relation))
                {
                    male.GetComponent<Toggle>().isOn = false;
                    female.GetComponent<Toggle>().isOn = true;
                }
            }
        }
    }

    /// <summary>
    /// Coroutine that sets msg on the label, shows it for two seconds, then hides both the object
    /// and its Text component.
    /// </summary>
    IEnumerator delay(GameObject text, string msg)
    {
        text.GetComponent<Text>().text = msg;
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        yield return new WaitForSeconds(2);
        text.SetActive(false);
        text.GetComponent<Text>().enabled = false;
    }
}
