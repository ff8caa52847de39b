/*
 * Drives the start screen. It fills a language dropdown from the active rows of dp1_languages in
 * id order. When the choice changes, it stores the chosen language id in PostJSON and PlayerPrefs,
 * relabels the screen, reloads popup messages and swaps the title image. The login and register
 * buttons hide this page, show their form and apply that form's labels through PostJSON.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HomePage : MonoBehaviour 
{
	public GameObject LoginForm;
	public GameObject language;
    public GameObject RegristerForm;
	public GameObject Home_Page;
    public GameObject gameTitleImage;

    //Labels For Multilingual
    [Header("Labels For Multilingual")]
    public GameObject lbl_btn_login;
    public GameObject lbl_btn_reg;
    public Dictionary<int, Dictionary<string, string>> lang_arr;
    public static HomePage thisObject;

    void Awake()
    {
        thisObject = this;
    }

    void Start()
    {
        // Rows are read by index 0 to Count-1, both in the loop below and in lang_onchange.
        lang_arr = SqliteManager.thisObject.getallrows("select iddp1_languages language_id,language_name from dp1_languages where is_active =1 order by iddp1_languages asc");

        // The prompt takes dropdown index 0, so the language names follow from index 1 in row
        // order.
        List<string> list = new List<string> { "Select language" };
        
        for (int i = 0; i < lang_arr.Count; i++)
        {
            list.Add(lang_arr[i]["language_name"]);
        }
        language.GetComponent<Dropdown>().ClearOptions();
        language.GetComponent<Dropdown>().AddOptions(list);
    }
	
	void Update () 
    {
	    
	}

    public void lang_onchange()
    {
        // Index 0 is the "Select language" prompt and falls back to language id "1". Any other
        // index n picks the language id of lang_arr[n - 1].
        if (language.GetComponent<Dropdown>().value == 0)
        {
            PostJSON.thisObject.gbl_lang_id = "1";
        }
        else
        {
            PostJSON.thisObject.gbl_lang_id = lang_arr[language.GetComponent<Dropdown>().value - 1]["language_id"];
        }

        // The id is saved under lang_id and set before the refreshes below; ImageChange, for one,
        // reads gbl_lang_id.
        PlayerPrefs.SetString("lang_id", PostJSON.thisObject.gbl_lang_id);
        PostJSON.thisObject.font = PostJSON.thisObject.get_font();
        HomePageLanguage();
        Newpostjson.thisObject.get_popupmsgs();
        gameTitleImage.GetComponent<ImageAccordingToLanguage>().ImageChange();
    }

    public void HomePage_loginButton()
	{
        Home_Page.SetActive(false);
        LoginForm.SetActive(true);
        // form_name is set before language_display so the call applies the login form's labels;
        // the register button does the same with frm_reg.
        PostJSON.thisObject.form_name = "frm_login";
        PostJSON.thisObject.language_display();
    }

	public void HomePage_regristerButton()
	{
        Home_Page.SetActive(false);
        RegristerForm.SetActive(true);
        PostJSON.thisObject.form_name = "frm_reg";
        PostJSON.thisObject.language_display();
    }

    public void HomePageLanguage()
    {
        PostJSON.thisObject.form_name = "frm_home";
        PostJSON.thisObject.language_display();
    }
}
