/*
 * Runs the main menu. On each activation it applies the "frm_mainmenu" strings and the disclaimer.
 * Its buttons hide the menu canvas and open the new-game, personal info or settings screens, or
 * start a server save or sync. Sync and sync-with-delete share one reachability check and differ
 * only in the sync_flag they set on PostJSON.thisObject (1 or 2). That flag later decides whether
 * the shared popup's OK button also quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{

    public GameObject selectYearAnsSeason_canvas;
    public GameObject MainMenu_Canvas;
    public GameObject persnal_info_canvas;
    public GameObject savedgames_canvas;
    public static MainMenu thisObject;
    public GameObject settingCanvas;
    public GameObject sync_popup;
    public Text display_player_id_text;
    public Text lbl_disclaimer;
    public bool internet_is_Available;
    [Header("Labels For Multilingual")]
    public GameObject lbl_playerid;                     
    public GameObject btn_newgame;                      
    public GameObject btn_savedgame;                   
    public GameObject btn_personalinfo;               
    public GameObject btn_setting;
    public GameObject btn_cpwd;
    public GameObject btn_back;
    public GameObject btn_sync;
    public GameObject btn_sync_delete;

    void Start()
    {

    }

    void Update()
    {

    }

    void Awake()
    {
        thisObject = this;
    }

    void OnEnable()
    {
        LanguageCall();

    }


    /// <summary>
    /// form_name must be set before language_display runs; the disclaimer text comes from the
    /// popup_msgs table, not from the form's labels.
    /// </summary>
    public void LanguageCall()
    {
        PostJSON.thisObject.form_name = "frm_mainmenu";
        PostJSON.thisObject.language_display();
        lbl_disclaimer.font = PostJSON.thisObject.get_font();
        lbl_disclaimer.text = PostJSON.thisObject.popup_msgs["disclaimer"]["disclaimer"];

    }


    /// <summary>
    /// Resets the retriveGame and nextseason_btn prefs to 0 before the year-and-season screen is
    /// used.
    /// </summary>
    public void NewgameButton()
    {
        MainMenu_Canvas.SetActive(false);
        selectYearAnsSeason_canvas.SetActive(true);
        PlayerPrefs.SetInt("retriveGame", 0);                                     
        PlayerPrefs.SetInt("nextseason_btn", 0);
    }
    /// <summary>
    /// The loading image is shown before the server save starts; this method never hides it.
    /// </summary>
    public void saveGameButton()
    {
        Newpostjson.thisObject.loadingImage.SetActive(true);
        MainMenu_Canvas.SetActive(false);
        PostJSON.thisObject.SaveGame_OnServer();
    }
    public void persnal_info()
    {
        MainMenu_Canvas.SetActive(false);
        persnal_info_canvas.SetActive(true);
    }

    /// <summary>
    /// Settings opens at once while the time details are requested from the server behind the
    /// loading image.
    /// </summary>
    public void settings()
    {
        Newpostjson.thisObject.loadingImage.SetActive(true);
        settingCanvas.SetActive(true);
        MainMenu_Canvas.SetActive(false);
        PostJSON.thisObject.Get_time_details_From_server();
    }

    public void exitButton()
    {
        Application.Quit();
    }

    /// <summary>
    /// LAN and carrier reachability count as online; when offline, the popup's third child shows
    /// the no-internet message instead.
    /// </summary>
    public void sync()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                internet_is_Available = true;
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                internet_is_Available = true;
                break;
            default:
                internet_is_Available = false;
                break;
        }

        if (internet_is_Available)
        {
            PostJSON.thisObject.sync_flag = 1;
            PostJSON.thisObject.onlinesync();
        }
        else
        {
            thisObject.sync_popup.SetActive(true);
            thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["no_internet"]["no_internet"];
            thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        }
    }

    /// <summary>
    /// sync_flag 1 only closes the popup, 2 closes it and quits, and any other value leaves the
    /// popup open.
    /// </summary>
    public void sync_popup_ok()
    {
        if (PostJSON.thisObject.sync_flag == 1)
        {
            sync_popup.SetActive(false);
        }
        else if (PostJSON.thisObject.sync_flag == 2)
        {
            sync_popup.SetActive(false);
            Application.Quit();
        }
    }

    /// <summary>
    /// Same as sync but sets sync_flag to 2. The offline branch leaves sync_flag unchanged, so what
    /// OK does then depends on an earlier sync.
    /// </summary>
    public void sync_delete()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                internet_is_Available = true;
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                internet_is_Available = true;
                break;
            default:
                internet_is_Available = false;
                break;
        }

        if (internet_is_Available)
        {
            PostJSON.thisObject.sync_flag = 2;
            PostJSON.thisObject.onlinesync();
        }
        else
        {
            thisObject.sync_popup.SetActive(true);
            thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["no_internet"]["no_internet"];
            thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        }
    }



}
