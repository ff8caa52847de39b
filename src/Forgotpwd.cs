/*
 * Runs the forgot-password screen. On each enable it hides old error labels and applies the
 * current language to this form. Submit checks that both fields are filled before handing off to
 * Newpostjson.forgotpwd. The entered values stay in username_str and email_str on the thisObject
 * instance, where other scripts can read them. Back and the success popup's OK both swap this
 * canvas for the login canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class Forgotpwd : MonoBehaviour
{
    public static Forgotpwd thisObject;

    public GameObject canvas_login, canvas_forgotpwd, username, email, username_err_txt, email_err_txt, global_err_txt, succ_popup, popup_txt;

    [HideInInspector]
    public string username_str, email_str;

    //Labels For Multilingual
    [Header("Labels For Multilingual")]
    public GameObject lbl_fpwd;
    public GameObject lbl_username;
    public GameObject lbl_emailid;
    public GameObject lbl_note;
    public GameObject btn_submit;
    public GameObject btn_back;
    public GameObject lbl_errenterusername;
    public GameObject lbl_errenteremail;
    public GameObject lbl_errorinvaliduserpwd;

    void Awake()
    {
        // Awake publishes the instance in thisObject so other scripts can reach this screen.
        thisObject = this;
    }

    void OnEnable()
    {
        remove_errors();
        fprgotPwdPageLanguage();
    }

    public void fprgotPwdPageLanguage()
    {
        // PostJSON's form_name is shared by every screen, so it is set to frm_fpwd right before
        // each language_display call.
        PostJSON.thisObject.form_name = "frm_fpwd";
        PostJSON.thisObject.language_display();
    }

    void Start()
    {
        // Start runs once, so the fields are emptied only on the first show. Later enables keep
        // the typed text and clear only the errors.
        clear_fields();
    }

    public void back_click()
    {
        canvas_forgotpwd.SetActive(false);
        canvas_login.SetActive(true);
    }

    public void clear_fields()
    {
        global_err_txt.SetActive(false);
        username.GetComponent<InputField>().text = string.Empty;
        email.GetComponent<InputField>().text = string.Empty;
    }

    public void save()
    {
        remove_errors();
        // Counts failed checks; the request goes out only when both fields are non-empty.
        int formValid = 0;
        username_str = username.GetComponent<InputField>().text;
        email_str = email.GetComponent<InputField>().text;

        if (username_str == string.Empty)
        {
            formValid++;
            show_error_text(username_err_txt, "Maximum plots entered.");
        }

        if (email_str == string.Empty)
        {
            formValid++;
            show_error_text(email_err_txt, "Maximum plots entered.");
        }

        if (formValid == 0)
        {
            Newpostjson.thisObject.forgotpwd();
        }
    }

    public void show_error_text(GameObject text, string msg)
    {
        // Turns on both the Text component and its object, since remove_errors switches both off,
        // and tints the label yellow.
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        text.GetComponent<Text>().color = Color.yellow;
    }

    public void remove_errors()
    {
        username_err_txt.GetComponent<Text>().enabled = false;
        username_err_txt.SetActive(false);
        email_err_txt.GetComponent<Text>().enabled = false;
        email_err_txt.SetActive(false);
        global_err_txt.SetActive(false);
    }

    public void popup_ok() 
    {
        succ_popup.SetActive(false);
        canvas_forgotpwd.SetActive(false);
        canvas_login.SetActive(true);
    }
}
