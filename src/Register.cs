/*
 * Drives the registration form: Start fills the state and language dropdowns from SQLite rows
 * whose names are translated for PostJSON's gbl_lang_id, each list led by a localized placeholder
 * option. Submitting clears old errors, reads every field and runs all checks, so each failing
 * field shows its own yellow message at once. Only when no check fails are the dropdown positions
 * turned back into state and language ids before PostJSON posts the details. Awake sets the static
 * thisObject for other scripts, and Start must have run before a submit because the id lookup
 * reads the rows it loaded.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class Register : MonoBehaviour
{
    public GameObject username, error_text_1;
    public GameObject mobile_numb, error_text_2;
    public GameObject email, error_text_3;
    public GameObject male, error_text_4;
    public GameObject female;
    public GameObject lbl_zone_name;
    public GameObject dob, error_text_5;
    public GameObject or_Age;
    public GameObject user_id, error_text_6;
    public GameObject password, error_text_7;
    public GameObject passwordConformation, error_text_8;
    public GameObject language, error_text_9;
    public GameObject state, error_text_10;
    public GameObject age_error_txt, homePage, canvas_map, regristerForm, dob_selection,age_selection, ok_pop_up;

    [HideInInspector]
    public string Name, agro_zone, Mobile_numb, Email, Dob, Or_Age, Password, PasswordConformation, User_id;
    [HideInInspector]
    public bool Male, Female;
    [HideInInspector]
    public int Language, State;
    /// <summary>
    /// 1 when the male toggle is on, otherwise 0; set during validation.
    /// </summary>
    public int gender;
    string Form;
    bool EmailValid;
    public static Register thisObject;
    public GameObject loadingObj;
    /// <summary>
    /// Error labels tagged reg_err_text, gathered once in Start; Unity's tag search returns only
    /// objects active at that moment.
    /// </summary>
    private GameObject[] err_txt_arr;

    [Header("Labels For Multilingual")]
    public GameObject lbl_heading;
    public GameObject lbl_name, lbl_mobile,lbl_email,lbl_gender, lbl_age, lbl_username,lbl_pwd, lbl_cpwd,lbl_lang,lbl_state, lbl_agro, lbl_male,lbl_female;
    public GameObject lbl_btn_submit, lbl_btn_cancel;
    public GameObject lbl_btn_ok;

    //popup text
    public GameObject lbl_errentername, lbl_errentermobile, lbl_errenteremail, lbl_errenterage, lbl_errenterusername, lbl_errenterpassword, lbl_errentercnfpassword, lbl_errenterlang, lbl_errenterstate  ;


    /// <summary>
    /// Rows of the state and language queries keyed from 0 in query order; dropdown option i+1
    /// shows row i, since option 0 is the placeholder.
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> state_arr;
    public Dictionary<int, Dictionary<string, string>> lang_arr;



    private void Awake()
    {
        thisObject = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        err_txt_arr = GameObject.FindGameObjectsWithTag("reg_err_text");
        // Names come from dp1_mastertable_language for the current language, so only states and
        // languages with a translation row appear; states sort by their base state_name, not the
        // translated text.
        state_arr = SqliteManager.thisObject.getallrows("select s.iddp1_state state_id,ml.lang_text state_name from dp1_state s inner join dp1_mastertable_language ml on s.iddp1_state = ml.master_id and ml.master_table='state' where s.is_active = 1 and ml.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' order by s.state_name asc");
        lang_arr = SqliteManager.thisObject.getallrows("select s.iddp1_languages language_id,ml.lang_text language_name from dp1_languages s inner join dp1_mastertable_language ml on s.iddp1_languages = ml.master_id and ml.master_table='language' where s.is_active = 1 and ml.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' order by s.iddp1_languages asc");
        List<string> state_options= new List<string>();
        // Placeholder goes first, so a dropdown value of 0 means nothing chosen.
        state_options.Add(PostJSON.thisObject.popup_msgs["select"]["select"]);
        for (int i = 0; i < state_arr.Count; i++) {
            state_options.Add(state_arr[i]["state_name"]);
        }

        state.GetComponent<Dropdown>().ClearOptions();
        state.GetComponent<Dropdown>().AddOptions(state_options);

        List<string> lang_options = new List<string>();
        lang_options.Add(PostJSON.thisObject.popup_msgs["select"]["select"]);
        for (int i = 0; i < lang_arr.Count; i++)
        {
            lang_options.Add(lang_arr[i]["language_name"]);
        }
        language.GetComponent<Dropdown>().ClearOptions();
        language.GetComponent<Dropdown>().AddOptions(lang_options);

        language.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.get_font();
        language.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.get_font();

        state.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.get_font();
        state.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.get_font();
    }
    /// <summary>
    /// Restores the form defaults: empty inputs, male selected, both dropdowns back on the
    /// placeholder, and the OK popup hidden.
    /// </summary>
    void reset_fields()
    {
        ok_pop_up.SetActive(false);
        username.GetComponent<InputField>().text = string.Empty; 
        mobile_numb.GetComponent<InputField>().text = string.Empty;
        email.GetComponent<InputField>().text = string.Empty;
        male.GetComponent<Toggle>().isOn = true;
        female.GetComponent<Toggle>().isOn = false;
        dob.GetComponent<InputField>().text = string.Empty;
        or_Age.GetComponent<InputField>().text = string.Empty;
        password.GetComponent<InputField>().text = string.Empty;
        passwordConformation.GetComponent<InputField>().text = string.Empty;
        language.GetComponent<Dropdown>().value = 0;
        state.GetComponent<Dropdown>().value = 0;
        user_id.GetComponent<InputField>().text = string.Empty;

    }
    public void remove_errors() {
        // Turns off both the Text component and the object, undoing both steps of show_error_text.
        for (int i=0;i<err_txt_arr.Length;i++) {
            err_txt_arr[i].GetComponent<Text>().enabled = false;
            err_txt_arr[i].SetActive(false);
        }
    }
    public void cancel()
    {
        remove_errors();
        reset_fields();
        homePage.SetActive(true);
        regristerForm.SetActive(false);

    }

    /// <summary>
    /// Each field reuses one label for all its errors, so a later message replaces an earlier one.
    /// </summary>
    public void show_error_text(GameObject text, string msg) {
        text.GetComponent<Text>().text = msg;
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        text.GetComponent<Text>().color = Color.yellow;
    }

    public void Register_details()
    {

        Name = username.GetComponent<InputField>().text;
        Mobile_numb = mobile_numb.GetComponent<InputField>().text;
        Email = email.GetComponent<InputField>().text;
        Male = male.GetComponent<Toggle>().isOn;
        Female = female.GetComponent<Toggle>().isOn;
        // The dob input is not read; this fixed value is stored every time, and age comes from
        // or_Age.
        Dob = "1970-01-01";
        Or_Age = or_Age.GetComponent<InputField>().text;
        Password = password.GetComponent<InputField>().text;
        PasswordConformation = passwordConformation.GetComponent<InputField>().text;
        User_id = user_id.GetComponent<InputField>().text;

        // count tallies failed checks; every check runs, so count can exceed one and each failing
        // field gets its message.
        int count = 0;
        EmailValid = false;


        if (Name == string.Empty)
        {
            count = count + 1;
            show_error_text(error_text_1, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_errentername"));
        }
        // Mobile checks stop at the first failure: empty, then fewer than ten characters, then a
        // first character outside 7 to 9; 6123456789 fails only the last, 98765 only the length
        // check.
        if (Mobile_numb == string.Empty)
        {
            count = count + 1;
            show_error_text(error_text_2, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_errentermobile"));
        }
        else if (Mobile_numb.Length < 10)
        {
            count = count + 1;
            show_error_text(error_text_2, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_err_mobile_1"));
        }
        else if (Mobile_numb[0] < '7' || Mobile_numb[0] > '9')
        {
            count = count + 1;
            show_error_text(error_text_2, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_err_mobile_2"));
        }
        // Age must parse as an int above zero: 25 passes, while 0, -3 and abc all show the same
        // message.
        if (Or_Age == string.Empty)
        {
            count = count + 1;
            show_error_text(age_error_txt, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_errenterage"));
        }
        else if (Or_Age != string.Empty && (!int.TryParse(Or_Age, out int parsedAge) || parsedAge <= 0))
        {
            count = count + 1;
            show_error_text(age_error_txt, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_err_age_1"));
        }

        gender = Male ? 1 : 0;


        // Index 0 is the placeholder added in Start, so leaving either dropdown on it counts as an
        // error.
        if (language.GetComponent<Dropdown>().value == 0)
        {
            count = count + 1;
            show_error_text(error_text_9, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_errenterlang"));
        }
        if (state.GetComponent<Dropdown>().value == 0)
        {
            count = count + 1;
            show_error_text(error_text_10, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_errenterstate"));
        }

        if (User_id == string.Empty)
        {
            count = count + 1;
            show_error_text(error_text_6, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_errenterusername"));
        }
        if (Email != string.Empty)
        {
            EmailValid = Regex.IsMatch(Email, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", RegexOptions.IgnoreCase);

            if (EmailValid)
            {
                if (Email.Contains("@"))
                {
                }
                else
                {
                    count = count + 1;
                    show_error_text(error_text_3, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_err_mail_1"));
                }
            }
            else
            {
                count = count + 1;
                show_error_text(error_text_3, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_err_mail_1"));
            }
        }
        else
        {
            count = count + 1;
            show_error_text(error_text_3, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_errenteremail"));

        }
        // Shorter than six characters fails; an empty password shows only the enter-password
        // message here.
        if (Password != string.Empty)
        {
            if (Password.Length < 6)
            {
                count = count + 1;
                show_error_text(error_text_7, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_err_pwd_1"));
            }
        }
        else
        {
            count = count + 1;
            show_error_text(error_text_7, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_errenterpassword"));
        }
        // Compared exactly, case included; two empty fields match, leaving only the empty-password
        // error above.
        if (Password != PasswordConformation)
        {

            count = count + 1;
            show_error_text(error_text_8, PostJSON.thisObject.getText("frm_reg", "labels", "lbl_errentercnfpassword"));
        }








        if (count == 0)
        {
            // Dropdown value minus one gives the row key, undoing the placeholder offset: value 3
            // reads lang_arr[2]. Both ids are parsed from text and stored in Language and State
            // before the post call.
            Language = int.Parse(lang_arr[language.GetComponent<Dropdown>().value-1]["language_id"]);
            State = int.Parse(state_arr[state.GetComponent<Dropdown>().value - 1]["state_id"]);
            PostJSON.thisObject.post_RegristerDetails_JsonTo_server();
        }
    }
    /// <summary>
    /// Errors from an earlier attempt are hidden first, so only the current failures stay visible.
    /// </summary>
    public void submit_Regrister_Details_to_server()
    {
        remove_errors();
        Register_details();
    }
    /// <summary>
    /// Clears the form and returns to the home page; unlike cancel it leaves error labels as they
    /// are.
    /// </summary>
    public void btn_ok()
    {
        reset_fields();
        homePage.SetActive(true);
        regristerForm.SetActive(false);
    }
   

    /// <summary>
    /// Shows a message like show_error_text but without the yellow color, then hides it after 200
    /// seconds of scaled game time; it runs only when started with StartCoroutine.
    /// </summary>
    public IEnumerator delay(GameObject text,string msg) {
        text.GetComponent<Text>().text = msg;
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        yield return new WaitForSeconds(200);
        text.SetActive(false);
        text.GetComponent<Text>().enabled = false;
    }

}
