/*
 * Builds the good-practice form for the practice selected in GudPratice, one row per active, live,
 * unsold fattening record in the current game and cycle. All SQL is assembled as text with values
 * quoted through sql_esc, and rows come from SqliteManager as string dictionaries. The practice's
 * short_name decides the flow: "medicine" narrows the rows to pigs still sick this month, "feed"
 * is blocked once it has been recorded this month, and "procure" lets each pig's name be chosen
 * from a dropdown. Each row gets a cost and a money yield worked out from production-cost
 * percentages, and its values are also kept in parallel gp_* arrays. A popup or the form is shown
 * at the end, depending on the practice and how many rows were found.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text;
using System.Data;
using Mono.Data.Sqlite;
using System.Security.Cryptography;
using Random = UnityEngine.Random;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public partial class PostJSON : MonoBehaviour
{
    /// <summary>
    /// Makes a value fit inside a single-quoted SQL literal by doubling each quote, so O'Neil
    /// becomes O''Neil; null becomes an empty literal rather than throwing.
    /// </summary>
    private static string sql_esc(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Runs synchronously against the local SQLite data, despite its name. It rebuilds the row
    /// arrays and the row GameObjects on each call.
    /// </summary>
    public void GetgoodPraticesData_fromServer()
    {
        // The month the player clicked scopes the sickness join and the repeat-feed check.
        string click_mnth = IntilizationOfGameObjecttoJson.thiobject.clck_mnth;
        // The player's state id picks which production-cost rows apply to every pig below.
        string state_sql = "select p.iddp1_state,s.state_name from dp2_players p inner join dp1_state s on s.iddp1_state = p.iddp1_state where p.iddp2_players = '" + sql_esc(PLAYER_ID) + "'";
        Dictionary<string, string> state_data = SqliteManager.thisObject.getrow(state_sql);
        string state = state_data["iddp1_state"];

        // The dp1_pop row for the selected practice supplies short_name, which is compared below
        // as "medicine", "feed" and "procure".
        string pop_sql = "select * from dp1_pop where iddp1_pop = '" + sql_esc(GudPratice.thisObject.practice_id) + "'";
        Dictionary<string, string> pop_data = SqliteManager.thisObject.getrow(pop_sql);

        string sheds_type = pop_data["short_name"];
        // Kept as "yes"/"no" text; it is set to "no" only when feed was already recorded this
        // month, which picks the popup at the end.
        string can_feed = "yes";

        // The default query lists the game cycle's fattening records that are active, not dead and
        // not sold, with the shed's asset name and the pig type's text in the player's language.
        string sql = "SELECT cs.iddp3_fattening fattening_id,cs.`iddp2_family_asset` asset_id,cs.`iddp1_pig_type` pig_type_id,fa.`asset_name`,ml1.lang_text pig_type_name,cs.pig_no,cs.weight FROM dp3_fattening cs" +
            " INNER JOIN dp2_family_asset fa ON fa.`iddp2_family_assets` = cs.`iddp2_family_asset` INNER JOIN dp1_pig_type c ON c.`iddp1_pig_type` = cs.`iddp1_pig_type` inner join dp1_mastertable_language ml1 on ml1.master_id = c.`iddp1_pig_type` and ml1.iddp1_languages= '" + sql_esc(gbl_lang_id) + "' and ml1.master_table='pig_type' " +
            "  WHERE cs.iddp3_games = '" + sql_esc(GAME_ID) + "' AND cs.game_cycle = '" + sql_esc(GAME_CYCLE) + "' AND cs.`is_active` = 1  and cs.is_dead = 0 and cs.is_sold = 0 ";
        // For medicine the extra inner join keeps only pigs with an active, unmedicated "sick"
        // attack in the clicked month, so pigs already treated drop out.
        if (pop_data["short_name"] == "medicine")
        {
            sql = @"SELECT cs.iddp3_fattening fattening_id,cs.`iddp2_family_asset` asset_id,cs.`iddp1_pig_type` pig_type_id,fa.`asset_name`,ml1.lang_text pig_type_name,cs.pig_no,cs.weight FROM dp3_fattening cs INNER JOIN dp2_family_asset fa ON fa.`iddp2_family_assets` = cs.`iddp2_family_asset` " +
"inner join dp3_external_attacks ea on ea.iddp3_games = cs.iddp3_games and ea.iddp3_fattening = cs.iddp3_fattening and ea.game_cycle = cs.game_cycle and ea.attack_type = 'sick' and ea.is_medicated = 0 and ea.is_active = 1 and ea.month = '" + sql_esc(click_mnth) + "' " +
@"INNER JOIN dp1_pig_type c ON c.`iddp1_pig_type` = cs.`iddp1_pig_type` inner join dp1_mastertable_language ml1 on ml1.master_id = c.`iddp1_pig_type` and ml1.iddp1_languages= '" + sql_esc(gbl_lang_id) + "' and ml1.master_table='pig_type' " +
    "  WHERE cs.iddp3_games = '" + sql_esc(GAME_ID) + "' AND cs.game_cycle = '" + sql_esc(GAME_CYCLE) + "' AND cs.`is_active` = 1  and cs.is_dead = 0 and cs.is_sold = 0 ";
        }
        // The loop below reads keys 0 to Count-1, so the returned dictionary must be keyed by row
        // index.
        Dictionary<int, Dictionary<string, string>> data = SqliteManager.thisObject.getallrows(sql);

        if (pop_data["short_name"] == "feed")
        {
            // Counts any dp3_player_pop record with pop id 2 for this game, cycle and month,
            // whichever pig it names.
            string repeat_cnt_sql = "SELECT COUNT(*) cnt FROM dp3_player_pop pp WHERE pp.`iddp1_pop` = 2 AND pp.`iddp3_games` = " +
                "'" + sql_esc(GAME_ID) + "' AND pp.`game_cycle` = '" + sql_esc(GAME_CYCLE) + "' AND pp.`month` = '" + sql_esc(click_mnth) + "'";
            Dictionary<string, string> repeat_cnt_data = SqliteManager.thisObject.getrow(repeat_cnt_sql);
            // On a repeat, data is replaced with an empty set, so no rows are built and the "feed
            // already" popup is chosen at the end.
            if (int.Parse(repeat_cnt_data["cnt"]) > 0)
            {
                can_feed = "no"; data = new Dictionary<int, Dictionary<string, string>>();
            }
        }

        if (data.Count > 0)
        {
            GudPratice.thisObject.gd_scroll.verticalNormalizedPosition = 1f;
            // The main toggle is enabled for every practice except feed, where the selection stays
            // fixed.
            IntilizationOfGameObjecttoJson.thiobject.gudpractice_main_chk.GetComponent<Toggle>().interactable = true;
            if (pop_data["short_name"] == "feed")
            {
                IntilizationOfGameObjecttoJson.thiobject.gudpractice_main_chk.GetComponent<Toggle>().interactable = false;
            }
            // The parallel arrays share one index k with data, so entry k in each describes the
            // same pig.
            gp_faterning_id = new string[data.Count]; gp_asset_id = new string[data.Count]; gp_Crop_id = new string[data.Count]; gp_asset_name = new string[data.Count]; gp_crop_name = new string[data.Count]; actual_cost = new string[data.Count]; actual_yield = new string[data.Count]; pig_count = new string[data.Count];
            // Only procure clears pig_name, so other practices rely on names already held from
            // earlier calls.
            if (pop_data["short_name"] == "procure")
            {
                pig_name = new List<string>();
                pig_nameBox = new InputField[data.Count];
            }
            // Holds the instantiated rows so other code can read each row's toggle and fields by
            // the same index.
            IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form_Rows = new GameObject[data.Count];

            // The localized pig-name list is loaded once and shared by every row's dropdown.
            string g_p_pig_names_sql = "select lang_text from dp1_mastertable_language where master_table = 'pig_names' and iddp1_languages = '" + sql_esc(gbl_lang_id) + "' and is_active = 1";
            Dictionary<int, Dictionary<string, string>> g_p_pig_names_data = SqliteManager.thisObject.getallrows(g_p_pig_names_sql);
            List<string> pig_names_arr = new List<string>();
            for (int i = 0; i < g_p_pig_names_data.Count; ++i)
            {
                pig_names_arr.Add(g_p_pig_names_data[i]["lang_text"]);
            }


            for (int k = 0; k < data.Count; k++)
            {


                Dictionary<string, string> itm = data[k];

                // Cost and yield per pig type, chosen for the financial year and the player's
                // state.
                string prdction_cost_sql = "SELECT total_cost,yield FROM dp7_production_cost WHERE iddp1_fin_yr = '" + sql_esc(YEAR_ID) + "' AND iddp1_pig_type = '" + sql_esc(itm["pig_type_id"]) + "' AND is_active = 1 and iddp1_state = '" + sql_esc(state) + "' ";
                Dictionary<string, string> prdction_cost_data = SqliteManager.thisObject.getrow(prdction_cost_sql);

                float total_cost = float.Parse(prdction_cost_data["total_cost"]);
                float production = float.Parse(prdction_cost_data["yield"]);


                // Supplies cost_percentage and yield_percentage for this pig type, practice, state
                // and month; an empty result makes both amounts 0.
                Dictionary<string, string> crop_cpm_iygp_data = _cpm_iygp_query((itm["pig_type_id"]), GudPratice.thisObject.practice_id, state, click_mnth);

                // Cost is a percentage of total cost rounded to a whole number: total_cost 1000
                // and cost_percentage 12.5 give 125. A zero total_cost also gives 0.
                float ac_m_cost = Mathf.Round(total_cost != 0 && crop_cpm_iygp_data.Count > 0 ? ((total_cost * float.Parse(crop_cpm_iygp_data["cost_percentage"])) / 100) : 0);
                float ac_m_yield = (float)Math.Round(production != 0 && crop_cpm_iygp_data.Count > 0 ? ((production * float.Parse(crop_cpm_iygp_data["yield_percentage"])) / 100) : 0, 2);
                ac_m_yield = Mathf.Round(ac_m_yield * _get_pig_price(YEAR_ID, itm["pig_type_id"]));
                gp_faterning_id[k] = (data[k]["fattening_id"]);
                gp_asset_id[k] = (data[k]["asset_id"]);
                gp_Crop_id[k] = (data[k]["pig_type_id"]);
                // The stored asset name is a key into the "sheds" popup messages, which gives the
                // text shown for the shed.
                gp_asset_name[k] = (popup_msgs["sheds"][data[k]["asset_name"]]);
                gp_crop_name[k] = (data[k]["pig_type_name"]);
                pig_count[k] = (data[k]["pig_no"]);
                actual_cost[k] = (ac_m_cost.ToString());
                actual_yield[k] = (ac_m_yield.ToString());
                // Copies the template row; it becomes visible only once it is placed, parented and
                // filled in.
                GameObject newrow_go_temp = Instantiate(IntilizationOfGameObjecttoJson.thiobject.good_Pratices_row);


                IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form_Rows[k] = newrow_go_temp;
                // Every row starts selected.
                newrow_go_temp.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
                // Both text slots of column 6 start hidden, so a procure row shows only the name
                // dropdown.
                newrow_go_temp.transform.GetChild(6).transform.GetChild(0).gameObject.SetActive(false);
                newrow_go_temp.transform.GetChild(6).transform.GetChild(1).gameObject.SetActive(false);
                // Cleared first so that options carried by the template are not shown twice.
                newrow_go_temp.transform.GetChild(6).transform.GetChild(2).GetComponent<Dropdown>().ClearOptions();
                newrow_go_temp.transform.GetChild(6).transform.GetChild(2).GetComponent<Dropdown>().AddOptions(pig_names_arr);
                newrow_go_temp.transform.GetChild(6).transform.GetChild(2).GetComponent<Dropdown>().captionText.font = get_font();
                newrow_go_temp.transform.GetChild(6).transform.GetChild(2).GetComponent<Dropdown>().itemText.font = get_font();


                // Outside procure, the pig's name is read only, taken from pig_name at position
                // pig_no minus one, so pig 1 uses entry 0.
                if (pop_data["short_name"] != "procure")
                {
                    newrow_go_temp.transform.GetChild(6).transform.GetChild(0).gameObject.SetActive(false);
                    newrow_go_temp.transform.GetChild(6).transform.GetChild(2).gameObject.SetActive(false);
                    newrow_go_temp.transform.GetChild(6).transform.GetChild(1).gameObject.SetActive(true);

                    // pig_name is only reset for procure and is indexed by the pig's number, so for
                    // other practices it must already hold every pig of the cycle or this line throws.
                    newrow_go_temp.transform.GetChild(6).transform.GetChild(1).GetComponent<Text>().text = pig_name[int.Parse(data[k]["pig_no"]) - 1];
                    newrow_go_temp.transform.GetChild(6).transform.GetChild(1).GetComponent<Text>().font = get_font();
                }
                // Procure and feed rows cannot be unticked, so every listed pig is included.
                if (pop_data["short_name"] == "procure")
                {
                    newrow_go_temp.transform.GetChild(0).GetComponent<Toggle>().interactable = false;
                }

                if (pop_data["short_name"] == "feed")
                {
                    newrow_go_temp.transform.GetChild(0).GetComponent<Toggle>().interactable = false;
                    newrow_go_temp.transform.GetChild(6).transform.GetChild(1).GetComponent<Text>().text = pig_name[int.Parse(data[k]["pig_no"]) - 1];
                }

                newrow_go_temp.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = (gp_asset_name[k]);
                newrow_go_temp.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().font = get_font();

                newrow_go_temp.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = (gp_crop_name[k]);
                newrow_go_temp.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().font = get_font();


                newrow_go_temp.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = (pig_count[k]);
                newrow_go_temp.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = (actual_cost[k]);
                newrow_go_temp.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = (actual_yield[k]);
                // Each row goes 60 units below the previous one; the first is placed against
                // whatever row the reference held before the call.
                newrow_go_temp.GetComponent<RectTransform>().position = new Vector3(IntilizationOfGameObjecttoJson.thiobject.good_Pratices_reference_row_.GetComponent<RectTransform>().position.x,
                   IntilizationOfGameObjecttoJson.thiobject.good_Pratices_reference_row_.GetComponent<RectTransform>().position.y - 60,
                   IntilizationOfGameObjecttoJson.thiobject.good_Pratices_reference_row_.GetComponent<RectTransform>().position.z);
                // SetParent keeps the world position just set, and the scale is reset to 1
                // afterwards.
                newrow_go_temp.GetComponent<RectTransform>().SetParent(IntilizationOfGameObjecttoJson.thiobject.good_Pratices_row_parent);
                newrow_go_temp.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                // Moving the reference to this row makes the next row stack under it.
                IntilizationOfGameObjecttoJson.thiobject.good_Pratices_reference_row_ = newrow_go_temp.transform;

                newrow_go_temp.SetActive(true);
            }



        }
        // An empty medicine list means no sick pig is left to treat, so the popup replaces the
        // form and the form is hidden.
        if (GudPratice.thisObject.practice_id == "4" && data.Count == 0)
        {
            IntilizationOfGameObjecttoJson.thiobject.no_medication_to_apply_popup.SetActive(true);
            IntilizationOfGameObjecttoJson.thiobject.no_medication_to_apply_popup.transform.GetChild(1).GetComponent<Text>().font = thisObject.get_font();
            IntilizationOfGameObjecttoJson.thiobject.no_medication_to_apply_popup.transform.GetChild(1).GetComponent<Text>().text = thisObject.popup_msgs["med_no"]["noto_apply"];
            IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form.SetActive(false);
        }
        else if (pop_data["short_name"] == "feed" && data.Count == 0 && can_feed == "yes")
        {
            // Feed was allowed but no pig qualified; the form's visibility is left unchanged here.
            IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup.SetActive(true);
            IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup_text.font = thisObject.get_font();
            IntilizationOfGameObjecttoJson.thiobject.no_feed_r_vacin_r_med_popup_text.text = thisObject.popup_msgs["pig_good"]["no_feed"];
        }
        else if (can_feed == "no" && pop_data["short_name"] == "feed" && data.Count == 0)
        {
            // Reached only through the repeat check, which emptied data on purpose.
            IntilizationOfGameObjecttoJson.thiobject.feedrepeat_popup.SetActive(true);
            IntilizationOfGameObjecttoJson.thiobject.feedrepeat_popup.transform.GetChild(1).GetComponent<Text>().font = thisObject.get_font();
            IntilizationOfGameObjecttoJson.thiobject.feedrepeat_popup.transform.GetChild(1).GetComponent<Text>().text = thisObject.popup_msgs["feed_good"]["feed_already"];
        }
        else
        {
            // This branch also runs when data is empty for any other practice, showing an empty
            // form.
            IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form.SetActive(true);
        }
        // Shows the player name saved in PlayerPrefs, whatever the practice or outcome.
        IntilizationOfGameObjecttoJson.thiobject.stateName_text.GetComponent<Text>().text = PlayerPrefs.GetString("player_name");
    }


}
