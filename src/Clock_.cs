/*
 * Runs the game's time: each physics step advances a tick counter, and every 60 ticks add one to
 * seconds_, which drives the clock hands, the in-game month and the calendar month shown on
 * screen. Other scripts read and write this state through the static thisGameObject. They pause
 * time with stopTimeFlag and read getSec and curent_month. When a game is resumed, Start reloads
 * the saved position and month from PlayerPrefs. Each time curent_month changes, clock advances
 * mnth_cntr, rolls the year over after month 12, and asks Newpostjson to recalculate expenses;
 * from month 8 onward it also fetches external attacks and market prices.
 */
using UnityEngine;
using UnityEngine.UI;

public class Clock_ : MonoBehaviour 
{
    public Transform hours, minutes, seconds;
    public int minute;
    public int seconds_;
    public int monosec;
    /// <summary>
    /// When true, FixedUpdate skips clock(), so seconds_ and every month step stop.
    /// </summary>
    public bool stopTimeFlag;
    public static Clock_ thisGameObject;

    public string current_season;
    public float total_sec;
    public float kharif_min;
    public float kharif_max;
    public float rabi_min;
    public float rabi_max;
    public float zaid_min;
    public float zaid_max;
    public float curent_month;
    /// <summary>
    /// Calendar month from 1 to 12 used to pick the month-name sprite. It wraps to 1 after 12.
    /// </summary>
    public int mnth_cntr;

    /// <summary>
    /// One entry per month step 0 to 7. Each step fires once, when curent_month first reaches it,
    /// and then clears its entry.
    /// </summary>
    public bool[] flag;
   
    public static bool first_mnth;
    /// <summary>
    /// Static, so season_id is read from PlayerPrefs only on the first Start in a run, not on later
    /// scene loads.
    /// </summary>
    public static bool once = true;
    private const float minutesToDegrees = 6;//360f / 60f;
    private const float secondsToDegrees = 6;
    /// <summary>
    /// Length of one in-game month in clock seconds. curent_month is floor(seconds_ / this).
    /// </summary>
    public float mints_in_sec_ = 120f;
    /// <summary>
    /// Last month handled in the month-8-and-later branch. It starts at 7, so month 8 is the first
    /// to fire there.
    /// </summary>
    public float temp_mnt = 7;

