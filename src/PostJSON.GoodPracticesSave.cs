/*
 * Applies a selected good practice (cleaning, feed, procure, medicine, or any other practice id
 * with a short name) to the current game by writing rows to the local SQLite database through
 * SqliteManager, then refreshes the board and shows a popup. Both public good-practice entry
 * points call save_good_practice_helper, which reads the practice id and the parallel per-pig
 * arrays (faterning_id, crop_id, asset_id, pigname_arr) from the GudPratice singleton and the
 * month from IntilizationOfGameObjecttoJson. Cleaning writes one row per occupied shed and stops.
 * Other practices charge each selected pig a cost to the journal and cash balance, and feed also
 * grows its weight. Feed and procurement then update per-shed labels and notifications, and
 * SetInsurance_OnServer separately charges a fixed premium per selected pig.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class PostJSON : MonoBehaviour
{
    /// <summary>
    /// Every branch depends on practices_types["short_name"] and on the cleaning_allow gate.
    /// Per-pig work only runs when that gate is still "yes", and UI updates run only after all
    /// database writes for the selected pigs are done.
    /// </summary>
    private void save_good_practice_helper()
    {
        // With no practice selected the method does nothing at all: no database writes and no
        // popup.
        if (GudPratice.thisObject.practice_id != string.Empty && GudPratice.thisObject.practice_id != null)
        {
            // Maps each pig type id (crop_id) to the yield_percentage text of the last selected
            // pig of that type, since later pigs overwrite earlier ones. It is flattened into the
            // weight_ratio arrays after the loop.
            Dictionary<string, string> weight_ratio_pig_type = new Dictionary<string, string>();
            string month = IntilizationOfGameObjecttoJson.thiobject.clck_mnth;
            // The player's state id is needed because both production cost and practice
            // percentages are stored per state.
            string state_sql = "select p.iddp1_state,s.state_name from dp2_players p inner join dp1_state s on s.iddp1_state = p.iddp1_state where p.iddp2_players = '" + PLAYER_ID + "'";
            Dictionary<string, string> state_dict = SqliteManager.thisObject.getrow(state_sql);
            string idp1_state = state_dict["iddp1_state"];
            // The practice row supplies short_name, which picks the branch, and is_monthly, which
            // decides whether percentages are looked up for the current month.
            string good_pract_qry = "select * from dp1_pop where iddp1_pop = '" + GudPratice.thisObject.practice_id + "'";
            Dictionary<string, string> practices_types = SqliteManager.thisObject.getrow(good_pract_qry);
            // Keyed by the index i into the GudPratice arrays, holding shed name and pig number
            // for each processed pig. It is copied into the medicatio_applied arrays after the
            // loop.
            Dictionary<int, Dictionary<string, string>> shed_medication_applied = new Dictionary<int, Dictionary<string, string>>();
            Dictionary<int, Dictionary<string, string>> weight_ratio_pig_type1 = new Dictionary<int, Dictionary<string, string>>();
            // Per shed name, holds the running total "weight" as text plus "shed_name". Feed uses
            // it for average-weight labels, and feed and procure use it for one notification per
            // shed.
            Dictionary<string, Dictionary<string, string>> shed_weight = new Dictionary<string, Dictionary<string, string>>();
            // Gate for the per-pig path. Cleaning always turns it off because it is fully handled
            // in its own block. Feed turns it off when feed was already given this month, which
            // leads to the "already fed" popup.
            string cleaning_allow = "yes";
            if (practices_types["short_name"] == "cleaning")
            {
                cleaning_allow = "no";
                // GROUP BY returns one row per family asset (shed) that still has at least one
                // active, living, unsold fattening row in this game and cycle. Cleaning is
                // therefore recorded per shed, not per pig.
                string check_cleaning_already_applied_qry = "SELECT  " + 
                                                    "f.iddp2_family_asset,fa.`asset_name` " +
                                                    "FROM dp3_fattening f " +
                                                    "INNER JOIN dp2_family_asset fa ON fa.`iddp2_family_assets` = f.`iddp2_family_asset` " +
                                                    "WHERE f.iddp3_games = '" + GAME_ID + "' AND f.game_cycle = '" + GAME_CYCLE + "' AND f.is_active = 1 AND f.is_dead=0 AND f.is_sold =0 " +
                                                    " GROUP BY f.`iddp2_family_asset`";
                Dictionary<int, Dictionary<string, string>> check_cleaning_already_applied = SqliteManager.thisObject.getallrows(check_cleaning_already_applied_qry);
                // When no shed qualifies, no rows and no notification are written, but the
                // cleaning branch further down still plays the video.
                if (check_cleaning_already_applied.Count > 0)
                {
                    List<string> donenShed = new List<string> { };
                    for (int i = 0; i < check_cleaning_already_applied.Count; i++)
                    {
                        // Cleaning rows carry cost and yield 0 and no iddp3_fattening, so cleaning
                        // is free and not tied to any single pig.
                        string setCleaningPractice_qry = "INSERT INTO dp3_player_pop ( iddp3_games, iddp1_fin_yr, game_cycle, iddp2_family_asset,  iddp1_pop,  cost, yield, month, is_active, created_date, modified_date, iddp2_players) " +
                                                            "VALUES ( '" + GAME_ID + "', '" + YEAR_ID + "', '" + GAME_CYCLE + "', '" + check_cleaning_already_applied[i]["iddp2_family_asset"] + "',  '" + GudPratice.thisObject.practice_id + "', 0, 0, '" + month + "', 1, '" + getdbdate() + "', '" + getdbdate() + "', '" + PLAYER_ID + "');";
                        SqliteManager.thisObject.insertquery(setCleaningPractice_qry);
                        donenShed.Add(check_cleaning_already_applied[i]["asset_name"]);
                    }
                    // For example, sheds "Shed 1" and "Shed 3" give "Shed 1,Shed 3", which is used
                    // both in the description text and in field_1.
                    string sheds_done = string.Join(",", donenShed.ToArray());
                    string notify_qry = "INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,field_1)" +
                                    "VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + "," + month + ",'notification'," +
                                    "'Cleaning applied on " + sheds_done + ".',1,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                    "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','cleaning','"+ sheds_done + "');";
                    SqliteManager.thisObject.insertquery(notify_qry);
                }
            }
            if (practices_types["short_name"] == "feed")
            {
                // Counts rows with iddp1_pop = 2 for this game, cycle and month. In notif_type
                // below, id "2" is labelled as feed, so any count above zero means feeding was
                // already recorded this month.
                string check_feed_qry = "SELECT COUNT(*) cnt FROM dp3_player_pop pp WHERE pp.`iddp1_pop` = 2 AND pp.`iddp3_games` = '" + GAME_ID + "' AND pp.`game_cycle` = '" + GAME_CYCLE + "' AND pp.`month` = '" + month + "'";
                Dictionary<string, string> check_feed_drt = SqliteManager.thisObject.getrow(check_feed_qry);
                // A repeated feed in the same month skips all charging and weight growth and falls
                // through to the final else branch.
                if (int.Parse(check_feed_drt["cnt"]) > 0)
                {
                    cleaning_allow = "no";
                }
            }
            if (cleaning_allow == "yes")
            {
                // Loads localized pig names for the current language so procured pigs can get a
                // display label.
                string pignames_qry = "select master_id,lang_text from dp1_mastertable_language where master_table = 'pig_names' and iddp1_languages = '" + gbl_lang_id + "' and is_active = 1";
                Dictionary<int, Dictionary<string, string>> pingnames = SqliteManager.thisObject.getallrows(pignames_qry);
                Dictionary<string, int> pigNameCount = new Dictionary<string, int> { };
                Dictionary<string, string> pigLangName = new Dictionary<string, string> { };
                for (int k = 0; k < pingnames.Count; k++)
                {
                    // Every name id starts its counter at 1, so the first pig given a name gets
                    // suffix 1. Dictionary.Add requires each master_id to appear only once in the
                    // result.
                    pigNameCount.Add(pingnames[k]["master_id"], 1);
                    pigLangName.Add(pingnames[k]["master_id"], pingnames[k]["lang_text"]);
                }
                // The GudPratice arrays are read in parallel by index i; entries with an empty or
                // null fattening id are skipped entirely.
                for (int i = 0; i < GudPratice.thisObject.faterning_id.Length; i++)
                {
                    if (GudPratice.thisObject.faterning_id[i] != string.Empty && GudPratice.thisObject.faterning_id[i] != null)
                    {
                        // weight stays 0 unless the practice is feed, so other practices add
                        // nothing to the shed weight totals.
                        float weight = 0;
                        // total_cost is the base per-pig cost for this pig type, financial year
                        // and state; the practice charge is a percentage of it.
                        string yield_qry = "SELECT total_cost,yield FROM dp7_production_cost WHERE iddp1_fin_yr = '" + YEAR_ID + "' AND iddp1_pig_type = '" + GudPratice.thisObject.crop_id[i] + "' AND is_active = 1 and iddp1_state = '"+ idp1_state + "' ";
                        Dictionary<string, string> yield_sql = SqliteManager.thisObject.getrow(yield_qry);
                        float cost = float.Parse(yield_sql["total_cost"]);
                        string yield_percentage_qry = "SELECT cost_percentage,yield_percentage FROM dp1_cpm_iygp WHERE iddp1_pop = '" + GudPratice.thisObject.practice_id + "' AND iddp1_pig_type = '" + GudPratice.thisObject.crop_id[i] + "' AND is_active = 1 and iddp1_state = '" + idp1_state + "' ";
                        if (int.Parse(practices_types["is_monthly"]) == 1)
                        {
                            // Monthly percentages are only looked up up to month 19. For example,
                            // month "22" queries month '19', while month "7" queries '7'.
                            string __crnt_mth = int.Parse(month) >= 19 ? "19" : month;
                            yield_percentage_qry = yield_percentage_qry + " and month = '"+ __crnt_mth + "'";
                        }
                        Dictionary<string, string> yield_percentage_sql = SqliteManager.thisObject.getrow(yield_percentage_qry);
                        // Overwriting rather than adding keeps one entry per pig type; with
                        // several pigs of the same type, the last one's value wins.
                        if (!weight_ratio_pig_type.ContainsKey(GudPratice.thisObject.crop_id[i]))
                        {
                            weight_ratio_pig_type.Add(GudPratice.thisObject.crop_id[i], yield_percentage_sql["yield_percentage"]);
                        }
                        else
                        {
                            weight_ratio_pig_type[GudPratice.thisObject.crop_id[i]] = yield_percentage_sql["yield_percentage"];
                        }
                        float journal_amt = 0;
                        // The charge stays 0 when base cost is not positive or no percentage row
                        // was found. For example, cost 5000 with cost_percentage 12 gives 5000 *
                        // 12 / 100 = 600.
                        if (cost > 0 && yield_percentage_sql.Count > 0)
                        {
                            journal_amt = cost * float.Parse(yield_percentage_sql["cost_percentage"]) / 100;
                        }
                        // The pig type, the charge and yield_percentage are written unquoted as
                        // numeric values; the other values are quoted.
                        string setpraticesData_qry = "INSERT INTO dp3_player_pop (iddp3_fattening, iddp3_games, iddp1_fin_yr, game_cycle, iddp2_family_asset,  iddp1_pop,iddp1_pig_type,  cost, yield, month, is_active, created_date, modified_date, iddp2_players) " +
                            "VALUES ('" + GudPratice.thisObject.faterning_id[i] + "', '" + GAME_ID + "', '" + YEAR_ID + "', '" + GAME_CYCLE + "', '" + GudPratice.thisObject.asset_id[i] + "',  '" + GudPratice.thisObject.practice_id + "'," + GudPratice.thisObject.crop_id[i] + "," + journal_amt + "," + yield_percentage_sql["yield_percentage"] + ", '" + month + "', 1, '" + getdbdate() + "', '" + getdbdate() + "', '" + PLAYER_ID + "');";

                        SqliteManager.thisObject.insertquery(setpraticesData_qry);
                        // Procurement stores the chosen name id on the pig and appends a label
                        // "<localized name> <n>" to pig_name. n counts per name id within this
                        // call, so two pigs with the same name id get suffixes 1 and 2.
                        if (practices_types["short_name"] == "procure")
                        {
                            string updateProcure_qry = "update dp3_fattening set pig_name='" + GudPratice.thisObject.pigname_arr[i] + "',modified_date='"+getdbdate()+"' where iddp3_fattening='" + GudPratice.thisObject.faterning_id[i] + "'";
                            SqliteManager.thisObject.insertquery(updateProcure_qry);
                            pig_name.Add(pigLangName[GudPratice.thisObject.pigname_arr[i]] + " " + pigNameCount[GudPratice.thisObject.pigname_arr[i]]);
                            pigNameCount[GudPratice.thisObject.pigname_arr[i]] = pigNameCount[GudPratice.thisObject.pigname_arr[i]] + 1;
                        }
                        // The description below indexes this map with practice_id, so the id must
                        // be one of these four keys for every processed pig, whichever practice it
                        // is.
                        Dictionary<string, string> notif_type = new Dictionary<string, string> { { "2", "Feed provided" }, { "3", "Vaccination done" }, { "4", "Medication done" }, { "1", "Pig procured" } };
                        string shedsql = "select * from dp2_family_asset where iddp2_family_assets = '" + GudPratice.thisObject.asset_id[i] + "'";
                        Dictionary<string, string> shed_row = SqliteManager.thisObject.getrow(shedsql);
                        string fatersql = "select * from dp3_fattening where iddp3_fattening = '" + GudPratice.thisObject.faterning_id[i] + "'";
                        Dictionary<string, string> fattening_row = SqliteManager.thisObject.getrow(fatersql);
                        // Records which shed and pig number each processed pig had, for the arrays
                        // filled after the loop.
                        shed_medication_applied[i] = new Dictionary<string, string> { { "shed_name", shed_row["asset_name"] }, { "pig_no", fattening_row["pig_no"] } };
                        string notify_qry = "INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,situation2,field_1,field_2)" +
                                            "VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + "," + month + ",'notification'," +
                                            "'" + shed_row["asset_name"] + ", Pig " + fattening_row["pig_no"] + " : " + notif_type[GudPratice.thisObject.practice_id] + ".',1,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                            "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','good_practices','" + GudPratice.thisObject.practice_id + "','" + shed_row["asset_name"] + "','" + fattening_row["pig_no"] + "');";
                        // Feed and procure get no per-pig notification here. They get one
                        // notification per shed after the loop instead.
                        if (practices_types["short_name"] != "feed" && practices_types["short_name"] != "procure")
                        {
                            // message of feed and procurr is not required bcz we already are displaying popup at time of applying.
                            SqliteManager.thisObject.insertquery(notify_qry);
                        }
                        // One debit to account id 23200 is written per pig, even when the charge
                        // is 0.
                        string journal_qry = "INSERT INTO dp3_journal (iddp2_players,iddp3_games,iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date)" +
                                            "VALUES (" + PLAYER_ID + "," + GAME_ID + ",23200," + GAME_CYCLE + "," + YEAR_ID + ",'debit'," + journal_amt + ",1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                            "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                        SqliteManager.thisObject.insertquery(journal_qry);

                        // Cash is reduced by the same amount as the journal debit, keeping the
                        // balance in step with the journal.
                        string decrease_bankbalance_qry = "update dp3_games set cash_available = cash_available-" + journal_amt + ",modified_date='"+getdbdate()+"' where iddp3_games='" + GAME_ID + "'";
                        SqliteManager.thisObject.insertquery(decrease_bankbalance_qry);
                        if (practices_types["short_name"] == "feed")
                        {
                            // Feed factor rows are only read up to month 8; later months start
                            // from the month 8 row and are reduced below.
                            string getFeedFactor_crntMth = int.Parse(month) > 8 ? "8" : month;
                            string feedFactor_qry = "SELECT * FROM dp1_feed_factor ff WHERE ff.is_active = 1 AND ff.month = '" + getFeedFactor_crntMth + "'";
                            Dictionary<string, string> feedFactor_sql = SqliteManager.thisObject.getrow(feedFactor_qry);
                            // Weight gain and FCR are drawn at random within the row's min and
                            // max, so repeating the same feed can give different weights.
                            float feed_weight_gain = UnityEngine.Random.Range(float.Parse(feedFactor_sql["feed_min"]), float.Parse(feedFactor_sql["feed_max"]));
                            float feed_to_weight_fcr = UnityEngine.Random.Range(float.Parse(feedFactor_sql["fcr_min"]), float.Parse(feedFactor_sql["fcr_max"]));
                            /*------------- from 8 month onwards factors are to be reduced by 20% of present 8month data---------------------*/
                            if (int.Parse(month) > 8)
                            {
                                // The reduction is applied once per month past 8, and each step
                                // rounds to two decimals. For example, month 10 means two steps,
                                // so a gain of 5.00 becomes 4.00 and then 3.20.
                                for (int j = int.Parse(month); j > 8; j--)
                                {
                                    feed_weight_gain = _percentage_less_feed(feed_weight_gain, 20);
                                    feed_to_weight_fcr = _percentage_less_feed(feed_to_weight_fcr, 20);
                                }
                                // Clamps negative factors to 0, which can only come from negative
                                // values in the factor row.
                                feed_to_weight_fcr = feed_to_weight_fcr <= 0 ? 0 : feed_to_weight_fcr;
                                feed_weight_gain = feed_weight_gain <= 0 ? 0 : feed_weight_gain;
                            }
                            // Weight compounds over 30 steps by gain% / FCR each step. For
                            // example, 20 kg with gain 3 and FCR 2 gives a factor of 1.015, and 20
                            // * 1.015^30 ≈ 31.26 kg.
                            weight = float.Parse(fattening_row["weight"]);
                            for (int j = 1; j <= 30; j++)
                            {
                                weight = weight * (1 + (feed_weight_gain / 100 * (1 / feed_to_weight_fcr)));
                            }
                            
                            // Each feed also ages the pig by one in pig_age.
                            string updateAge_qry = "update dp3_fattening set weight='" + weight + "',pig_age=pig_age+1 where iddp3_fattening='" + GudPratice.thisObject.faterning_id[i] + "'";
                            SqliteManager.thisObject.insertquery(updateAge_qry);
                            // Repeats the earlier map update with the same value, so the map's
                            // contents do not change here.
                            if (!weight_ratio_pig_type.ContainsKey(GudPratice.thisObject.crop_id[i]))
                            {
                                weight_ratio_pig_type.Add(GudPratice.thisObject.crop_id[i], yield_percentage_sql["yield_percentage"]);
                            }
                            else
                            {
                                weight_ratio_pig_type[GudPratice.thisObject.crop_id[i]] = yield_percentage_sql["yield_percentage"];

                            }

                        }
                        else if (practices_types["short_name"] == "medicine")
                        {
                            // Marks this month's active "sick" attacks on this pig as medicated in
                            // the current game and cycle.
                            string updatePigStatus_qry = "update dp3_external_attacks set is_medicated = 1 where iddp3_games = '" + GAME_ID + "' and iddp3_fattening = '" + GudPratice.thisObject.faterning_id[i] + "' and game_cycle = '" + GAME_CYCLE + "' and attack_type = 'sick' and is_active = 1 and month = '" + month + "'";
                            SqliteManager.thisObject.insertquery(updatePigStatus_qry);
                        }
                        
                        // Adds this pig's weight to its shed's total. For example, two pigs in
                        // Shed 1 at 30.5 and 31.5 give "62".
                        if (!shed_weight.ContainsKey(shed_row["asset_name"]))
                        {
                            shed_weight.Add(shed_row["asset_name"], new Dictionary<string, string> { });
                        }
                        if (!shed_weight[shed_row["asset_name"]].ContainsKey("weight"))
                        {
                            shed_weight[shed_row["asset_name"]].Add("weight", "0");
                        }
                        shed_weight[shed_row["asset_name"]]["weight"] = (float.Parse(shed_weight[shed_row["asset_name"]]["weight"]) + weight).ToString();
                        if (!shed_weight[shed_row["asset_name"]].ContainsKey("shed_name"))
                        {
                            shed_weight[shed_row["asset_name"]].Add("shed_name", shed_row["asset_name"]);
                        }
                    }
                }
                // Flattens the per-type map into entries keyed 0..n-1 in dictionary enumeration
                // order, so it can be copied into arrays by index.
                if (weight_ratio_pig_type.Count > 0)
                {
                    int cnt = 0;
                    foreach (KeyValuePair<string, string> kvp in weight_ratio_pig_type)
                    {
                        string val = kvp.Value == null ? "0" : kvp.Value;
                        if (!weight_ratio_pig_type1.ContainsKey(cnt))
                        {
                            weight_ratio_pig_type1.Add(cnt, new Dictionary<string, string> { });
                        }
                        weight_ratio_pig_type1[cnt].Add("pig_type_id", kvp.Key);
                        weight_ratio_pig_type1[cnt].Add("weight_ratio", val);
                        cnt++;
                    }
                }
                // The scoreboard is refreshed only after all per-pig database writes are done.
                _upd_main_scoreboard();
                string gp_name = practices_types["short_name"];
                // All four arrays are sized by the number of processed pigs. The weight ratio
                // arrays are only filled up to the number of distinct pig types, so any extra
                // slots stay null.
                medicatio_applied_pig_no = new string[shed_medication_applied.Count];
                medicatio_applied_in_shed_no = new string[shed_medication_applied.Count];
                weight_ratio_pig_type_id = new string[shed_medication_applied.Count];
                weight_ratio_pig_weight_ = new string[shed_medication_applied.Count];
                for (int i = 0; i < weight_ratio_pig_type1.Count; i++)
                {
                    weight_ratio_pig_type_id[i] = weight_ratio_pig_type1[i]["pig_type_id"];
                    weight_ratio_pig_weight_[i] = weight_ratio_pig_type1[i]["weight_ratio"];
                }
                for (int i = 0; i < shed_medication_applied.Count; i++)
                {
                    medicatio_applied_pig_no[i] = shed_medication_applied[i]["pig_no"];
                    medicatio_applied_in_shed_no[i] = shed_medication_applied[i]["shed_name"];

                }
                // Redraws the game board from the database before the popup text is set.
                PostJSON.thisObject.CropCultivation_GameBoard();
                GudPratice.thisObject.popup_text.GetComponent<Text>().font = get_font();
                // The first matching practice, taken from either the plot label or the practice
                // name, picks the popup message. Medicine also turns sick pigs healthy through
                // ExternalAttacks.
                if (IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text == "Procurement" || GudPratice.thisObject.gud_praticesName == "Procurement")
                {
                    GudPratice.thisObject.popup_text.GetComponent<Text>().text = popup_msgs["procure_success"]["applied_success"];
                }
                else if (IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text == "Feeding" || GudPratice.thisObject.gud_praticesName == "Feeding")
                {
                    GudPratice.thisObject.popup_text.GetComponent<Text>().text = popup_msgs["feed_success"]["applied_success"];
                }
                else if (IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text == "Vaccine" || GudPratice.thisObject.gud_praticesName == "Vaccine")
                {
                    GudPratice.thisObject.popup_text.GetComponent<Text>().text = popup_msgs["vacn_success"]["applied_success"];
                }
                else if (IntilizationOfGameObjecttoJson.thiobject.plotName_text.GetComponent<Text>().text == "Medicine" || GudPratice.thisObject.gud_praticesName == "Medicine")
                {
                    GudPratice.thisObject.popup_text.GetComponent<Text>().text = popup_msgs["medi_success"]["applied_success"];
                    ExternalAttacks.thisObject.make_pig_sickness_to_healthy();
                }
                if (gp_name == "feed")
                {
                    // After feeding, shed dirt is enabled for the next month index (curent_month +
                    // 1).
                    ShedDirtManager.thisObj.dirtEnabler((int)Clock_.thisGameObject.curent_month + 1); 
                    if (shed_weight.Count > 0)
                    {
                        for (int i = 0; i < shed_weight.Count; i++)
                        {
                            KeyValuePair<string, Dictionary<string, string>> data = shed_weight.ElementAt(i);
                            // Only the names "Shed 1" to "Shed 4" map to UI slots 0 to 3. Any
                            // other shed name gets no label update but still gets a notification.
                            switch (data.Value["shed_name"])
                            {

                                case "Shed 1":
                                    {

                                        Cultivation.thisObject.avg_weight_sheds[0].font = get_font();
                                        // Shows total shed weight divided by the pig count read
                                        // from the shed's label text, rounded. For example, "62"
                                        // over "2" shows 31 plus the kg suffix.
                                        Cultivation.thisObject.avg_weight_sheds[0].text = Mathf.Round((float.Parse(data.Value["weight"]) / float.Parse(Cultivation.thisObject.num_of_pig_cnt_per_sheds[0].text))) + popup_msgs["kg"]["kg"];
                                        break;
                                    }
                                case "Shed 2":
                                    {

                                        Cultivation.thisObject.avg_weight_sheds[1].font = get_font();
                                        Cultivation.thisObject.avg_weight_sheds[1].text = Mathf.Round((float.Parse(data.Value["weight"]) / float.Parse(Cultivation.thisObject.num_of_pig_cnt_per_sheds[1].text))) + popup_msgs["kg"]["kg"];
                                        break;
                                    }
                                case "Shed 3":
                                    {

                                        Cultivation.thisObject.avg_weight_sheds[2].font = get_font();
                                        Cultivation.thisObject.avg_weight_sheds[2].text = Mathf.Round((float.Parse(data.Value["weight"]) / float.Parse(Cultivation.thisObject.num_of_pig_cnt_per_sheds[2].text))) + popup_msgs["kg"]["kg"];
                                        break;
                                    }
                                case "Shed 4":
                                    {

                                        Cultivation.thisObject.avg_weight_sheds[3].font = get_font();
                                        Cultivation.thisObject.avg_weight_sheds[3].text = Mathf.Round((float.Parse(data.Value["weight"]) / float.Parse(Cultivation.thisObject.num_of_pig_cnt_per_sheds[3].text))) + popup_msgs["kg"]["kg"];
                                        break;
                                    }
                            }
                            // One feed notification is written per shed that had pigs processed in
                            // this call.
                            string notify_qry = "INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,situation2,field_1)" +
                                                    "VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + "," + month + ",'notification'," +
                                                    "'In " + data.Value["shed_name"] + " all pigs are feeded.',1,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                                    "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','good_practices','" + GudPratice.thisObject.practice_id + "','" + data.Value["shed_name"] + "');";
                            SqliteManager.thisObject.insertquery(notify_qry);
                        }
                    }
                }
                // Newly procured sheds show a fixed 20 kg and an age of curent_month + 3. For
                // example, month 2 shows 5 plus the months suffix.
                if (gp_name == "procure" && shed_weight.Count > 0)
                {
                    for (int i = 0; i < shed_weight.Count; i++)
                    {
                        KeyValuePair<string, Dictionary<string, string>> data = shed_weight.ElementAt(i);
                        switch (data.Value["shed_name"])
                        {

                            case "Shed 1":
                                {
                                    Cultivation.thisObject.avg_weight_sheds[0].font = get_font();
                                    Cultivation.thisObject.avg_weight_sheds[0].text = 20 + popup_msgs["kg"]["kg"];
                                    Cultivation.thisObject.pig_age_sheds[0].font = get_font();
                                    Cultivation.thisObject.pig_age_sheds[0].text = (Clock_.thisGameObject.curent_month+3) + popup_msgs["months"]["months"];
                                    break;
                                }
                            case "Shed 2":
                                {

                                    Cultivation.thisObject.avg_weight_sheds[1].font = get_font();
                                    Cultivation.thisObject.avg_weight_sheds[1].text = 20 + popup_msgs["kg"]["kg"];
                                    Cultivation.thisObject.pig_age_sheds[1].font = get_font();
                                    Cultivation.thisObject.pig_age_sheds[1].text = (Clock_.thisGameObject.curent_month + 3) + popup_msgs["months"]["months"];
                                    break;
                                }
                            case "Shed 3":
                                {

                                    Cultivation.thisObject.avg_weight_sheds[2].font = get_font();
                                    Cultivation.thisObject.avg_weight_sheds[2].text = 20 + popup_msgs["kg"]["kg"];
                                    Cultivation.thisObject.pig_age_sheds[2].font = get_font();
                                    Cultivation.thisObject.pig_age_sheds[2].text = (Clock_.thisGameObject.curent_month + 3) + popup_msgs["months"]["months"];
                                    break;
                                }
                            case "Shed 4":
                                {

                                    Cultivation.thisObject.avg_weight_sheds[3].font = get_font();
                                    Cultivation.thisObject.avg_weight_sheds[3].text = 20 + popup_msgs["kg"]["kg"];
                                    Cultivation.thisObject.pig_age_sheds[3].font = get_font();
                                    Cultivation.thisObject.pig_age_sheds[3].text = (Clock_.thisGameObject.curent_month + 3) + popup_msgs["months"]["months"];
                                    break;
                                }
                        }
                        string notify_qry = "INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,situation2,field_1)" +
                                                    "VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + "," + month + ",'notification'," +
                                                    "'In " + data.Value["shed_name"] + " all pigs are procured.',1,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                                    "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','good_practices','" + GudPratice.thisObject.practice_id + "','" + data.Value["shed_name"] + "');";
                        SqliteManager.thisObject.insertquery(notify_qry);
                    }
                }
                // The form is closed and the practice video plays only after all writes and label
                // updates are done.
                IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form.SetActive(false);
                GudPratice.thisObject.play_gud_prac_vedio();
            }
            else if (practices_types["short_name"] == "cleaning")
            {
                // Cleaning always ends up here because it turned cleaning_allow off; its rows were
                // already written above, so only the video is played.
                GudPratice.thisObject.play_gud_prac_vedio();
            }
            else
            {
                // Only reached when feed was already recorded this month. Nothing was charged, and
                // the player sees the "feed already" message instead.
                IntilizationOfGameObjecttoJson.thiobject.good_Pratices_Form.SetActive(false);
                IntilizationOfGameObjecttoJson.thiobject.feedrepeat_popup.SetActive(true);
                IntilizationOfGameObjecttoJson.thiobject.feedrepeat_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                IntilizationOfGameObjecttoJson.thiobject.feedrepeat_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["feed_good"]["feed_already"];
            }
        }
    }
    /// <summary>
    /// Lowers value by per percent and rounds to two decimals using Math.Round's default
    /// midpoint-to-even rule. For example, 3.47 with 20 gives 3.47 - 0.694 = 2.776, which rounds to
    /// 2.78.
    /// </summary>
    float _percentage_less_feed(float value, float per)
    {
        value = value - value / 100 * per;
        return (float)Math.Round(value,2);
    }
    /// <summary>
    /// Cleaning and the other practices share one helper; the practice's short_name, not the entry
    /// point, decides what is written.
    /// </summary>
    public void CleangudPratice_OnServer()
    {
        save_good_practice_helper();
    }
    public void SetgoodPraticesData_OnServer()
    {
        save_good_practice_helper();
    }
    /// <summary>
    /// Each selected pig is insured with a fixed sum insured of 12000 and a premium of 720. That
    /// premium is debited to account id 24022 and taken from cash, so insuring three pigs removes
    /// 2160.
    /// </summary>
    public void SetInsurance_OnServer()
	{
        // An empty selection writes nothing and shows no popup.
        if (Insurance.thisObject.insurance_fattening_id.Length > 0)
        {
            for (int i = 0; i < Insurance.thisObject.insurance_fattening_id.Length; i++)
            {
                // Empty or null ids are skipped. The single notification and success popup still
                // appear as long as the array itself is not empty.
                if (Insurance.thisObject.insurance_fattening_id[i] != string.Empty && Insurance.thisObject.insurance_fattening_id[i] != null)
                {
                    string insurance_qry = "INSERT INTO dp3_insurance ( iddp2_players, iddp3_games, game_cycle, iddp3_fattening, sum_insured, premium, is_active, created_date, modified_date ) " +
                     "VALUES ( '" + PLAYER_ID + "', '" + GAME_ID + "', '" + GAME_CYCLE + "', '" + Insurance.thisObject.insurance_fattening_id[i] + "', '12000', " +
                     "'720', 1, '" + getdbdate() + "', '" + getdbdate() + "');";
                    SqliteManager.thisObject.insertquery(insurance_qry);
                    string journal_qry = "INSERT INTO dp3_journal (iddp2_players,iddp3_games,iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date)" +
                                            "VALUES (" + PLAYER_ID + "," + GAME_ID + ",24022," + GAME_CYCLE + "," + YEAR_ID + ",'debit',720,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                            "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                    SqliteManager.thisObject.insertquery(journal_qry);
                    string decrease_bankbalance_qry = "update dp3_games set cash_available = cash_available-720,modified_date='" + getdbdate() + "' where iddp3_games='" + GAME_ID + "'";
                    SqliteManager.thisObject.insertquery(decrease_bankbalance_qry);
                    // Flags the pig as insured, but only when its fattening row is still active.
                    string updte_insur_opted_fatering = "update dp3_fattening set insurance_opted = 1 where iddp3_fattening = '"+ Insurance.thisObject.insurance_fattening_id[i] + "' and  is_active = 1  ";
                    SqliteManager.thisObject.insertquery(updte_insur_opted_fatering);
                }
            }
            // A single notification covers the whole selection and has no month column, unlike the
            // practice notifications.
            string notify_qry = "INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,notify_type,description,is_read,is_active,created_date,modified_date,situation1)" +
                                                "VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + ",'notification'," +
                                                "'Insurance taken',1,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','insurance');";
            SqliteManager.thisObject.insertquery(notify_qry);
            IntilizationOfGameObjecttoJson.thiobject.insuranceSunccessfull_PopUp.SetActive(true);
            IntilizationOfGameObjecttoJson.thiobject.insuranceSunccessfull_PopUp.transform.GetChild(1).GetComponent<Text>().font = get_font();
            IntilizationOfGameObjecttoJson.thiobject.insuranceSunccessfull_PopUp.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["plot_scene"]["insurance_1"];
        }
    }
}
