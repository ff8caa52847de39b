/*
 * Runs the saved-games screen: each time it is enabled it sets PostJSON's form_name to
 * frm_savedgame and asks PostJSON to show the labels in the current language. Playing takes the
 * game id from the clicked Text, shows the loading image and asks PostJSON to fetch that game;
 * going back clears the id, swaps to the main menu canvas and forces portrait orientation.
 */
using UnityEngine;
using UnityEngine.UI;



public class Savedgames : MonoBehaviour
{
    public GameObject savedGameCanvas;
    public GameObject maninMenuCanvas;
    public static Savedgames thisObject;
    public GameObject Button_Template;
    public GameObject savedgame_row, savedgame_parent,heading_row;

    [Header("Labels For Multilingual")]
    public GameObject lbl_savegame;
    public GameObject lbl_strtyear, lbl_crtyear, lbl_crtseason, lbl_cashinhand,lbl_season, lbl_gamenamedes;
    public GameObject btn_play, btn_back;

    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnEnable()
    {
        newFamilyInfoLanguage();
    }
    public void newFamilyInfoLanguage()
    {
        PostJSON.thisObject.form_name = "frm_savedgame";
        PostJSON.thisObject.language_display();
    }

    private void Awake()
    {
        thisObject = this;
    }
    public void play_game(GameObject go) {
        PostJSON.thisObject.GAME_ID = go.GetComponent<Text>().text;
        Newpostjson.thisObject.loadingImage.SetActive(true);
        PostJSON.thisObject.RetriveExixtingGames_From_server();
        
    }
    public void bck_btn() {
        PostJSON.thisObject.GAME_ID = string.Empty;
        savedGameCanvas.SetActive(false);
        maninMenuCanvas.SetActive(true);
        Screen.orientation = ScreenOrientation.Portrait;
    }
}
