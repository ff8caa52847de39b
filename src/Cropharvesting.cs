/*
 * Grows the crop objects once per in-game month by scaling them up, with the month read from
 * Clock_. When month 8 nearly ends, it pauses the clock and opens the harvest popup. Each frame,
 * Update recomputes Clock_.curent_month from the clock seconds. While season_cls is false, it
 * applies the step for the current month and writes the one-based month into clck_mnth. The month
 * flags make each step run only once. Other code sets harvestCrop to destroy the crops and clear
 * the shed labels on the next frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Cropharvesting : MonoBehaviour
{
    public int calculatedTime;
    public bool timesEnd = true, timesEnd_1 = true, timesEnd_2 = true;
    public GameObject[] crops;
    public static int no_of_cropsDeletedCounter = 0;
    public static int no_of_cropsPloted ;
    public int tempSec;
    public int   tot_sec_of_mnth;
    public bool harvestCrop;
   
    public bool flag_0 = true, flag_1 = true, flag_2 = true, flag_3 = true, flag_4 = true, flag_5 = true, flag_6 = true, flag_7 = true, flag_8 = true;
    // Start is called before the first frame update
    void Start()
    {
        timesEnd = true;
        timesEnd_1 = true;
        timesEnd_2 = true;
    }

    // Update is called once per frame
    void Update()
    {
        
        // This overwrites the month that Clock_ computed, with the same floor(seconds / seconds
        // per month) rule.
        Clock_.thisGameObject.curent_month = (Clock_.thisGameObject.getSec()) / Clock_.thisGameObject.mints_in_sec_;
        Clock_.thisGameObject.curent_month = Mathf.FloorToInt(Clock_.thisGameObject.curent_month);

        if (IntilizationOfGameObjecttoJson.thiobject.season_cls == false)
        {
            // Scale grows from 3 in month 0 through 3.5, 4.2, 4.8, 5, 5.1 and 5.5, up to 6 at
            // harvest.
            if (Clock_.thisGameObject.curent_month == 0 && flag_0 == true)
            {
                flag_0 = false;
                IntilizationOfGameObjecttoJson.thiobject.clck_mnth = "1";
                for (int i = 0; i < crops.Length; i++)
                {
                    crops[i].gameObject.transform.localScale = new Vector3(3.0f, 3.0f, 3.0f);
                }
            }
            else if (Clock_.thisGameObject.curent_month == 1 && flag_1 == true)
            {
                flag_1 = false;
                IntilizationOfGameObjecttoJson.thiobject.clck_mnth = "2";
                for (int i = 0; i < crops.Length; i++)
                {
                    crops[i].gameObject.transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
                }


            }
            else if (Clock_.thisGameObject.curent_month == 2 && flag_2 == true)
            {
                flag_2 = false;
                IntilizationOfGameObjecttoJson.thiobject.clck_mnth = "3";
                for (int i = 0; i < crops.Length; i++)
                {
                    crops[i].gameObject.transform.localScale = new Vector3(4.2f, 4.2f, 4.2f);
                }

            }
            else if (Clock_.thisGameObject.curent_month == 3 && flag_3 == true)
            {
                flag_3 = false;
                IntilizationOfGameObjecttoJson.thiobject.clck_mnth = "4";
                for (int i = 0; i < crops.Length; i++)
                {
                    crops[i].gameObject.transform.localScale = new Vector3(4.8f, 4.8f, 4.8f);
                }


            }
            else if (Clock_.thisGameObject.curent_month == 4 && flag_4 == true)
            {
                flag_4 = false;
                IntilizationOfGameObjecttoJson.thiobject.clck_mnth = "5";
                for (int i = 0; i < crops.Length; i++)
                {
                    crops[i].gameObject.transform.localScale = new Vector3(5f, 5f, 5f);
                }


            }
            else if (Clock_.thisGameObject.curent_month == 5 && flag_5 == true)
            {
                flag_5 = false;
                IntilizationOfGameObjecttoJson.thiobject.clck_mnth = "6";
                for (int i = 0; i < crops.Length; i++)
                {
                    crops[i].gameObject.transform.localScale = new Vector3(5.1f, 5.1f, 5.1f);
                }

            }
            else if (Clock_.thisGameObject.curent_month == 6 && flag_6 == true)
            {
                flag_6 = false;
                IntilizationOfGameObjecttoJson.thiobject.clck_mnth = "7";
                for (int i = 0; i < crops.Length; i++)
                {
                    crops[i].gameObject.transform.localScale = new Vector3(5.5f, 5.5f, 5.5f);
                }

            }
            else if (Clock_.thisGameObject.curent_month == 7 && flag_7 == true)
            {

                // The seconds per month is cast to int before multiplying, so 30 gives 240 total
                // and a trigger at 238 seconds, which is two seconds before month 8 ends.
                tot_sec_of_mnth = (int)Clock_.thisGameObject.mints_in_sec_ * 8;
                tempSec = tot_sec_of_mnth - 2;
                IntilizationOfGameObjecttoJson.thiobject.clck_mnth = "8";
                // flag_7 is cleared only inside this check, so the month-7 branch runs on every
                // frame until the trigger second is reached.
                if (Clock_.thisGameObject.seconds_ >= tempSec)
                {
                    // The clock stays paused until other code clears stopTimeFlag.
                    Clock_.thisGameObject.stopTimeFlag = true;//pause time
                    flag_7 = false;
                    for (int i = 0; i < crops.Length; i++)
                    {
                        crops[i].gameObject.transform.localScale = new Vector3(6f, 6f, 6f);
                    }
                    Cultivation.thisObject.harvesting_crps_popUP.SetActive(true);
                    Cultivation.thisObject.kahrifSeassonHarvestCrop_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
                    Cultivation.thisObject.kahrifSeassonHarvestCrop_text.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["harvest_1"];
                    Cultivation.thisObject.kahrifSeassonHarvestCrop_text.SetActive(true);
                    // The harvest month is saved both in PlayerPrefs and on PostJSON.
                    PlayerPrefs.SetString("cropHarvestingMonth","8");
                    PostJSON.thisObject.cropHarvestingMonth = "8";
                    
                    IntilizationOfGameObjecttoJson.thiobject.hide_gudpractices();

                }


            }


            else if (Clock_.thisGameObject.curent_month >= 8)
            {
                IntilizationOfGameObjecttoJson.thiobject.clck_mnth = (Clock_.thisGameObject.curent_month + 1).ToString();
                for (int i = 0; i < crops.Length; i++)
                {
                    crops[i].gameObject.transform.localScale = new Vector3(6f, 6f, 6f);
                }

            }
        }

        // harvestCrop resets itself here, so one request destroys the crops and clears the pig
        // count, weight and age labels once.
        if (harvestCrop == true)
        {
            harvestCrop = false;
            for (int i = 0; i < crops.Length; i++)
            {
                Destroy(crops[i].gameObject);
            }
            ShedDirtManager.thisObj.dirtRemover();
            //to clean pig data
            for (int i = 0; i < Cultivation.thisObject.num_of_pig_cnt_per_sheds.Length; i++)
            {
                Cultivation.thisObject.num_of_pig_cnt_per_sheds[i].text =  string.Empty;
            }
            for (int i = 0; i < Cultivation.thisObject.avg_weight_sheds.Length; i++)
            {
                Cultivation.thisObject.avg_weight_sheds[i].text = string.Empty;
            }
            for (int i = 0; i < Cultivation.thisObject.pig_age_sheds.Length; i++)
            {
                Cultivation.thisObject.pig_age_sheds[i].text =  string.Empty;
            }
        }



    }

    /// <summary>
    /// Does the same crop removal and dirt cleanup as the harvestCrop path, but waits 0.8 seconds
    /// first.
    /// </summary>
    IEnumerator delay_to_destroyCrops()
    {
        yield return new WaitForSeconds(0.8f);
        for (int i = 0; i < crops.Length; i++)
        {
            Destroy(crops[i]);
        }
        ShedDirtManager.thisObj.dirtRemover();
    }

    void OnEnable()
    {
        // Only flag_1 to flag_4 and the timesEnd flags are reset, so after a re-enable those month
        // steps can fire again. flag_0 and flag_5 to flag_7 keep their values.
        flag_1 = true; flag_2 = true; flag_3 = true; flag_4 = true; timesEnd = true; timesEnd_1 = true; timesEnd_2 = true;
    }

}