    void Awake()
    {
        thisGameObject = this;

    }
    void Start()
    {

        if (once)
        {
            once = false;
            mnth_cntr = int.Parse(PlayerPrefs.GetString("season_id"));
        }
        // A stored time_val of 0, which is also what GetInt returns when the key is missing, falls
        // back to 30 seconds per month.
        if (PlayerPrefs.GetInt("time_val") == 0)
        {
            mints_in_sec_ = 30f;
        }
        else
        {
            mints_in_sec_ = PlayerPrefs.GetInt("time_val");
        }

        // Language "1" uses sprites 0 to 12 by mnth_cntr, and language "2" uses the same month
        // shifted by 12.
        if (PostJSON.thisObject.gbl_lang_id == "1")
        {
            IntilizationOfGameObjecttoJson.thiobject.mnthname_img.GetComponent<Image>().sprite = IntilizationOfGameObjecttoJson.thiobject.mnthnames[mnth_cntr];
        }
        else if (PostJSON.thisObject.gbl_lang_id == "2")
        {
            IntilizationOfGameObjecttoJson.thiobject.mnthname_img.GetComponent<Image>().sprite = IntilizationOfGameObjecttoJson.thiobject.mnthnames[mnth_cntr+12];
        }


        // Eight months' worth of seconds; with the 30-second default this is 240.
        total_sec = mints_in_sec_ * 8;
        // Resume path: the flag is cleared first so a later Start begins a new game. Then the
        // hands, the pause state and the month counter are restored, and curent_month is
        // recomputed from the restored seconds_.
        if (PlayerPrefs.GetInt("retriveGame") == 1)
        {
            PlayerPrefs.SetInt("retriveGame", 0);
            seconds_ = PostJSON.thisObject.position_minute_;
            minute = PlayerPrefs.GetInt("retrive_position_hour");
            seconds_ = PlayerPrefs.GetInt("retrive_position_mint");

            stopTimeFlag = PlayerPrefs.GetString("stropTimeFlag") == "true" ? true : false;
            mnth_cntr = PlayerPrefs.GetInt("monthCntr");
            curent_month = Mathf.FloorToInt(getSec() / mints_in_sec_);
            IntilizationOfGameObjecttoJson.thiobject.mnthname_img.GetComponent<Image>().sprite = IntilizationOfGameObjecttoJson.thiobject.mnthnames[mnth_cntr + 1];
            // Outside the fattening state the restored seconds are set back to 0.
            if (PostJSON.thisObject.retriving_game_data_GAMESTATUS != "fattening")
            {
                seconds_ = 0;
            }
            if (PostJSON.thisObject.retriving_game_data_GAMESTATUS == "fattening")
            {
                if (PlayerPrefs.GetString("procurement_flag") == "yes")
                {
                    GudPratice.thisObject.procrument_applied = true;
                    IntilizationOfGameObjecttoJson.thiobject.procurement_icon.SetActive(false);
                    PostJSON.thisObject.pig_name = PostJSON.thisObject.get_pig_names();
                }
                // feed_month is stored one-based, so curent_month 2 matches a saved "3".
                if (PlayerPrefs.GetString("feed_month") == (curent_month + 1).ToString())
                {
                    GudPratice.thisObject.feed_applied = true;
                }
                else
                {
                    GudPratice.thisObject.feed_applied = false;
                }
            }



            for (int i = 0; i < Cultivation.thisObject.pig_age_sheds.Length; i++)
            {
                Cultivation.thisObject.pig_age_sheds[i].font = PostJSON.thisObject.get_font();
                // The displayed age is curent_month plus 3, followed by the localized word for
                // months.
                Cultivation.thisObject.pig_age_sheds[i].text = (curent_month+3) + PostJSON.thisObject.popup_msgs["months"]["months"];
            }
        }
        else
        {
            seconds_ = 0;
        }
    }
    void Update()
    {
        // Both hands turn 6 degrees per unit, and the negative angle makes them turn clockwise;
        // for example, seconds_ 15 gives -90 degrees.
        minutes.localRotation = Quaternion.Euler(0, 0, minute * -minutesToDegrees);
        seconds.localRotation = Quaternion.Euler(0, 0, seconds_ * -secondsToDegrees);
    }
    void FixedUpdate()
    {
        if (stopTimeFlag == false) //new change for start/pause video manager and crop cultivation view tutorial
        {
            clock();
        }
    }
    void clock()
    {
        // 60 fixed steps make one clock second.
        monosec = monosec + 1;
        if (monosec >= 60)
        {
            monosec = 0;
            seconds_ = seconds_ + 1;
            PostJSON.thisObject.position_minute_ = seconds_;

            if (seconds_ % 60 == 0)
            {
                minute = minute + 1;
                // The minute hand wraps to 0 once it passes 60.
                if (minute > 60)
                {
                    minute = 0;
                }
            }
        }

        // For example, with 30 seconds per month, seconds_ 65 gives month 2.
        curent_month = Mathf.FloorToInt(getSec() / mints_in_sec_);
        // The pig age label is refreshed on every step except during planning.
        if (ExitGame.thisobj.gamestate != "planning")
        {
            Cultivation.thisObject.pig_age_sheds[0].font = PostJSON.thisObject.get_font();
            Cultivation.thisObject.pig_age_sheds[0].text = (curent_month+3) + PostJSON.thisObject.popup_msgs["months"]["months"]; //display pig age
        }

        // Month 0 moves the calendar forward only when first_mnth is set, and it does not
        // recalculate expenses.
        if (thisGameObject.curent_month == 0 && flag[0] == true)
        {
            flag[0] = false;
            if (first_mnth)
            {
                mnth_cntr++;
                if (mnth_cntr > 12)
                {
                    mnth_cntr = 1;
                    Newpostjson.thisObject.year_increment();
                }
            }
        }
        else if (thisGameObject.curent_month == 1 && flag[1] == true)
        {
            flag[1] = false;
            mnth_cntr++;
            if (mnth_cntr > 12)
            {
                mnth_cntr = 1;
                Newpostjson.thisObject.year_increment();
            }
            Newpostjson.thisObject.calcexpense();
        }
        else if (thisGameObject.curent_month == 2 && flag[2] == true)
        {
            flag[2] = false;
            mnth_cntr++;
            if (mnth_cntr > 12)
            {
                mnth_cntr = 1;
                Newpostjson.thisObject.year_increment();
            }
            Newpostjson.thisObject.calcexpense();
        }
        else if (thisGameObject.curent_month == 3 && flag[3] == true)
        {
            flag[3] = false;
            mnth_cntr++;
            if (mnth_cntr > 12)
            {
                mnth_cntr = 1;
                Newpostjson.thisObject.year_increment();
            }
            Newpostjson.thisObject.calcexpense();
        }
        else if (thisGameObject.curent_month == 4 && flag[4] == true)
        {
            flag[4] = false;
            mnth_cntr++;
            if (mnth_cntr > 12)
            {
                mnth_cntr = 1;
                Newpostjson.thisObject.year_increment();
            }
            Newpostjson.thisObject.calcexpense();
        }
        else if (thisGameObject.curent_month == 5 && flag[5] == true)
        {
            flag[5] = false;
            mnth_cntr++;
            if (mnth_cntr > 12)
            {
                mnth_cntr = 1;
                Newpostjson.thisObject.year_increment();
            }
            Newpostjson.thisObject.calcexpense();
        }
        else if (thisGameObject.curent_month == 6 && flag[6] == true)
        {
            flag[6] = false;
            mnth_cntr++;
            if (mnth_cntr > 12)
            {
                mnth_cntr = 1;
                Newpostjson.thisObject.year_increment();
            }
            Newpostjson.thisObject.calcexpense();
        }

        else if (thisGameObject.curent_month == 7 && flag[7] == true)
        {
            flag[7] = false;
            mnth_cntr++;
            if (mnth_cntr > 12)
            {
                mnth_cntr = 1;
                Newpostjson.thisObject.year_increment();
            }
            Newpostjson.thisObject.calcexpense();
        }

        else if (thisGameObject.curent_month >= 8 && temp_mnt != thisGameObject.curent_month)
        {
            temp_mnt = thisGameObject.curent_month;
            mnth_cntr++;
            if (mnth_cntr > 12)
            {
                mnth_cntr = 1;
                Newpostjson.thisObject.year_increment();
            }
            GudPratice.thisObject.feed_applied = false;
            ExternalAttacks.thisObject.month = (thisGameObject.curent_month + 1).ToString();
            PostJSON.thisObject.ExternalAttack_FromServer();
            Newpostjson.thisObject.getmarketprice_fromserver();
            Newpostjson.thisObject.calcexpense();
        }
        // The month-name sprite is refreshed on every step, so a change to mnth_cntr shows up at
        // once.
        if (PostJSON.thisObject.gbl_lang_id == "1")
        {
            IntilizationOfGameObjecttoJson.thiobject.mnthname_img.GetComponent<Image>().sprite = IntilizationOfGameObjecttoJson.thiobject.mnthnames[mnth_cntr];
        }
        else if (PostJSON.thisObject.gbl_lang_id == "2")
        {
            IntilizationOfGameObjecttoJson.thiobject.mnthname_img.GetComponent<Image>().sprite = IntilizationOfGameObjecttoJson.thiobject.mnthnames[mnth_cntr + 12];
        }


    }
    public int getMinutes()
    {
        return minute;
    }
    public int getSec()
    {
        return seconds_;
    }
    public string getSeason()
    {
        return current_season;
    }

    private void OnEnable()
    {
        // Each time the clock is enabled it starts unpaused.
        stopTimeFlag = false;
    }


}
