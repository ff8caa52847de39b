/*
 * Runs the on-screen guide as a step-through dialog. On a fresh game, Start loads localized
 * tutorial messages from SQLite, sizing each array in a counting pass before filling it, then
 * greets the player with yes and no buttons. The mode string tutorial_mode_ and the static index
 * cntr choose which message array next_btn, previous_btn and ok_btn walk through and which buttons
 * Tell_dialouge shows. Leaving button descriptions resets cntr to -1 and switches to crop
 * planning. Tell_dialouge sets stop_access only after a half-second wait, and next_btn and
 * previous_btn need it, so clicks during the wait are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class dialouges : MonoBehaviour
{
    public Text dialouge_Text;

    /// <summary>
    /// This stays true until the first Tell_dialouge gets past its wait. That first message gets
    /// yes and no buttons instead of next, ok and close.
    /// </summary>
    public bool is_first_tym = true;

    public static dialouges thisobject;

    public GameObject yesbtn;
    public GameObject nobtn;
    public GameObject nextbtn;
    public GameObject okbtn;
    public GameObject cls_btn;
    public GameObject prvbtn;
    public string str;

    public GameObject guiderCanvas;
    public GameObject guiderFarmer;

    /// <summary>
    /// These are main screen buttons whose child at index 1 is switched on as the guide's marker.
    /// In button-description mode the index matches btns_des, and ok_btn uses 0, 1 and 9 directly.
    /// </summary>
    public Image[] maninscreenUI_btns;
    public Sprite[] nrmlSprite, hilitSprite;
    public Sprite exitplanbtn_hilit_img, exitplanbtn_nrml_img;
    public string[] btns_des;
    public Image nextseasonbtn;
    public Sprite nextseasonbtn_nrmlImg, nextseasonbtn_hilliImg;
    /// <summary>
    /// Selects the branch taken in next_btn, Tell_dialouge and ok_btn: "buttons_des",
    /// "crop_planing_tutorial", "crop_cultivation_tutorial" or "cropsHarvested". The starting
    /// "nrml" matches none of them.
    /// </summary>
    public string tutorial_mode_ = "nrml";

    /// <summary>
    /// When true, Tell_dialouge stops copying characters, and it clears the flag afterwards.
    /// </summary>
    public bool breakloop;
    /// <summary>
    /// isOutlineEnbl is cleared at crop planning step 2 and set again by ok_btn at that step.
    /// </summary>
    public static bool isGuidEnabled, isOutlineEnbl;

    /// <summary>
    /// These are built-in crop planning messages, replaced in Start when the database has active
    /// "crop_plan" rows for the language. st2 does the same for "crop_culti".
    /// </summary>
    public string[] str1 = { "Now you are in piggery planing mode in this mode you can plan the pigs on specifice plot.",
                            "Above is the piggery planing gameboard where you can see the Income,Consumption,Cost and  Revenue of the pigs and current year and current cycle.",
                            "The Highlited area are the sheds used for growing the pigs click on any shed to visible pigs icons.",    
                            "Below icons are the pigs icons you can click on any pig icon to get map with selected shed."};

    public string[] st2 = {"Now you are in fattening mode where you can see the growing of pigs mean while you can apply good pratices on pigs.",
                             "Above is the fattening game board where you can see the Cash,Income,NetWorth,Cost,Revenue of fattening.",
                             "Top right is the calender of grwoing pigs as per the month as month passes pigs keep growing continously.",
                             "Below are the good pratices icon you can apply good pratices on Pigs by clicking on specific good pratice icon which you want to apply.",
                             "When cycle ends you get the popup message to sale pigs click ok button to sale the pigs in market."};

    /// <summary>
    /// This is the input gate: next_btn and previous_btn run only while it is true and clear it at
    /// once.
    /// </summary>
    public bool stop_access = true;
    public bool market_tut = true;
    public bool nextseason_tut = true;

    /// <summary>
    /// Cleared when button descriptions end, so any later next click in that mode goes straight to
    /// the end branch.
    /// </summary>
    bool btn_descript = true;

    /// <summary>
    /// The first time cultivation messages run out, next_btn calls ok_btn; after that it shows the
    /// season-end wait message.
    /// </summary>
    public bool cultivation_tut = true;
    public GameObject goodPracticeForGuide;

    public bool no_btn_mesg_flag = true ;

    public GameObject textDailogBox;
    /// <summary>
    /// Recorded in Start; size_increase restores these and size_decrease offsets from them, so
    /// repeated calls do not accumulate.
    /// </summary>
    private Vector3 yesBtnInitPos, noBtnInitPos, nextBtnInitPos, prevBtnInitPos, closeBtnInitPos, okBtnInitPos, textInitPos;
    private Vector3 textDailogInitPos; 

    [Header("Language")]
    public Text btn_yes;
    public Text btn_no;
    public Text btn_next;
    public Text btn_prev;
    public Text btn_ok;

    /// <summary>
    /// Index of the current message in the active mode's array. -1 means no message yet, so the
    /// next step lands on 0.
    /// </summary>
    public static int cntr = -1;
    /// <summary>
    /// While true, ok_btn leaves the next season button visible.
    /// </summary>
    public bool isCycleEnds = false;


    void Awake()
    {
        thisobject = this;
    }

    void OnEnable()
    {
        changeTextAndLanguage();
    }

    void Start()
    {
        // Captured before any layout call so size_increase and size_decrease work from the scene's
        // own positions.
        yesBtnInitPos = yesbtn.GetComponent<RectTransform>().localPosition;
        noBtnInitPos = nobtn.GetComponent<RectTransform>().localPosition;
        nextBtnInitPos = nextbtn.GetComponent<RectTransform>().localPosition;
        prevBtnInitPos = prvbtn.GetComponent<RectTransform>().localPosition;
        closeBtnInitPos = cls_btn.GetComponent<RectTransform>().localPosition;
        okBtnInitPos = okbtn.GetComponent<RectTransform>().localPosition;
        textInitPos = dialouge_Text.GetComponent<RectTransform>().localPosition;
        textDailogInitPos = textDailogBox.GetComponent<RectTransform>().localPosition;

        isCycleEnds = false;

        // GetInt returns 0 for a missing key, so a device with no saved "retriveGame" value also
        // gets the tutorial.
        if (PlayerPrefs.GetInt("retriveGame") == 0)
        {
            // Doubling single quotes keeps the language id inside its SQL string literal.
            string langId = (string.Empty + PostJSON.thisObject.gbl_lang_id).Replace("'", "''");

            // The first pass only counts rows per group so each array can be sized; like the fill
            // query, it counts only active rows.
            string query = "SELECT count(*) cnt,group_name from dp1_tutorial_messages where is_active = 1 and iddp1_languages='" + langId + "' group by group_name";

            // Rows are read back by keys 0 to Count-1.
            Dictionary<int, Dictionary<string, string>> vals = SqliteManager.thisObject.getallrows(query);

            if (vals.Count > 0)
            {
                for (int i = 0; i < vals.Count; i++)
                {
                    switch (vals[i]["group_name"])
                    {
                        case "btn_des":
                            // A group with active rows in the table always replaces its fallback
                            // array.
                            btns_des = new string[int.Parse(vals[i]["cnt"])];
                            break;
                        case "crop_plan":
                            str1 = new string[int.Parse(vals[i]["cnt"])];
                            break;
                        case "crop_culti":
                            st2 = new string[int.Parse(vals[i]["cnt"])];
                            break;
                    }
                }
            }

            // Ordering by group keeps each group together, and by id keeps each group's messages
            // in the order they were added.
            query = "SELECT short_name,message,group_name FROM `dp1_tutorial_messages` WHERE is_active = 1 and iddp1_languages='" + langId +"' order by group_name asc, iddp1_tutorial_messages asc";

            Dictionary<int, Dictionary<string, string>> vals2 = SqliteManager.thisObject.getallrows(query);

            if (vals2.Count > 0)
            {
                // j, k and l are separate write positions for the three groups. Both queries
                // filter the same way, so each one ends at its array's length; for example, 4
                // active "crop_plan" rows size str1 to 4 and k runs 0 to 3.
                for (int i = 0, j = 0, k = 0, l = 0; i < vals2.Count; i++)
                {
                    switch (vals2[i]["group_name"])
                    {
                        case "btn_des":
                            btns_des[j] = vals2[i]["message"];
                            j++;
                            break;
                        case "crop_plan":
                            str1[k] = vals2[i]["message"];
                            k++;
                            break;
                        case "crop_culti":
                            st2[l] = vals2[i]["message"];
                            l++;
                            break;
                    }
                }
            }

            // is_first_tym is still true here, so this welcome ends with yes and no buttons.
            StartCoroutine(Tell_dialouge(PostJSON.thisObject.popup_msgs["tut_welcome"]["tut_msg1"], false));
            isGuidEnabled = true;
        }
        else
        {
            // A retrieved game skips the guide: it is hidden, and the once-only tutorial flags
            // here and on other components are cleared.
            isGuidEnabled = false;
            IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(false);
            yesbtn.gameObject.SetActive(false);
            nobtn.gameObject.SetActive(false);
            is_first_tym = false;
            CropPlanning.thisObject.once_strt_plan_tuto = false;
            CropPlanning.thisObject.once_exit_pla_tuto = false;
            IntilizationOfGameObjecttoJson.once_tut_go_for_Market = false;
            IntilizationOfGameObjecttoJson.once_tut_plot = false;
            IntilizationOfGameObjecttoJson.once_tut_crop_btn = false;
            PostJSON.thisObject.once_tuto = false;
        }

        isOutlineEnbl = true;
    }
    /// <summary>
    /// Rewrites isGuidEnabled every frame from this object's own active flag, so while this runs,
    /// values set by the button handlers last only until the next frame.
    /// </summary>
    void Update()
    {
        if (gameObject.activeSelf)
        {
            isGuidEnabled = true;
        }
        else
        {
            isGuidEnabled = false;
        }
    }

  /// <summary>
  /// Full layout for long messages: every element goes back to its recorded position and the dialog
  /// box returns to full scale.
  /// </summary>
  private void size_increase() {
    yesbtn.GetComponent<RectTransform>().localPosition = yesBtnInitPos;
    nobtn.GetComponent<RectTransform>().localPosition = noBtnInitPos;
    nextbtn.GetComponent<RectTransform>().localPosition = nextBtnInitPos;
    prvbtn.GetComponent<RectTransform>().localPosition = prevBtnInitPos;
    cls_btn.GetComponent<RectTransform>().localPosition = closeBtnInitPos;
    okbtn.GetComponent<RectTransform>().localPosition = okBtnInitPos;
    textDailogBox.transform.localScale = new Vector3(1, 1, 1);
    textDailogBox.GetComponent<RectTransform>().localPosition = textDailogInitPos;
    }

    /// <summary>
    /// Compact layout for short messages: every button except close moves up 60 units, and the box
    /// is squashed to 75% height and raised 30 units.
    /// </summary>
    private void size_decrease() {
    yesbtn.GetComponent<RectTransform>().localPosition = yesBtnInitPos + new Vector3(0, 60, 0);
    nobtn.GetComponent<RectTransform>().localPosition = noBtnInitPos + new Vector3(0, 60, 0);
    nextbtn.GetComponent<RectTransform>().localPosition = nextBtnInitPos + new Vector3(0, 60, 0);
    prvbtn.GetComponent<RectTransform>().localPosition = prevBtnInitPos + new Vector3(0, 60, 0);
    cls_btn.GetComponent<RectTransform>().localPosition = closeBtnInitPos;
    okbtn.GetComponent<RectTransform>().localPosition = okBtnInitPos + new Vector3(0, 60, 0);
    textDailogBox.transform.localScale = new Vector3(1f, 0.75f, 1);
    textDailogBox.GetComponent<RectTransform>().localPosition = textDailogInitPos + new Vector3(0, 30, 0);
    }

    public IEnumerator Tell_dialouge(string dialougs, bool flag)
    {
        str = null;
        dialouge_Text.text = string.Empty;

        // Copies the message character by character into str, stopping early where breakloop is
        // found true.
        for (int i = 0; i < dialougs.Length; i++)
        {
            if (breakloop == true)
            {
                break;
            }
            str = str + dialougs[i];
        }

        dialouge_Text.font = PostJSON.thisObject.get_font();
        dialouge_Text.text = string.Empty + str;

            // Messages of up to 130 characters take the compact layout; a 100-character message
            // calls size_decrease and a 200-character one calls size_increase.
            if (str.Length <= 130)
            {
                size_decrease();
            }
            else
            {
                size_increase();
            }

        breakloop = false;
        // Input stays gated for half a second after the text appears, since stop_access is set
        // only after this wait.
        yield return new WaitForSeconds(0.5f);
        stop_access = true;
     
        if (is_first_tym)
        {
            is_first_tym = false;
            yesbtn.SetActive(true);
            nobtn.SetActive(true);
        }
        else
        {
            // flag marks a closing message, which shows ok in place of next.
            nextbtn.SetActive(!flag);
            okbtn.SetActive(flag);
            cls_btn.SetActive(true);
        }
        
        // These step-specific overrides come after the generic buttons. Crop planning step 2
        // removes the plot outlines and, like step 3, waits on ok instead of next; step 4 restores
        // the exit-plan button's normal sprite.
        if(tutorial_mode_ == "crop_planing_tutorial" && cntr==2)
        {
            PlotBlocksHighLit.thisObj.deactivatelineFromAllPlots();
            okbtn.SetActive(true);
            nextbtn.SetActive(false);
        }
        else if (tutorial_mode_ == "crop_planing_tutorial" && cntr == 3)
        {
            nextbtn.SetActive(false);
            okbtn.SetActive(true);
        }
        else if (tutorial_mode_ == "crop_planing_tutorial" && cntr == 4)
        {
            maninscreenUI_btns[0].sprite = exitplanbtn_nrml_img;
        }
        else if (tutorial_mode_ == "crop_cultivation_tutorial" && cntr == 3)
        {
            nextbtn.SetActive(false);
            okbtn.SetActive(true);
        }

        // The clock is held while the first cultivation message is shown.
        if (tutorial_mode_ == "crop_cultivation_tutorial" && cntr == 0)
        {
            Clock_.thisGameObject.stopTimeFlag = true;
        }
    }

    /// <summary>
    /// Starts button descriptions: from its starting -1, cntr moves to 0, so the first description
    /// plays and main screen button 0 gets its marker.
    /// </summary>
    public void yes_btn()
    {
        tutorial_mode_ = "buttons_des";
        dialouge_Text.text = string.Empty;
        yesbtn.SetActive(false);
        nobtn.SetActive(false);
        cntr++;
        dialouge_Text.text = string.Empty;
        maninscreenUI_btns[cntr].transform.GetChild(1).gameObject.SetActive(true);
        StartCoroutine(Tell_dialouge(btns_des[cntr], false));
        cls_btn.SetActive(true);
    }

    /// <summary>
    /// Declining sends a farewell through Tell_dialouge but hides the guide canvas at once, and
    /// cntr is set to 0.
    /// </summary>
    public void no_btn()
    {
        StartCoroutine(Tell_dialouge("Bye better luck..", false));
        guiderCanvas.SetActive(false);

        yesbtn.SetActive(false);
        nobtn.SetActive(false);
        tutorial_mode_ = "buttons_des";
        no_btn_mesg_flag = false;
        cntr = 0;
        nextseasonbtn.gameObject.SetActive(false);
        isGuidEnabled = false;
    }

    public void next_btn()
    {
        if (stop_access)
        {
            stop_access = false;
            breakloop = false;
            str = null;
            dialouge_Text.text = " ";

            switch (tutorial_mode_)
            {
                case "buttons_des":
                    // At cntr -1 no button is marked yet, so only later steps unmark the current
                    // button and offer previous.
                    if (cntr >= 0)
                    {
                        maninscreenUI_btns[cntr].transform.GetChild(1).gameObject.SetActive(false);
                        prvbtn.SetActive(true);
                    }
                    cntr++;

                    // Example with 5 descriptions: moving cntr from 4 to 5 fails the range check,
                    // so the mode switches to crop planning with cntr reset to -1, and the closing
                    // message waits on ok.
                    if (cntr < btns_des.Length && btn_descript)
                    {
                        dialouge_Text.text = string.Empty;
                        maninscreenUI_btns[cntr].transform.GetChild(1).gameObject.SetActive(true);
                        StartCoroutine(Tell_dialouge(btns_des[cntr], false));
                    }
                    else
                    {
                        prvbtn.SetActive(false);
                        btn_descript = false;
                        cntr = -1;
                        tutorial_mode_ = "crop_planing_tutorial";
                        nextbtn.SetActive(false);
                        StartCoroutine(Tell_dialouge(PostJSON.thisObject.popup_msgs["btn_des"]["des_end"], true));
                    }
                    break;
                case "crop_planing_tutorial":
                    cntr++;
                    if (cntr >= 0 && cntr < str1.Length)
                    {
                        dialouge_Text.text = " ";

                        StartCoroutine(Tell_dialouge(str1[cntr], false));
                        // Outlines stay off from step 2 until ok_btn turns them back on at that
                        // step.
                        if (cntr == 2)
                        {
                            isOutlineEnbl = false;
                        }
                    }
                    else
                    {
                        // Past the last planning message, this shows the closing text and marks
                        // main screen button 0.
                        nextbtn.SetActive(false);
                        StartCoroutine(Tell_dialouge(PostJSON.thisObject.popup_msgs["tut_plan"]["plan_end"], true));
                        maninscreenUI_btns[0].transform.GetChild(1).gameObject.SetActive(true);
                        Tutorial_btn.thisObject.once = false;
                    }
                    break;
                case "crop_cultivation_tutorial":
                    cntr++;
                    if (cntr < st2.Length)
                    {
                        dialouge_Text.text = string.Empty;
                        // Time is held while each cultivation message is read, but only if the
                        // clock is showing.
                        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
                        {
                            Clock_.thisGameObject.stopTimeFlag = true;
                        }
                        StartCoroutine(Tell_dialouge(st2[cntr], false));
                        if (cntr == 2)
                        {
                            // Step 2 shows the good practice guide only on a fresh game; every
                            // other step hides it.
                            if (PlayerPrefs.GetInt("retriveGame") == 0)
                            {
                                goodPracticeForGuide.SetActive(true);
                            }
                        }
                        else
                        {
                            goodPracticeForGuide.SetActive(false);
                        }
                    }
                    else if (cultivation_tut)
                    {
                        cultivation_tut = false;
                        nextbtn.SetActive(false);
                        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
                        {
                            Clock_.thisGameObject.stopTimeFlag = false;
                        }
                        ok_btn();

                    }
                    else
                    {
                        StartCoroutine(Tell_dialouge(PostJSON.thisObject.popup_msgs["wait_msg"]["sesn_end"], true));
                    }
                    break;
                // Harvest mode has one step: its closing message and the marker on the next season
                // button.
                case "cropsHarvested":
                    StartCoroutine(Tell_dialouge(PostJSON.thisObject.popup_msgs["tut_harv"]["harv_end"], true));
                    nextseasonbtn.transform.GetChild(1).gameObject.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Steps back in button-description mode only. For example, at cntr 2 it unmarks button 2,
    /// marks button 1 and replays its text; reaching 0 hides previous because nothing comes before
    /// it.
    /// </summary>
    public void previous_btn()
    {
        if (stop_access)
        {
            stop_access = false;
            breakloop = false;
            str = null;
            dialouge_Text.text = " ";

            switch (tutorial_mode_)
            {
                case "buttons_des":
                    maninscreenUI_btns[cntr].transform.GetChild(1).gameObject.SetActive(false);
                    cntr--;
                    dialouge_Text.text = string.Empty;
                    maninscreenUI_btns[cntr].transform.GetChild(1).gameObject.SetActive(true);
                    StartCoroutine(Tell_dialouge(btns_des[cntr], false));

                    if (cntr == 0)
                    {
                        prvbtn.SetActive(false);
                    }
                    break;


            }
        }
    }

    /// <summary>
    /// Closes the guide, then uses the mode and cntr to pick the next part. Planning at -1 marks
    /// button 0, cultivation at -1 marks button 1, and harvest reveals button 9. The planning and
    /// cultivation steps that waited on ok restore outlines or restart the clock.
    /// </summary>
    public void ok_btn()
    {
        guiderCanvas.SetActive(false);
        close_dialouges.thisObj.handDisabler();
        okbtn.SetActive(false);
        dialouge_Text.text = string.Empty;

        if (!isCycleEnds)
        {
            nextseasonbtn.gameObject.SetActive(false);
        }
        isGuidEnabled = false;
        
        if (tutorial_mode_ == "crop_planing_tutorial" && cntr == -1)
        {
            maninscreenUI_btns[0].transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (tutorial_mode_ == "crop_cultivation_tutorial" && cntr == -1)
        {
            maninscreenUI_btns[1].transform.GetChild(1).gameObject.SetActive(true);

        }
        else if (tutorial_mode_ == "cropsHarvested")
        {
            nextseasonbtn.transform.GetChild(1).gameObject.SetActive(false);
            maninscreenUI_btns[9].gameObject.SetActive(true);
        }
        else if (tutorial_mode_ == "crop_planing_tutorial" && cntr == 2)
        {
            isOutlineEnbl = true;
        }
        else if (tutorial_mode_ == "crop_cultivation_tutorial" && cntr == 3)
        {
            if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
            {
                Clock_.thisGameObject.stopTimeFlag = false;
            }
        }
    }

    /// <summary>
    /// Button captions come from form "frm_guide", group "buttons", each with the current font;
    /// OnEnable reruns this so a language change shows on the next enable.
    /// </summary>
    public void changeTextAndLanguage()
    {
        btn_yes.font = PostJSON.thisObject.get_font();
        btn_yes.text = PostJSON.thisObject.getText("frm_guide", "buttons", "btn_yes");

        btn_no.font = PostJSON.thisObject.get_font();
        btn_no.text = PostJSON.thisObject.getText("frm_guide", "buttons", "btn_no");

        btn_next.font = PostJSON.thisObject.get_font();
        btn_next.text = PostJSON.thisObject.getText("frm_guide", "buttons", "btn_next");

        btn_prev.font = PostJSON.thisObject.get_font();
        btn_prev.text = PostJSON.thisObject.getText("frm_guide", "buttons", "btn_prev");

        btn_ok.font = PostJSON.thisObject.get_font();
        btn_ok.text = PostJSON.thisObject.getText("frm_guide", "buttons", "btn_ok");
    }

}
