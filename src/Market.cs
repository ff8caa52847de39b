/*
 * Runs the pig market screen. A left click on a scene object tagged "market" asks PostJSON for the
 * sale list. market_button starts the market video and sets up the select-all toggle. The form's
 * OK button packs the checked rows into parallel arrays and asks PostJSON to save them. Cancel and
 * the save-success OK both delete the generated rows, restore the reference row and hide the form.
 * Other methods hide sold pigs in sheds "Shed 1" to "Shed 8", refresh the per-shed counts and
 * close the season, all through shared static singletons such as this class's thisObject, PostJSON
 * and IntilizationOfGameObjecttoJson.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using System;
using UnityEngine.EventSystems;

public class Market : MonoBehaviour
{
    public string harvest_id;
    /// <summary>
    /// pig_type_id, marketprice, quantity and fattening_id are parallel arrays rebuilt by
    /// marketForm_okButton. Each is sized to the whole market list, with the checked rows packed at
    /// the front and any trailing slots left null.
    /// </summary>
    public string[] pig_type_id;
    public string[] marketprice;
    public string[] quantity;
    public string[] fattening_id;
    /// <summary>
    /// Error label of the form; it is cleared and hidden at the start of every OK press and by
    /// market_form_Amount_calculation.
    /// </summary>
    public GameObject erroTxt;
    /// <summary>
    /// Set in Awake to the instance that last woke; NextSeason reaches the market through it.
    /// </summary>
    public static Market thisObject;
    /// <summary>
    /// Gates the click test in Update together with stopRayCast_in_market; both must be true for a
    /// market click to register.
    /// </summary>
    public bool marketflag;
    public SmoothFollow camr;
    public GameObject rows_parent;
    /// <summary>
    /// Copied back into IntilizationOfGameObjecttoJson.market_refernce_row whenever the form closes
    /// by cancel or after a successful save.
    /// </summary>
    public Transform market_reference_row_;

    /// <summary>
    /// Set back to true when the form closes and by NextSeason; while it is false, Update ignores
    /// market clicks.
    /// </summary>
    public bool stopRayCast_in_market = true;
    public  ScrollRect marketform_scroll;
    public GameObject checkBoxGlobal;

    public GameObject cancel_btn;

    /// <summary>
    /// When false, unchecked rows are not counted, so the empty-selection error can appear only
    /// when the list itself is empty.
    /// </summary>
    public bool save_details=true;

    void Awake()
    {       
        // Assigned in Awake, which Unity runs before any Start on scene objects, so thisObject is
        // set before other scripts' Start methods.
        thisObject = this;      
    }
    // Start is called before the first frame update
    void Start()
    {
        reset_scroll();
    }

    public void reset_scroll() {
        // A value of 1 is the top of the scroll range, so the list opens at its first row.
        marketform_scroll.verticalNormalizedPosition = 1f;
    }
    public void market_button()
    {
        // The whole button is ignored while the guide is running.
        if(!dialouges.isGuidEnabled)
 {
        reset_scroll();
        // Integer Random.Range excludes its upper bound, so the index is 0, 1 or 2 and mv_market
        // needs at least three entries.
        int rand_value = UnityEngine.Random.Range(0, 3);
        string vedioFilename = IntilizationOfGameObjecttoJson.thiobject.mv_market[rand_value];
        // During the season the select-all toggle starts off, is editable and cancel is shown.
        // After the cycle ends the toggle is forced on and locked, and cancel is hidden.
        if (!dialouges.thisobject.isCycleEnds)
        {            
            checkBoxGlobal.GetComponent<Toggle>().isOn = false;
            checkBoxGlobal.GetComponent<Toggle>().interactable = true;
            cancel_btn.SetActive(true);
        }
        else {
            checkBoxGlobal.GetComponent<Toggle>().isOn = true;
            checkBoxGlobal.GetComponent<Toggle>().interactable = false;
            cancel_btn.SetActive(false);
            
        }

        // Pref value 1 plays the video through MovieTexturePlayer and pauses the clock only if it
        // is showing. Any other value goes through video_mobile and pauses the clock
        // unconditionally.
        if (PlayerPrefs.GetInt("vedio_on_off") == 1)
        {

            IntilizationOfGameObjecttoJson.thiobject.movieplayerObj_for_event_pest_attack.SetActive(true);
            MovieTexturePlayer.thisObject.Play_vedio_inMobile(vedioFilename, "market");
            if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
            {
                Clock_.thisGameObject.stopTimeFlag = true;
            }
        }
        else
        {

            IntilizationOfGameObjecttoJson.thiobject.video_mobile("market");
            Clock_.thisGameObject.stopTimeFlag = true;
        }
               
    }
    }

    /// <summary>
    /// Copies the state of the given toggle to the Toggle on child 0 of every market row, skipping
    /// null rows. Rows_of_MarketForm must be at least as long as marketList_pig_no.
    /// </summary>
    public void chk_all(GameObject obj) {
        bool check_all_flag = obj.GetComponent<Toggle>().isOn;
        for (int j = 0; j < PostJSON.thisObject.marketList_pig_no.Length; j++)
        {
            if(IntilizationOfGameObjecttoJson.thiobject.Rows_of_MarketForm[j] != null){
            Toggle tglElement = IntilizationOfGameObjecttoJson.thiobject.Rows_of_MarketForm[j].transform.GetChild(0).GetComponent<Toggle>();
            tglElement.isOn=check_all_flag;                
        }
     
    }
   
  }
    /// <summary>
    /// Checks that at least one row is selected, then packs the selected rows into the four arrays
    /// and hands off to PostJSON.saveMarketDetail_On_server.
    /// </summary>
    public void marketForm_okButton()
    {

        // checkbx_countr counts unchecked rows. zero_quantity becomes 1 when nothing is selected,
        // and that blocks the save below.
        int checkbx_countr = 0;
        int zero_quantity = 0;
        erroTxt.GetComponent<Text>().text = string.Empty;
        erroTxt.GetComponent<Text>().enabled = false;
        erroTxt.SetActive(false);
        for (int i = 0; i < PostJSON.thisObject.marketList_pig_no.Length; i++)
        {
            // Child 0 of each row holds its selection Toggle.
            if (!IntilizationOfGameObjecttoJson.thiobject.Rows_of_MarketForm[i].transform.GetChild(0).GetComponent<Toggle>().isOn && save_details)
            {
                checkbx_countr++;
            }           
                            
            
        }
        // The error is shown when every row is unchecked. With an empty list both sides are 0, so
        // the error also shows then.
        if (checkbx_countr == PostJSON.thisObject.marketList_pig_no.Length)
        {
            zero_quantity++;
            erroTxt.SetActive(true);
            erroTxt.GetComponent<Text>().enabled = true;
            erroTxt.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["ins_panel"]["err_msg"];
            erroTxt.GetComponent<Text>().font = PostJSON.thisObject.get_font();

        }
        // This step runs whether or not the check failed, so at cycle end the next-season button
        // and its pref are set even on an empty selection.
        if (dialouges.thisobject.isCycleEnds) {
            IntilizationOfGameObjecttoJson.thiobject.next_season_btn.SetActive(true);
            PlayerPrefs.SetInt("nextseason_btn", 1);
        }
        if (zero_quantity == 0)
        {
            // The arrays are sized to the full list, not to the number of checked rows, so each
            // unchecked row leaves a null slot at the end.
            pig_type_id = new string[PostJSON.thisObject.marketList_pig_no.Length ];
            quantity = new string[PostJSON.thisObject.marketList_pig_no.Length ];
            marketprice = new string[PostJSON.thisObject.marketList_pig_no.Length];
            fattening_id = new string[PostJSON.thisObject.marketList_pig_no.Length];
            // index always equals i in this loop, and count is the next free slot. Example: with
            // three rows where rows 0 and 2 are checked, pig_type_id becomes
            // [marketList_pig_no[0], marketList_pig_no[2], null].
            int index = 0;
            int count = 0;
            for (int i = 0; i < PostJSON.thisObject.marketList_pig_no.Length; i++)
            {
                if ( IntilizationOfGameObjecttoJson.thiobject.Rows_of_MarketForm[i].transform.GetChild(0).GetComponent<Toggle>().isOn)
                {
                  
                        pig_type_id[count] = PostJSON.thisObject.marketList_pig_no[index];
                        // Quantity and price are read as displayed text from the first child of
                        // row children 3 and 4. Because they are text, they are passed on
                        // unparsed.
                        quantity[count] = IntilizationOfGameObjecttoJson.thiobject.Rows_of_MarketForm[i].transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text;
                        marketprice[count] = IntilizationOfGameObjecttoJson.thiobject.Rows_of_MarketForm[i].transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text;
                        fattening_id[count] = PostJSON.thisObject.fattening_id[index];
                    
                    count++;
                   
                }
                index++;
            }

            
           
            // Reached only after all four arrays have been rebuilt for this press.
            PostJSON.thisObject.saveMarketDetail_On_server();

        }
            
    }


    /// <summary>
    /// Closes the form without saving. It reopens the market click gate, hides the form and its
    /// error, deletes the generated rows and resumes the clock only if it is showing.
    /// </summary>
    public void marketForm_CancelButton()
    {           
        stopRayCast_in_market = true;
        IntilizationOfGameObjecttoJson.thiobject.MarketForm.SetActive(false);
        erroTxt.GetComponent<Text>().enabled = false;
        
            // Only the table's own rows; both template rows are kept with their cells because the
            // next fill copies from them.
                foreach (Transform row in rows_parent.transform)
                {
                    if (row.gameObject.name != "Row_cloums_name" && row.gameObject.name != "Row1")
                    {
                        
                    // Destroy happens at the end of the frame and takes the row's cells with it.
                    Destroy(row.gameObject);
                    
                }
            }
        
        // Puts IntilizationOfGameObjecttoJson's reference row back to this script's own row.
        IntilizationOfGameObjecttoJson.thiobject.market_refernce_row = market_reference_row_;
        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
        {
            Clock_.thisGameObject.stopTimeFlag = false;
        }
        
    }

    /// <summary>
    /// Closes everything after a successful save. Unlike cancel, it resumes the clock even when the
    /// clock is hidden, and at cycle end it asks the server for the demand notice.
    /// </summary>
    public void marketForm_savesuccessfully_pop_OK_btn()
    {
            Clock_.thisGameObject.stopTimeFlag = false;
               
                // This is the same cleanup as marketForm_CancelButton, keeping the two template
                // rows.
                foreach (Transform row in rows_parent.transform)
                {
                    if (row.gameObject.name != "Row_cloums_name" && row.gameObject.name != "Row1")
                    {
                      
                    Destroy(row.gameObject);

                 }
            }
        
        IntilizationOfGameObjecttoJson.thiobject.market_refernce_row = market_reference_row_;
        stopRayCast_in_market = true;
        IntilizationOfGameObjecttoJson.thiobject.MarketForm.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.marekt_succesfully_popUP.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.pigs_sold_popUP.SetActive(false);
        erroTxt.GetComponent<Text>().enabled = false;
        if (dialouges.thisobject.isCycleEnds)
        {
            PostJSON.thisObject.Get_Demandnotice_From_server();
        }

    }

    /// <summary>
    /// Coroutine that waits one second of scaled game time, then hides msg_to_user.
    /// </summary>
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1f);       
        IntilizationOfGameObjecttoJson.thiobject.msg_to_user.enabled = false;
    }
    /// <summary>
    /// Only clears and hides the error label; rownumb is not read and no amount is computed here.
    /// </summary>
    public void market_form_Amount_calculation(int rownumb)
    {       

        erroTxt.GetComponent<Text>().text = string.Empty;
        erroTxt.GetComponent<Text>().enabled = false;
  
    }

    
    /// <summary>
    /// Each frame, while both gates are open, it polls for a left click on a 3D object tagged
    /// "market" and then requests the sale list.
    /// </summary>
    void Update()
    {
        RaycastHit hit;
        if (marketflag == true && stopRayCast_in_market)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The ray reaches up to 1000 units from the main camera. Clicks over UI elements are
            // rejected, so buttons on top of the scene do not trigger the market. The UI check is
            // evaluated last, after the raycast.
            if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 1000) && !EventSystem.current.IsPointerOverGameObject())
            {
                if (hit.transform.gameObject.tag == "market")
                {
                    PostJSON.thisObject.market_type = "market";
                    PostJSON.thisObject.Market_saleList_getFrom_server();
                }
            }
        }
        
    }

    public void nomarket_ok() {
        IntilizationOfGameObjecttoJson.thiobject.nomarket_popup.SetActive(false);
    }

  
    /// <summary>
    /// For each shed named in sale_pig_shed_no, it hides every pig under the matching
    /// plots_crops_parents entry whose tag number equals any sold number. It also disables that
    /// pig's pig_walking script.
    /// </summary>
    public void hide_solde_pigs()
    {
        for (int i = 0; i < PostJSON.thisObject.sale_pig_shed_no.Length; i++)
        {
            // Names "Shed 1" to "Shed 8" map to indexes 0 to 7, and any other name is skipped.
            // Example: shed list ["Shed 2"] with sale_pig_no ["14"] hides the pig tagged 14 under
            // plots_crops_parents[1].
            switch (PostJSON.thisObject.sale_pig_shed_no[i]) {
                case "Shed 1":
                    for (int j = 0; j < Cultivation.thisObject.plots_crops_parents[0].GetComponent<Cropharvesting>().crops.Length; j++)
                    {
                        for (int k = 0; k < PostJSON.thisObject.sale_pig_no.Length; k++)
                        {
                            // sale_pig_no is one list for all sheds, so each shed's pigs are
                            // matched against every sold number. int.Parse throws FormatException
                            // on a non-numeric entry.
                            if (Cultivation.thisObject.plots_crops_parents[0].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.sale_pig_no[k]))
                            {
                                Cultivation.thisObject.plots_crops_parents[0].GetComponent<Cropharvesting>().crops[j].gameObject.SetActive(false);
                                Cultivation.thisObject.plots_crops_parents[0].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_walking>().enabled = false;
                            }

                        }
                    }
                break;
                case "Shed 2":
                    for (int j = 0; j < Cultivation.thisObject.plots_crops_parents[1].GetComponent<Cropharvesting>().crops.Length; j++)
                    {
                        for (int k = 0; k < PostJSON.thisObject.sale_pig_no.Length; k++)
                        {
                            if (Cultivation.thisObject.plots_crops_parents[1].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.sale_pig_no[k]))
                            {
                                Cultivation.thisObject.plots_crops_parents[1].GetComponent<Cropharvesting>().crops[j].gameObject.SetActive(false);
                                Cultivation.thisObject.plots_crops_parents[1].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_walking>().enabled = false;
                            }

                        }
                    }
                break;
                case "Shed 3":
                    for (int j = 0; j < Cultivation.thisObject.plots_crops_parents[2].GetComponent<Cropharvesting>().crops.Length; j++)
                    {
                        for (int k = 0; k < PostJSON.thisObject.sale_pig_no.Length; k++)
                        {
                            if (Cultivation.thisObject.plots_crops_parents[2].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.sale_pig_no[k]))
                            {
                                Cultivation.thisObject.plots_crops_parents[2].GetComponent<Cropharvesting>().crops[j].gameObject.SetActive(false);
                                Cultivation.thisObject.plots_crops_parents[2].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_walking>().enabled = false;
                            }
                            
                        }
                    }
                break;
                case "Shed 4":
                    for (int j = 0; j < Cultivation.thisObject.plots_crops_parents[3].GetComponent<Cropharvesting>().crops.Length; j++)
                    {
                        for (int k = 0; k < PostJSON.thisObject.sale_pig_no.Length; k++)
                        {
                            if (Cultivation.thisObject.plots_crops_parents[3].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.sale_pig_no[k]))
                            {
                                Cultivation.thisObject.plots_crops_parents[3].GetComponent<Cropharvesting>().crops[j].gameObject.SetActive(false);
                                Cultivation.thisObject.plots_crops_parents[3].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_walking>().enabled = false;
                            }

                        }
                    }
                break;
                case "Shed 5":
                    for (int j = 0; j < Cultivation.thisObject.plots_crops_parents[4].GetComponent<Cropharvesting>().crops.Length; j++)
                    {
                        for (int k = 0; k < PostJSON.thisObject.sale_pig_no.Length; k++)
                        {
                            if (Cultivation.thisObject.plots_crops_parents[4].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.sale_pig_no[k]))
                            {
                                Cultivation.thisObject.plots_crops_parents[4].GetComponent<Cropharvesting>().crops[j].gameObject.SetActive(false);
                                Cultivation.thisObject.plots_crops_parents[4].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_walking>().enabled = false;
                            }

                        }
                    }
                break;
                case "Shed 6":
                    for (int j = 0; j < Cultivation.thisObject.plots_crops_parents[5].GetComponent<Cropharvesting>().crops.Length; j++)
                    {
                        for (int k = 0; k < PostJSON.thisObject.sale_pig_no.Length; k++)
                        {
                            if (Cultivation.thisObject.plots_crops_parents[5].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.sale_pig_no[k]))
                            {
                                Cultivation.thisObject.plots_crops_parents[5].GetComponent<Cropharvesting>().crops[j].gameObject.SetActive(false);
                                Cultivation.thisObject.plots_crops_parents[5].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_walking>().enabled = false;
                            }

                        }
                    }
                break;
                case "Shed 7":
                    for (int j = 0; j < Cultivation.thisObject.plots_crops_parents[6].GetComponent<Cropharvesting>().crops.Length; j++)
                    {
                        for (int k = 0; k < PostJSON.thisObject.sale_pig_no.Length; k++)
                        {
                            if (Cultivation.thisObject.plots_crops_parents[6].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.sale_pig_no[k]))
                            {
                                Cultivation.thisObject.plots_crops_parents[6].GetComponent<Cropharvesting>().crops[j].gameObject.SetActive(false);
                                Cultivation.thisObject.plots_crops_parents[6].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_walking>().enabled = false;
                            }

                        }
                    }
                break;
                case "Shed 8":
                    for (int j = 0; j < Cultivation.thisObject.plots_crops_parents[7].GetComponent<Cropharvesting>().crops.Length; j++)
                    {
                        for (int k = 0; k < PostJSON.thisObject.sale_pig_no.Length; k++)
                        {
                            if (Cultivation.thisObject.plots_crops_parents[7].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.sale_pig_no[k]))
                            {
                                Cultivation.thisObject.plots_crops_parents[7].GetComponent<Cropharvesting>().crops[j].gameObject.SetActive(false);
                                Cultivation.thisObject.plots_crops_parents[7].GetComponent<Cropharvesting>().crops[j].gameObject.GetComponent<pig_walking>().enabled = false;
                            }

                        }
                    }
                break;
        }
        }
    }


   

  

    /// <summary>
    /// Ends a season. It pauses the clock, shows the harvesting and cycle-completed popups with
    /// text from popup_msgs, and resets GudPratice flag_1 to flag_5 and procrument_applied. It also
    /// hides the clock and all eight monthly good-practice panels.
    /// </summary>
    public void season_clse() {

        Clock_.thisGameObject.stopTimeFlag = true;
        Cultivation.thisObject.harvesting_crps_popUP.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.cycle_completed_popUp.SetActive(true);
        // The font is set from PostJSON.get_font before the message text is written.
        IntilizationOfGameObjecttoJson.thiobject.cycle_completed_popUp.GetComponent<Text>().font = PostJSON.thisObject.get_font();

        IntilizationOfGameObjecttoJson.thiobject.cycle_completed_popUp.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["completed"]["cycle_ends"];

                // Only flags 1 to 5 are reset here; NextSeason.nextSeason_btn resets flags 1 to 8.
                GudPratice.thisObject.flag_1 = true;
                GudPratice.thisObject.flag_2 = true;
                GudPratice.thisObject.flag_3 = true;
                GudPratice.thisObject.flag_4 = true;
                GudPratice.thisObject.flag_5 = true;
                GudPratice.thisObject.procrument_applied = false;
                IntilizationOfGameObjecttoJson.thiobject.clock.SetActive(false);
                    IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(false);
                    IntilizationOfGameObjecttoJson.thiobject.month_2_gud_pratices.SetActive(false);
                    IntilizationOfGameObjecttoJson.thiobject.month_3_gud_pratices.SetActive(false);
                    IntilizationOfGameObjecttoJson.thiobject.month_4_gud_pratices.SetActive(false);
                    IntilizationOfGameObjecttoJson.thiobject.month_5_gud_pratices.SetActive(false);
                    IntilizationOfGameObjecttoJson.thiobject.month_6_gud_pratices.SetActive(false);
                    IntilizationOfGameObjecttoJson.thiobject.month_7_gud_pratices.SetActive(false);
                    IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(false);

    }

    /// <summary>
    /// Writes leftover pig counts into the per-shed count labels for each shed named in
    /// market_shedname_left_over_pigs.
    /// </summary>
    public void pig_text_count_update() {
        for (int i = 0; i < PostJSON.thisObject.market_shedname_left_over_pigs.Length; i++)
        {

            // The count is taken by shed number, not by i. For example, "Shed 3" at any position
            // writes market_left_over_pig_cnt[2] into label 2, so the count array must be indexed
            // by shed and hold eight entries to serve "Shed 8". Unknown names are skipped.
            switch (PostJSON.thisObject.market_shedname_left_over_pigs[i])
            {
                case "Shed 1":
                    // Concatenating with string.Empty turns the count into label text.
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[0].text = string.Empty + PostJSON.thisObject.market_left_over_pig_cnt[0];
                    break;
                case "Shed 2":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[1].text = string.Empty + PostJSON.thisObject.market_left_over_pig_cnt[1];
                    break;
                case "Shed 3":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[2].text = string.Empty + PostJSON.thisObject.market_left_over_pig_cnt[2];
                    break;
                case "Shed 4":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[3].text = string.Empty + PostJSON.thisObject.market_left_over_pig_cnt[3];
                    break;
                case "Shed 5":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[4].text = string.Empty + PostJSON.thisObject.market_left_over_pig_cnt[4];
                    break;
                case "Shed 6":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[5].text = string.Empty + PostJSON.thisObject.market_left_over_pig_cnt[5];
                    break;
                case "Shed 7":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[6].text = string.Empty + PostJSON.thisObject.market_left_over_pig_cnt[6];
                    break;
                case "Shed 8":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[7].text = string.Empty + PostJSON.thisObject.market_left_over_pig_cnt[7];
                    break;





            }


        }

    }







}
