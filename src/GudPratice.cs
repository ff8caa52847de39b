/*
 * Runs the monthly good-practice flow of a pig-rearing season against the shared game clock.
 * Update shows the current month's practice panel and, near each month's end, pauses the clock to
 * ask for procurement or feeding. The practice button handlers look up a localized title, ask
 * PostJSON for the form or post the action, and pause time. The save handler packs the checked
 * form rows into parallel arrays before posting. The cancel and OK handlers clear the generated
 * rows and resume the clock, and after procurement they place the crop and ask about insurance.
 * The shared state is allow_gudpratice, procrument_applied, feed_applied, flags and the per-month
 * "Flag" entries in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One scene instance, published through thisObject so that buttons, popups and other components
/// can reach it without a reference. Almost all of its UI lives on
/// IntilizationOfGameObjecttoJson.thiobject, and the clock state lives on Clock_.thisGameObject.
/// </summary>
public class GudPratice : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. Each later Awake overwrites it, so only the most recently awakened instance is
    /// reachable.
    /// </summary>
    public static GudPratice thisObject;
    /// <summary>
    /// crop_id, asset_id, faterning_id and pigname_arr are parallel arrays rebuilt by
    /// goodPratice_save_Button. They are sized to the full row count, but only the first entries,
    /// one per checked row, are filled; the rest stay null.
    /// </summary>
    public string[] crop_id;
    public string[] asset_id;
    public string[] faterning_id;
    public string[] pigname_arr;
    /// <summary>
    /// Label that is shown only when a save is attempted with no row checked, and hidden again on
    /// every save, cancel or OK.
    /// </summary>
    public GameObject erroTxt;
    public bool seed_sowing;
    /// <summary>
    /// Becomes true only in the OK handler after a procurement save. Until then the feeding,
    /// vaccine and medicine buttons refuse, and month 0 raises the procure-first prompt.
    /// </summary>
    public bool procrument_applied;
    /// <summary>
    /// Set when a feeding form is opened. The first frame of each month from 1 to 7 clears it, so
    /// feeding has to be repeated every month to avoid the month-end feed prompt.
    /// </summary>
    public bool feed_applied;
    /// <summary>
    /// One entry per month index from 0 to 7. A month's Update branch runs only while its entry is
    /// true, and the entry is cleared once that month's feed prompt fires. After that, the month's
    /// else-if chain matches nothing for the rest of the month.
    /// </summary>
    public bool[] flags;
    public GameObject popup_text;
    public string practice_id;
    public string gud_praticesName;
    /// <summary>
    /// Vaccine, medicine and cleaning show this save/cancel panel. Procurement and both feeding
    /// paths hide it and show save_btn alone.
    /// </summary>
    public GameObject save_cancel_panel;
    public GameObject save_btn;
    /// <summary>
    /// Parent of the practice form rows. The cancel and OK handlers destroy every child except the
    /// header row and the template row.
    /// </summary>
    public GameObject row_parent;
    public Transform good_Pratices_reference_row_;
    /// <summary>
    /// tempSec and tot_sec_of_mnth are recomputed every frame by the active month branch.
    /// tot_sec_of_mnth is the clock second at which the current month ends, and tempSec is the
    /// point before it where the prompts start.
    /// </summary>
    public int tempSec;
    public int tot_sec_of_mnth;
    /// <summary>
    /// Allows only one practice at a time. Each practice button clears it. Cancel, the success OK
    /// and the no-medication OK restore it, while the refusal popups leave it unchanged.
    /// </summary>
    public bool allow_gudpratice = true;
    public ScrollRect gd_scroll;
    public GameObject videoMsg;
    /// <summary>
    /// flag_2 to flag_8 each make the reset of feed_applied in months 1 to 7 happen only once, on
    /// the first frame of that month. flag_1 is not read in Update, and OnEnable re-arms only
    /// flag_1 to flag_5.
    /// </summary>
    public bool flag_1 = true;
    public bool flag_2 = true;
    public bool flag_3 = true;
    public bool flag_4 = true;
    public bool flag_5 = true;
    public bool flag_6 = true;
    public bool flag_7 = true;
    public bool flag_8 = true;

    /// <summary>
    /// Runs before any Start, so other components can use thisObject from their own Start.
    /// </summary>
    private void Awake()
    {
        thisObject = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // A vertical normalized position of 1 scrolls the practice list to its top.
        gd_scroll.verticalNormalizedPosition = 1f;

        #region Entry In videoPlayerMessage Screen
        videoMsg.SetActive(false);
        #endregion
        // Asks the server for market prices once, when the scene starts.
        Newpostjson.thisObject.getmarketprice_fromserver();
        // A stored retriveGame of 0, which is also what GetInt returns for a missing key, clears
        // every per-month marker so each month's feed prompt can fire again. Any other value keeps
        // the markers, and months already marked stay silent.
        if (PlayerPrefs.GetInt("retriveGame") == 0)
        {
            for (int i = 0; i < flags.Length; i++)
            {
                // Writes only entries that are non-zero, for indexes 0 up to flags.Length minus 1.
                if (PlayerPrefs.GetInt("Flag" + i) != 0)
                {
                    PlayerPrefs.SetInt("Flag" + i, 0);
                }
            }
        }
    }
    /// <summary>
    /// Re-arms the one-shot month flags each time the component is enabled, so the feed_applied
    /// reset can happen again in months 1 to 4.
    /// </summary>
    private void OnEnable()
    {
        flag_1 = true;
        flag_2 = true;
        flag_3 = true;
        flag_4 = true;
        flag_5 = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Nothing below runs unless the clock is visible, the season is not closed and time is not
        // stopped. Every prompt that sets stopTimeFlag therefore freezes this whole check until
        // some handler clears the flag.
        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf && !IntilizationOfGameObjecttoJson.thiobject.season_cls && !Clock_.thisGameObject.stopTimeFlag)
        {
            // Month 0 is the only month that checks procurement. Worked example with mints_in_sec_
            // = 60: the month ends at second 60 and tempSec is 55, so the procure prompt can
            // appear from second 55 and the feed prompt from second 58.
            if (Clock_.thisGameObject.curent_month == 0 && flags[0])
            {
                IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(true);
                // The cast truncates first, so a month length of 60.9 seconds counts as 60.
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_;
                tempSec = tot_sec_of_mnth - 5;
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    // If procurement is still missing near month end, the game stops with a prompt
                    // and only the first month's panel stays visible.
                    if (!procrument_applied)
                    {
                        IntilizationOfGameObjecttoJson.thiobject.apply_seed_sowing_popUp.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.apply_seed_sowing_popUp.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.apply_seed_sowing_popUp.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["procure_first"]["procure_msg"];
                        Clock_.thisGameObject.stopTimeFlag = true;
                        IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.month_2_gud_pratices.SetActive(false);
                        IntilizationOfGameObjecttoJson.thiobject.month_3_gud_pratices.SetActive(false);
                        IntilizationOfGameObjecttoJson.thiobject.month_4_gud_pratices.SetActive(false);
                        IntilizationOfGameObjecttoJson.thiobject.month_5_gud_pratices.SetActive(false);
                        IntilizationOfGameObjecttoJson.thiobject.month_6_gud_pratices.SetActive(false);
                        IntilizationOfGameObjecttoJson.thiobject.month_7_gud_pratices.SetActive(false);
                        IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(false);
                        IntilizationOfGameObjecttoJson.thiobject.month_9_gud_pratices.SetActive(false);
                    }
                    // The feed check waits three more seconds than the procurement check, so both
                    // prompts do not appear in the same frame.
                    if (Clock_.thisGameObject.seconds_ >= tempSec + 3)
                    {
                        // The feed prompt also needs no stored marker for this month and
                        // ExternalAttacks to report pigs present as the exact string "yes".
                        if (!feed_applied && PlayerPrefs.GetInt("Flag" + Clock_.thisGameObject.curent_month) == 0 && ExternalAttacks.thisObject.pigAvlbl == "yes")
                        {
                            Clock_.thisGameObject.stopTimeFlag = true;
                            IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(true);
                            IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                            IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_pig"]["feed_die"];
                            // Clearing the flag stops this branch for the rest of the session. The
                            // PlayerPrefs marker keeps the prompt suppressed after a reload,
                            // unless Start wipes the markers.
                            flags[0] = false;
                            PlayerPrefs.SetInt("Flag" + Clock_.thisGameObject.curent_month, 1);
                        }
                    }
                }
            }
            else if (Clock_.thisGameObject.curent_month == 1 && flags[1])
            {
                // On the first frame of month 1, earlier feeding stops counting.
                if (flag_2)
                {
                    flag_2 = false;
                    feed_applied = false;
                }
                // month_N_gud_pratices is shown when curent_month is N minus 1, so month index 1
                // shows month_2.
                IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_2_gud_pratices.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.month_3_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_4_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_5_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_6_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_7_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_9_gud_pratices.SetActive(false);
                // The end of month index 1 is twice the month length. With mints_in_sec_ = 60 that
                // is second 120, and the prompt window starts at 115.
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_ * 2;
                tempSec = tot_sec_of_mnth - 5;
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    // Same three conditions as in month 0, checked against the marker "Flag1".
                    if (!feed_applied && PlayerPrefs.GetInt("Flag" + Clock_.thisGameObject.curent_month) == 0 && ExternalAttacks.thisObject.pigAvlbl == "yes")
                    {
                        Clock_.thisGameObject.stopTimeFlag = true;
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_pig"]["feed_die"];
                        flags[1] = false;
                        PlayerPrefs.SetInt("Flag" + Clock_.thisGameObject.curent_month, 1);
                    }
                }
            }
            else if (Clock_.thisGameObject.curent_month == 2 && flags[2])
            {
                // First frame of month index 2: feeding has to be applied again.
                if (flag_3)
                {
                    flag_3 = false;
                    feed_applied = false;
                }
                IntilizationOfGameObjecttoJson.thiobject.month_2_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_3_gud_pratices.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_4_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_5_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_6_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_7_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_9_gud_pratices.SetActive(false);
                // The multiplier is the month index plus one, so each month's deadline is a whole
                // number of truncated month lengths.
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_ * 3;
                tempSec = tot_sec_of_mnth - 5;
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    if (!feed_applied && PlayerPrefs.GetInt("Flag" + Clock_.thisGameObject.curent_month) == 0 && ExternalAttacks.thisObject.pigAvlbl == "yes")
                    {
                        Clock_.thisGameObject.stopTimeFlag = true;
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_pig"]["feed_die"];
                        flags[2] = false;
                        PlayerPrefs.SetInt("Flag" + Clock_.thisGameObject.curent_month, 1);
                    }
                }
            }
            else if (Clock_.thisGameObject.curent_month == 3 && flags[3])
            {
                if (flag_4)
                {
                    flag_4 = false;
                    feed_applied = false;
                }
                IntilizationOfGameObjecttoJson.thiobject.month_3_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_4_gud_pratices.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_2_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_5_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_6_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_7_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_9_gud_pratices.SetActive(false);
                // With mints_in_sec_ = 60, tot_sec_of_mnth is 240 and tempSec is 235.
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_ * 4;
                tempSec = tot_sec_of_mnth - 5;
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    if (!feed_applied && PlayerPrefs.GetInt("Flag" + Clock_.thisGameObject.curent_month) == 0 && ExternalAttacks.thisObject.pigAvlbl == "yes")
                    {
                        Clock_.thisGameObject.stopTimeFlag = true;
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_pig"]["feed_die"];
                        flags[3] = false;
                        PlayerPrefs.SetInt("Flag" + Clock_.thisGameObject.curent_month, 1);
                    }
                }
            }
            else if (Clock_.thisGameObject.curent_month == 4 && flags[4])
            {
                // flag_5 is also re-armed by OnEnable, so re-enabling this component mid-month
                // repeats this reset.
                if (flag_5)
                {
                    flag_5 = false;
                    feed_applied = false;
                }
                IntilizationOfGameObjecttoJson.thiobject.month_4_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_5_gud_pratices.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_2_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_3_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_6_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_7_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_9_gud_pratices.SetActive(false);
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_ * 5;
                tempSec = tot_sec_of_mnth - 5;
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    if (!feed_applied && PlayerPrefs.GetInt("Flag" + Clock_.thisGameObject.curent_month) == 0 && ExternalAttacks.thisObject.pigAvlbl == "yes")
                    {
                        Clock_.thisGameObject.stopTimeFlag = true;
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_pig"]["feed_die"];
                        flags[4] = false;
                        PlayerPrefs.SetInt("Flag" + Clock_.thisGameObject.curent_month, 1);
                    }
                }
            }
            else if (Clock_.thisGameObject.curent_month == 5 && flags[5])
            {
                // flag_6 is not re-armed by OnEnable, so this reset happens once per component
                // lifetime.
                if (flag_6)
                {
                    flag_6 = false;
                    feed_applied = false;
                }
                IntilizationOfGameObjecttoJson.thiobject.month_5_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_6_gud_pratices.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_2_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_3_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_4_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_7_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_9_gud_pratices.SetActive(false);
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_ * 6;
                tempSec = tot_sec_of_mnth - 5;
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    if (!feed_applied && PlayerPrefs.GetInt("Flag" + Clock_.thisGameObject.curent_month) == 0 && ExternalAttacks.thisObject.pigAvlbl == "yes")
                    {
                        Clock_.thisGameObject.stopTimeFlag = true;
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_pig"]["feed_die"];
                        flags[5] = false;
                        PlayerPrefs.SetInt("Flag" + Clock_.thisGameObject.curent_month, 1);
                    }
                }
            }
            else if (Clock_.thisGameObject.curent_month == 6 && flags[6])
            {
                if (flag_7)
                {
                    flag_7 = false;
                    feed_applied = false;
                }
                IntilizationOfGameObjecttoJson.thiobject.month_6_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_7_gud_pratices.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_2_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_3_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_4_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_5_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_9_gud_pratices.SetActive(false);
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_ * 7;
                tempSec = tot_sec_of_mnth - 5;
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    if (!feed_applied && PlayerPrefs.GetInt("Flag" + Clock_.thisGameObject.curent_month) == 0 && ExternalAttacks.thisObject.pigAvlbl == "yes")
                    {
                        Clock_.thisGameObject.stopTimeFlag = true;
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_pig"]["feed_die"];
                        flags[6] = false;
                        PlayerPrefs.SetInt("Flag" + Clock_.thisGameObject.curent_month, 1);
                    }
                }
            }
            else if (Clock_.thisGameObject.curent_month == 7 && flags[7])
            {
                if (flag_8)
                {
                    flag_8 = false;
                    feed_applied = false;
                }
                IntilizationOfGameObjecttoJson.thiobject.month_7_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.month_1_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_2_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_3_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_4_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_5_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_6_gud_pratices.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.month_9_gud_pratices.SetActive(false);
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_ * 8;
                tempSec = tot_sec_of_mnth - 5;
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    if (!feed_applied && PlayerPrefs.GetInt("Flag" + Clock_.thisGameObject.curent_month) == 0 && ExternalAttacks.thisObject.pigAvlbl == "yes")
                    {
                        Clock_.thisGameObject.stopTimeFlag = true;
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_pig"]["feed_die"];
                        flags[7] = false;
                        PlayerPrefs.SetInt("Flag" + Clock_.thisGameObject.curent_month, 1);
                    }
                }
            }
            else if (Clock_.thisGameObject.curent_month >= 8)//for sub-season
            {
                IntilizationOfGameObjecttoJson.thiobject.month_8_gud_pratices.SetActive(true);
                // curent_month is cast to int, and the deadline is (month + 1) month lengths. For
                // month 8 with mints_in_sec_ = 60 that is second 540.
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_ * ((int)Clock_.thisGameObject.curent_month + 1);
                // The lead time here is half a month instead of five seconds: 60 gives 30, so
                // tempSec is 510. Mathf.RoundToInt rounds .5 to the even integer, so a month
                // length of 45 gives 22, not 23.
                tempSec = tot_sec_of_mnth - Mathf.RoundToInt(Clock_.thisGameObject.mints_in_sec_ / 2f);
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    if (!feed_applied)
                    {
                        Clock_.thisGameObject.stopTimeFlag = true;
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(true);
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_pig"]["feed_die"];
                    }
                }
            }
        }

    }

    /// <summary>
    /// Procurement needs no earlier practice. practice_id "1" is what the success OK handler later
    /// checks to mark procurement as done.
    /// </summary>
    public void gud_pratices_Procurement_btn()
    {
        if (allow_gudpratice)
        {
            allow_gudpratice = false;
            practice_id = "1";
            // The localized title is looked up in SQLite by joining the global language id and
            // practice_id into the query text. The row is then expected to carry a "lang_text"
            // entry.
            Dictionary<string, string> rowData = SqliteManager.thisObject.getrow("select  lang_text from dp1_mastertable_language where master_table = 'pop' and iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and master_id = '" + practice_id + "'");
            IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text = rowData["lang_text"];
            IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            gud_praticesName = "Procurement";
            // The form is requested before time is stopped, and stopTimeFlag stays set until
            // cancel or the success OK clears it.
            PostJSON.thisObject.GetgoodPraticesData_fromServer();
            Clock_.thisGameObject.stopTimeFlag = true;
            save_cancel_panel.SetActive(false);
            save_btn.SetActive(true);
        }
    }

    /// <summary>
    /// Feeding is refused with a localized popup until procurement has been saved. On refusal,
    /// allow_gudpratice stays true.
    /// </summary>
    public void gud_pratices_Feeding_btn()
    {
        if (allow_gudpratice)
        {
            if (procrument_applied)
            {
                Clock_.thisGameObject.stopTimeFlag = true;
                // Opening the feeding form also dismisses a pending monthly feed prompt, because
                // this answers it.
                IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(false);
                allow_gudpratice = false;
                // feed_applied is set when the form opens, not when it is saved, so Update treats
                // the month as fed from this point.
                feed_applied = true;
                practice_id = "2";
                Dictionary<string, string> rowData = SqliteManager.thisObject.getrow("select  lang_text from dp1_mastertable_language where master_table = 'pop' and iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and master_id = '" + practice_id + "'");
                IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text = rowData["lang_text"];
                IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
                gud_praticesName = "Feeding";
                PostJSON.thisObject.GetgoodPraticesData_fromServer();
                save_cancel_panel.SetActive(false);
                save_btn.SetActive(true);
            }
            else
            {
                IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup_text.font = PostJSON.thisObject.get_font();
                IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup_text.text = PostJSON.thisObject.popup_msgs["pig_good"]["no_feed"];
            }
        }
    }

    /// <summary>
    /// Vaccine follows the same gate as feeding, with practice_id "3", and shows the save/cancel
    /// panel instead of the lone save button.
    /// </summary>
    public void gud_pratices_Vaccine_btn()
    {
        if (allow_gudpratice)
        {
            if (procrument_applied)
            {
                Clock_.thisGameObject.stopTimeFlag = true;
                allow_gudpratice = false;
                practice_id = "3";
                Dictionary<string, string> rowData = SqliteManager.thisObject.getrow("select  lang_text from dp1_mastertable_language where master_table = 'pop' and iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and master_id = '" + practice_id + "'");
                IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text = rowData["lang_text"];
                IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
                gud_praticesName = "Vaccine";
                PostJSON.thisObject.GetgoodPraticesData_fromServer();
                save_cancel_panel.SetActive(true);
                save_btn.SetActive(false);
            }
            else
            {
                IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup_text.font = PostJSON.thisObject.get_font();
                IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup_text.text = PostJSON.thisObject.popup_msgs["pig_good"]["no_vaccine"];
            }
        }
    }

    /// <summary>
    /// Medicine uses practice_id "4". It stops the clock after the server request, whereas the
    /// vaccine handler stops it before the request.
    /// </summary>
    public void gud_pratices_Medicine_btn()
    {
        if (allow_gudpratice)
        {
            if (procrument_applied)
            {
                allow_gudpratice = false;
                practice_id = "4";
                Dictionary<string, string> rowData = SqliteManager.thisObject.getrow("select  lang_text from dp1_mastertable_language where master_table = 'pop' and iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and master_id = '" + practice_id + "'");
                IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text = rowData["lang_text"];
                IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
                gud_praticesName = "Medicine";
                PostJSON.thisObject.GetgoodPraticesData_fromServer();
                Clock_.thisGameObject.stopTimeFlag = true;
                save_cancel_panel.SetActive(true);
                save_btn.SetActive(false);
            }
            else
            {
                IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup_text.font = PostJSON.thisObject.get_font();
                IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup_text.text = PostJSON.thisObject.popup_msgs["pig_good"]["no_medicine"];
            }
        }
    }

    /// <summary>
    /// Cleaning opens no server form. It posts the action right away, fills the success text,
    /// removes shed dirt, and still leaves practices blocked and time stopped until cancel or OK
    /// runs.
    /// </summary>
    public void gud_pratices_cleaning_btn()
    {
        if (allow_gudpratice)
        {
            allow_gudpratice = false;
            practice_id = "7";
            Dictionary<string, string> rowData = SqliteManager.thisObject.getrow("select  lang_text from dp1_mastertable_language where master_table = 'pop' and iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and master_id = '" + practice_id + "'");
            IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text = rowData["lang_text"];
            IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            gud_praticesName = "Cleaning";
            PostJSON.thisObject.CleangudPratice_OnServer();
            // This goes through the static thisObject rather than this, and the two are the same
            // object while this instance is the published one.
            thisObject.popup_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            thisObject.popup_text.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["clean_success"]["applied_success"];
            ShedDirtManager.thisObj.dirtRemover();
            Clock_.thisGameObject.stopTimeFlag = true;
            save_cancel_panel.SetActive(true);
            save_btn.SetActive(false);

        }
    }

    /// <summary>
    /// This bypasses allow_gudpratice and only needs the clock to be visible. Otherwise it shows a
    /// fixed English message that the delay coroutine clears after 1.3 seconds.
    /// </summary>
    public void goodPraticesButton()
    {
        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
        {
            PostJSON.thisObject.GetgoodPraticesData_fromServer();
            Clock_.thisGameObject.stopTimeFlag = true;
        }
        else
        {
            IntilizationOfGameObjecttoJson.thiobject.msg_to_user.text = "good practices can be apply in cultivation";
            IntilizationOfGameObjecttoJson.thiobject.msg_to_user.enabled = true;
            StartCoroutine(delay());
        }

    }

    /// <summary>
    /// Copies the toggle state of obj to the first toggle of each form row. The row count comes
    /// from gp_asset_id, so good_Pratices_Form_Rows must hold at least that many rows.
    /// </summary>
    public void chk_all(GameObject obj)
    {
        bool val = obj.GetComponent<Toggle>().isOn;
        for (int i = 0; i < PostJSON.thisObject.gp_asset_id.Length; i++)
        {
            IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form_Rows[i].transform.GetChild(0).GetComponent<Toggle>().isOn = val;
        }
    }

    /// <summary>
    /// Validates that at least one row is checked, then compacts the checked rows into the parallel
    /// arrays and posts them.
    /// </summary>
    public void goodPratice_save_Button()
    {
        // form_errors counts failed checks. Only the all-unchecked check exists, so a save goes
        // ahead exactly when some row is checked.
        int unchecked_rows = 0, form_errors = 0;
        erroTxt.GetComponent<Text>().text = string.Empty;
        erroTxt.SetActive(false);
        for (int i = 0; i < PostJSON.thisObject.gp_asset_id.Length; i++)
        {
            if (!IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form_Rows[i].transform.GetChild(0).GetComponent<Toggle>().isOn)
            {
                unchecked_rows++;
            }
        }
        // With zero rows, unchecked_rows and the length are both 0, so an empty form is also
        // reported as an error.
        if (unchecked_rows == PostJSON.thisObject.gp_asset_id.Length)
        {
            form_errors++;
            erroTxt.SetActive(true);
            erroTxt.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            erroTxt.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["ins_panel"]["err_msg"];
        }
        if (form_errors == 0)
        {
            asset_id = new string[PostJSON.thisObject.gp_asset_id.Length];
            crop_id = new string[PostJSON.thisObject.gp_asset_id.Length];
            faterning_id = new string[PostJSON.thisObject.gp_asset_id.Length];
            pigname_arr = new string[PostJSON.thisObject.gp_asset_id.Length];
            // p is the next free slot. Example: three rows with rows 0 and 2 checked fill slots 0
            // and 1 from rows 0 and 2, and slot 2 stays null.
            int p = 0;
            for (int i = 0; i < PostJSON.thisObject.gp_asset_id.Length; i++)
            {
                if (IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form_Rows[i].transform.GetChild(0).GetComponent<Toggle>().isOn)
                {
                    // Overwritten for each checked row, so it ends as the asset id of the last
                    // checked row.
                    PostJSON.thisObject.CROP_PoP_id = PostJSON.thisObject.gp_asset_id[i];
                    asset_id[p] = PostJSON.thisObject.gp_asset_id[i];
                    crop_id[p] = PostJSON.thisObject.gp_Crop_id[i];
                    faterning_id[p] = PostJSON.thisObject.gp_faterning_id[i];
                    // The dropdown at child 6, then child 2, is 0-based. Adding 1 stores a 1-based
                    // choice as text, for example value 0 becomes "1".
                    pigname_arr[p] = (IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form_Rows[i].transform.GetChild(6).transform.GetChild(2).GetComponent<Dropdown>().value + 1).ToString();
                    p++;
                }
            }
            // Reached only when at least one row was checked and the arrays have been rebuilt for
            // this save.
            PostJSON.thisObject.SetgoodPraticesData_OnServer();
        }
    }

    /// <summary>
    /// Closes the form without saving. It resumes time and re-enables practices, and
    /// procrument_applied is left as it was.
    /// </summary>
    public void gud_pratice_cancelbutton()
    {
        erroTxt.SetActive(false);
        Clock_.thisGameObject.stopTimeFlag = false;
        allow_gudpratice = true;
        // Only row_parent's own rows: the header row and the template row "Row1" are kept with
        // their cells so the form can be rebuilt. Destroy takes effect at the end of the frame.
        foreach (Transform row in row_parent.transform)
        {
            if (row.gameObject.name != "Row_cloums_name" && row.gameObject.name != "Row1")
            {
                Destroy(row.gameObject);
            }
        }
        // Hands the kept template row back so that the next form build starts from it, not from a
        // destroyed clone.
        IntilizationOfGameObjecttoJson.thiobject.good_Pratices_reference_row_ = good_Pratices_reference_row_;
        IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form.SetActive(false);
    }

    /// <summary>
    /// Closes the success popup after a save, with the same row cleanup as cancel, then refreshes
    /// the cultivation board.
    /// </summary>
    public void gud_pratice_successfullyPoP_Up_Ok_btn()
    {
        erroTxt.SetActive(false);
        // Same filter as cancel: the header and template rows survive.
        foreach (Transform row in row_parent.transform)
        {
            if (row.gameObject.name != "Row_cloums_name" && row.gameObject.name != "Row1")
            {
                Destroy(row.gameObject);
            }
        }
        IntilizationOfGameObjecttoJson.thiobject.good_Pratices_reference_row_ = good_Pratices_reference_row_;
        IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.goodpraticesSuccessfully_PopUp.SetActive(false);
        allow_gudpratice = true;
        // Time resumes here, but a procurement save stops it again below until the insurance
        // prompt is answered.
        Clock_.thisGameObject.stopTimeFlag = false;
        PostJSON.thisObject.CropCultivation_GameBoard();

        if (practice_id == "1")
        {
            // Procurement counts as applied only once its form is saved; a cancelled form leaves
            // it to be done.
            procrument_applied = true;
            // The procurement icon is hidden and the crop is placed only on this path, so both
            // depend on a successful procurement save.
            IntilizationOfGameObjecttoJson.thiobject.procurement_icon.SetActive(false);
            Cultivation.thisObject.crop_Instiantiate();
            Clock_.thisGameObject.stopTimeFlag = true;
            IntilizationOfGameObjecttoJson.thiobject.ask_for_insurance_popUp.SetActive(true);
            IntilizationOfGameObjecttoJson.thiobject.ask_for_insurance_popUp.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            IntilizationOfGameObjecttoJson.thiobject.ask_for_insurance_popUp.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["pig_ins"]["ins_ask"];//Do u Want to Apply for insurance;
        }
    }
    /// <summary>
    /// When the stored vedio_on_off is 1, a localized notice shows first and playback starts two
    /// seconds later. Any other value, including a missing key, hands off to video_mobile right
    /// away.
    /// </summary>
    public void play_gud_prac_vedio()
    {
        if (PlayerPrefs.GetInt("vedio_on_off") == 1)
        {
            videoMsg.SetActive(true);
            videoMsg.transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            videoMsg.transform.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["lbl_msg"]["video_msg"];
            // Invoke finds the method by its name string, so renaming videoPlayWithMsg would
            // silently stop playback.
            Invoke("videoPlayWithMsg", 2);
        }
        else
        {
            IntilizationOfGameObjecttoJson.thiobject.video_mobile("gud_practices");
        }
    }
    /// <summary>
    /// Clears the goodPraticesButton message 1.3 seconds after it is shown.
    /// </summary>
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1.3f);
        IntilizationOfGameObjecttoJson.thiobject.msg_to_user.enabled = false;
        IntilizationOfGameObjecttoJson.thiobject.msg_to_user.text = string.Empty;
    }
    /// <summary>
    /// Hides the given popup 0.7 seconds after the coroutine starts.
    /// </summary>
    IEnumerator disable_pop(GameObject popup)
    {
        yield return new WaitForSeconds(0.7f);
        popup.SetActive(false);
    }
    /// <summary>
    /// Picks a random clip URL for the named practice and plays it in the practice player.
    /// </summary>
    public void pick_vedio_randomly(string praticename)
    {
        // Random.Range with int arguments excludes the upper bound, so this default gives 0, 1 or
        // 2. Procurement and Harvest use it, so their lists need at least three entries.
        int rm_num = Random.Range(0, 3);
        string url = null;
        switch (praticename)
        {
            case "Procurement":
                url = IntilizationOfGameObjecttoJson.thiobject.mv_Procurement[rm_num];
                break;
            case "Feeding":
                // Feeding draws from 0 to 7, which needs eight clips.
                rm_num = Random.Range(0, 8);
                url = IntilizationOfGameObjecttoJson.thiobject.mv_Feeding[rm_num];
                break;
            case "Vaccine":
                int rm_nu;
                // From month index 6 onward, vaccine clips come from indexes 5 or 6. Earlier
                // months use indexes 0 to 4, so mv_Vaccine needs seven entries.
                if (Clock_.thisGameObject.curent_month >= 6)
                {
                    rm_nu = Random.Range(5, 7);
                }
                else
                {
                    rm_nu = Random.Range(0, 5);
                }
                url = IntilizationOfGameObjecttoJson.thiobject.mv_Vaccine[rm_nu];
                break;
            case "Medicine":
                // Medicine and cleaning each draw from 0 to 3, which needs four clips.
                rm_num = Random.Range(0, 4);
                url = IntilizationOfGameObjecttoJson.thiobject.mv_Medicine[rm_num];
                break;
            case "Harvest":
                url = IntilizationOfGameObjecttoJson.thiobject.mv_harvesting[rm_num];
                break;
            case "Cleaning":
                rm_num = Random.Range(0, 4);
                url = IntilizationOfGameObjecttoJson.thiobject.mv_cleaning[rm_num];
                break;
        }
        // The player object is activated before Play_vedio_inMobile is called. A practice name not
        // listed above leaves url null, and that null is passed on as is.
        IntilizationOfGameObjecttoJson.thiobject.movieplayerObj_for_event_pest_attack.SetActive(true);
        MovieTexturePlayer.thisObject.Play_vedio_inMobile(url, "gud_practices");
    }
    /// <summary>
    /// Only hides the procure-first prompt. stopTimeFlag stays as Update left it.
    /// </summary>
    public void seedSowing_apply_ok_button()
    {
        IntilizationOfGameObjecttoJson.thiobject.apply_seed_sowing_popUp.SetActive(false);
    }
    /// <summary>
    /// Restores both the clock and the practice gate as the popup closes.
    /// </summary>
    public void no_medication_popup_ok_btn()
    {
        Clock_.thisGameObject.stopTimeFlag = false;
        allow_gudpratice = true;
        IntilizationOfGameObjecttoJson.thiobject.no_medication_to_apply_popup.SetActive(false);
    }
    /// <summary>
    /// Closing the feed/vaccine/medicine refusal popup ends the cycle and offers the next season.
    /// The clock and practice gate are left unchanged.
    /// </summary>
    public void no_feed_r_vacin_r_med_popup_ok_btn()
    {
        IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup_text.text = string.Empty;
        dialouges.thisobject.isCycleEnds = true;
        IntilizationOfGameObjecttoJson.thiobject.next_season_btn.SetActive(true);
    }
    /// <summary>
    /// Accepting the monthly feed prompt opens the feeding form like gud_pratices_Feeding_btn, but
    /// without its procurement check.
    /// </summary>
    public void yes_btn_feed_your_apply_btn()
    {
        allow_gudpratice = false;
        practice_id = "2";
        gud_praticesName = "Feeding";
        feed_applied = true;
        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(false);
        Dictionary<string, string> rowData = SqliteManager.thisObject.getrow("select  lang_text from dp1_mastertable_language where master_table = 'pop' and iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and master_id = '" + practice_id + "'");
        IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text = rowData["lang_text"];
        IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        PostJSON.thisObject.GetgoodPraticesData_fromServer();
        Clock_.thisGameObject.stopTimeFlag = true;
        save_cancel_panel.SetActive(false);
        save_btn.SetActive(true);
    }
    /// <summary>
    /// Declining to feed ends the season. season_cls and the hidden clock both stop Update, the
    /// crop is removed, the server is told all pigs died, and the demand notice and next-season
    /// button follow.
    /// </summary>
    public void no_btn_feed_your_apply_btn()
    {
        PostJSON.thisObject.CropHarvestingDetail_From_server();
        IntilizationOfGameObjecttoJson.thiobject.every_mnth_feedPopup.SetActive(false);
        Clock_.thisGameObject.stopTimeFlag = true;
        IntilizationOfGameObjecttoJson.thiobject.season_cls = true;
        Cultivation.thisObject.delet_crop();
        PostJSON.thisObject.All_pigs_dead_server();
        IntilizationOfGameObjecttoJson.thiobject.all_pigs_dead.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.all_pigs_dead.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        IntilizationOfGameObjecttoJson.thiobject.all_pigs_dead.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["pig_feed"]["all_died"];
        PostJSON.thisObject.Get_Demandnotice_From_server();
        IntilizationOfGameObjecttoJson.thiobject.next_season_btn.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.clock.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.mnthname_img.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.hide_gudpractices();
        dialouges.thisobject.isCycleEnds = true;
    }
    /// <summary>
    /// Reached only through Invoke from play_gud_prac_vedio. It plays a clip for whichever practice
    /// gud_praticesName names at that moment.
    /// </summary>
    public void videoPlayWithMsg()
    {
        videoMsg.SetActive(false);
        pick_vedio_randomly(gud_praticesName);
    }
}
