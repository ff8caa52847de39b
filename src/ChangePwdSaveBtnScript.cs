/*
 * Handles the change-password panel: checks the three input fields on save and either asks the
 * server to change the password or shows a localized error, and on cancel hides the panel and
 * shows the profile canvas again. Error texts, fonts and placeholder strings all come from the
 * shared PostJSON instance, so that instance must exist before this panel is enabled. Each time
 * the panel is enabled, the page labels and placeholders are re-localized and the message is
 * cleared; each time it is disabled, every field is emptied so it reopens blank.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using UnityEngine.SceneManagement;

public class ChangePwdSaveBtnScript : MonoBehaviour

{
    public InputField currentPwd, newPwd, confirmPwd;
    public Text messageTxt;
    public static ChangePwdSaveBtnScript thisObject;
    public GameObject canvasProfile;
    public GameObject success_popup;

    [Header("Labels For Multilingual")]
    public GameObject lbl_cpwd;
    public GameObject lbl_cntpwd;
    public GameObject lbl_npwd;
    public GameObject lbl_conpwd;
    public GameObject btn_save;
    public GameObject btn_cancel;

    private void Awake()
    {
        thisObject = this;
    }
    void Start()
    {
        clearMessage();
    }
    private void OnEnable()
    {
        changePwdPageLanguage();
        changePlaceholderLanguage();
        clearMessage();

    }
    // Update is called once per frame
    void Update()
    {
    }

    private void OnDisable()
    {
        clearAll();
    }
    /// <summary>
    /// Only the first branch calls the server, and it needs all three fields filled and new equal
    /// to confirm. For example, current empty and new "a" gives msg_curr; current "x", new "a",
    /// confirm empty gives msg_all; current "x", new "a", confirm "b" gives ncp. With all three
    /// fields empty, no earlier branch matches and the final else shows msg_all.
    /// </summary>
    public void OnSaveClick()
    {
        if (currentPwd.text != string.Empty && newPwd.text != string.Empty && confirmPwd.text != string.Empty && newPwd.text == confirmPwd.text)
        {
            PostJSON.thisObject.get_ChangePwdStatus_fromServer();
        }
        else if (currentPwd.text == string.Empty && newPwd.text != string.Empty)
        {
            messageTxt.text = PostJSON.thisObject.popup_msgs["err_msg"]["msg_curr"];
        }
        else if (currentPwd.text == string.Empty && newPwd.text == string.Empty && confirmPwd.text != string.Empty)
        {
            messageTxt.text = PostJSON.thisObject.popup_msgs["err_msg"]["msg_new"];
        }
        else if ((currentPwd.text != string.Empty && (newPwd.text == string.Empty || confirmPwd.text == string.Empty)))
        {
            messageTxt.text = PostJSON.thisObject.popup_msgs["err_msg"]["msg_all"];
        }
        else if (currentPwd.text != string.Empty && newPwd.text != string.Empty && confirmPwd.text != string.Empty && newPwd.text != confirmPwd.text)
        {
            messageTxt.text = PostJSON.thisObject.popup_msgs["err_msg"]["ncp"];
        }
        else
        {
            messageTxt.text = PostJSON.thisObject.popup_msgs["err_msg"]["msg_all"];
        }

        // The font and color are set after every branch, including the server branch, where the
        // message text itself is left unchanged.
        messageTxt.font = PostJSON.thisObject.get_font();


        // Yellow on the login scene and red elsewhere, so the same panel can be used from more
        // than one scene.
        if (SceneManager.GetActiveScene().name == "loginScene")
        {
            messageTxt.color = Color.yellow;
        }
        else
        {
            messageTxt.color = Color.red;
        }

    }


    public void OnCancleClick()
    {

        closPnamelAfterCancle();
    }
    
    public void closePanel()
    {
        // Invoke finds the method by its name as a string, so renaming closPnamelAfterCancle
        // breaks this delayed close without any compile error.
        Invoke("closPnamelAfterCancle", 1);
    }
    public void closPnamelAfterCancle()
    {
        // Resumes the game clock when one exists, so closing the panel does not leave time paused.
        // On the login scene there may be no clock.
        if (Clock_.thisGameObject != null)
        {
            Clock_.thisGameObject.stopTimeFlag = false;
        }
        this.gameObject.SetActive(false);
        canvasProfile.SetActive(true);
    }

    public void clearMessage()
    {
        this.messageTxt.text = string.Empty;
    }

    public void changePwdPageLanguage()
    {
        // The form name is set on the shared PostJSON before language_display is called, so the
        // call runs with this page's form name.
        PostJSON.thisObject.form_name = "frm_changepwd";
        PostJSON.thisObject.language_display();
    }


    public void clearAll()
    {
        currentPwd.text = string.Empty;
        newPwd.text = string.Empty;
        confirmPwd.text = string.Empty;
        messageTxt.text = string.Empty;
    }

    //Change the Page language in Placeholder

    public void changePlaceholderLanguage()
    {
        // All three placeholders show the same enter_pwd text, each in the current language's
        // font.
        currentPwd.placeholder.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        currentPwd.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["pholder_txt"]["enter_pwd"];


        newPwd.placeholder.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        newPwd.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["pholder_txt"]["enter_pwd"];


        confirmPwd.placeholder.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        confirmPwd.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["pholder_txt"]["enter_pwd"];

    }
}
