/*
 * Drives several game screens from the local SQLite store through SqliteManager. It builds the
 * insurance form from uninsured pigs and rolls the monthly sickness and death events. It also
 * lists saved games, advances to the next season and loads scoreboard figures for the cultivation
 * board. Each method builds SQL text from the shared GAME_ID, PLAYER_ID, GAME_CYCLE and YEAR_ID
 * fields, reads rows as string dictionaries and stores results in fields of this partial class. It
 * then hands over to UI singletons such as IntilizationOfGameObjecttoJson.thiobject,
 * ExternalAttacks.thisObject and Savedgames.thisObject. NextSeason_Deatil_fromServer keeps
 * GAME_CYCLE at the old cycle until near its end, so the previous closing balance can be carried
 * forward.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public partial class PostJSON : MonoBehaviour
{
    /// <summary>
    /// Lists every active, not yet insured fattening record of the current game and cycle, fills
    /// the parallel insurance_* arrays by row index and builds one UI row per record under
    /// insurance_row_parent. The pig type name comes from dp1_mastertable_language in the language
    /// gbl_lang_id, so a pig type with no text in that language drops out of the inner join. When
    /// no record matches, nothing is reallocated or shown and the form stays closed.
    /// </summary>
    public void GetInsurance_FromServer()
    {
        string query = @"SELECT cs.`iddp3_fattening` fattening_id,ml.lang_text pig_type_name,fa.`asset_name`,fa.`iddp2_family_assets`,cs.pig_no tag_name 
FROM dp3_fattening cs 
INNER JOIN dp1_pig_type c ON c.`iddp1_pig_type` = cs.`iddp1_pig_type`  
inner join dp1_mastertable_language ml on ml.master_id = c.`iddp1_pig_type` and ml.master_table = 'pig_type' and ml.iddp1_languages = '" + gbl_lang_id + @"'  
INNER JOIN dp2_family_asset fa ON fa.`iddp2_family_assets` = cs.`iddp2_family_asset` 
WHERE cs.iddp3_games = '" + GAME_ID + @"' AND cs.`game_cycle` = '" + GAME_CYCLE + @"' AND cs.`insurance_opted` = 0 AND cs.is_active = 1";
        // The loop below reads datarow[i] for i from 0 to Count - 1, so it relies on getallrows
        // keying its rows with consecutive integers from zero.
        IDictionary<int, Dictionary<string, string>> datarow = SqliteManager.thisObject.getallrows(query);
        if (datarow.Count > 0)
        {
            // All six arrays and InsuranceFormRows share the same length and index, so entry i of
            // each describes the same record.
            insurance_pig_type_name = new string[datarow.Count];
            insurance_shed_name = new string[datarow.Count];
            insurance_premium = new string[datarow.Count];
            insurance_fattening_id = new string[datarow.Count];
            insurance_sum_insured = new string[datarow.Count];
            insurance_tag_name = new string[datarow.Count];
            IntilizationOfGameObjecttoJson.thiobject.InsuranceFormRows = new GameObject[datarow.Count];
            float row_hight = 0;
            for (int i = 0; i < datarow.Count; i++)
            {
                insurance_pig_type_name[i] = datarow[i]["pig_type_name"];
                // The shed label is not the raw asset_name but the text found under that name in
                // popup_msgs["sheds"], so every asset name returned must have an entry there.
                insurance_shed_name[i] = popup_msgs["sheds"][datarow[i]["asset_name"]];
                // Premium and sum insured are the same fixed strings for every row; only the
                // premium is written to the row's text, while the sum insured is kept only in
                // insurance_sum_insured.
                insurance_premium[i] = "720";
                insurance_fattening_id[i] = datarow[i]["fattening_id"];
                insurance_sum_insured[i] = "12000";
                insurance_tag_name[i] = datarow[i]["tag_name"];
                // The first row sits exactly on the reference row and each later one 57 units
                // lower; because the reference moves to the newest row at the end of each pass,
                // offsets add up, e.g. the third row lands 114 below where the first was placed.
                row_hight = i == 0 ? 0 : 57;

                GameObject newrow = Instantiate(IntilizationOfGameObjecttoJson.thiobject.insurance_row);
                IntilizationOfGameObjecttoJson.thiobject.InsuranceFormRows[i] = newrow;
                IntilizationOfGameObjecttoJson.thiobject.InsuranceFormRows[i].SetActive(true);

                // Child order of the row prefab matters: child 0 is the selection toggle, which
                // starts ticked, and children 1 to 4 each hold a Text at their first child for
                // shed, pig type, tag and premium; only shed and pig type get the font from
                // get_font.
                newrow.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
                newrow.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = insurance_shed_name[i];
                newrow.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().font = get_font();
                newrow.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = insurance_pig_type_name[i];
                newrow.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().font = get_font();
                newrow.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = insurance_tag_name[i];
                newrow.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = insurance_premium[i];
                // The world position is set before parenting; SetParent keeps world position by
                // default, so the row stays where it was placed, and the scale is then reset to 1
                // because reparenting can change the local scale.
                newrow.GetComponent<RectTransform>().position = new Vector3(IntilizationOfGameObjecttoJson.thiobject.insurance_refernce_row.GetComponent<RectTransform>().position.x, IntilizationOfGameObjecttoJson.thiobject.insurance_refernce_row.GetComponent<RectTransform>().position.y - row_hight, IntilizationOfGameObjecttoJson.thiobject.insurance_refernce_row.GetComponent<RectTransform>().position.z);
                newrow.GetComponent<RectTransform>().SetParent(IntilizationOfGameObjecttoJson.thiobject.insurance_row_parent);
                newrow.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                // Replaces the stored reference with the new row so the next pass measures from
                // it; after the loop the field points at the last row created, and a later call
                // starts from there.
                IntilizationOfGameObjecttoJson.thiobject.insurance_refernce_row = newrow.transform;
                newrow.SetActive(true);
            }
            // The form is only turned on when at least one row was built.
            IntilizationOfGameObjecttoJson.thiobject.InsuranceForm.SetActive(true);
        }
    }
    /// <summary>
    /// Writes one notification row for the current player, game, year and cycle in the given month,
    /// marked read and active, with created and modified dates both set to the current local time;
    /// month goes into the SQL unquoted, so it must be a number string.
    /// </summary>
    private void _save_notification(string description, string month)
    {
        string insert_query = @"INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date)" +
        "VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + "," + month + ",'notification','" + description + "',1,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
        SqliteManager.thisObject.insertquery(insert_query);

    }
    /// <summary>
    /// Decides once per month whether a random pig falls sick and whether one dies, records each
    /// event in dp8_notifications and dp3_external_attacks, then counts the pigs left and hands the
    /// results to ExternalAttacks. Both sick and dead entries start as flag "no" with empty texts,
    /// so the summary fields get those defaults whenever an event does not happen.
    /// </summary>
    public void ExternalAttack_FromServer()
    {
        IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
        Dictionary<string, Dictionary<string, string>> external_atk = new Dictionary<string, Dictionary<string, string>>();

        external_atk.Add("sick", new Dictionary<string, string>() { { "flag", "no" }, { "notification", string.Empty }, { "pig_no", string.Empty }, { "shed_no", string.Empty } });
        external_atk.Add("dead", new Dictionary<string, string>() { { "flag", "no" }, { "notification", string.Empty }, { "pig_no", string.Empty }, { "shed_no", string.Empty } });


        // The month comes from ExternalAttacks and is used both quoted and unquoted in the SQL
        // below, so it must hold a plain number.
        string month = ExternalAttacks.thisObject.month;

        string qry = @"SELECT COUNT(*) cnt FROM dp3_external_attacks ea WHERE ea.`iddp2_players` = '" + PLAYER_ID + "' AND ea.`iddp3_games` = '" + GAME_ID + "' AND ea.`game_cycle` = '" + GAME_CYCLE + "' AND ea.`month` = '" + month + "' AND ea.`is_active` = 1";
        Dictionary<string, string> datarow = SqliteManager.thisObject.getrow(qry);
        // Events are only rolled when no active external attack row exists for this month; a sick
        // or dead event writes such a row, so a repeat call in the same month skips straight to
        // the counts, while a month with no event stays open to a new roll on the next call.
        if (datarow.Count == 0 || int.Parse(datarow["cnt"]) == 0)
        {
            // Holds the id of the pig made sick in this call, or "0" when none, so the random
            // death further down can leave it out.
            string extattack_fatid = "0";
            string query = "select iddp3_fattening,pig_no from dp3_fattening where iddp3_games = '" + GAME_ID + "' and game_cycle = '" + GAME_CYCLE + "' and is_active = 1 and is_dead =0 and is_sold =0";
            IDictionary<int, Dictionary<string, string>> sick1 = SqliteManager.thisObject.getallrows(query);
            List<string> sick11 = new List<string>();

            if (sick1.Count > 0)
            {
                for (int i = 0; i < sick1.Count; i++)
                {
                    sick11.Add(sick1[i]["iddp3_fattening"]);
                }

                // The pig is chosen before the roll; Random.Range with ints excludes the upper
                // bound, so the index runs from 0 to Count - 1.
                string animal_id1 = sick11[UnityEngine.Random.Range(0, sick11.Count)];

                int sick_roll = UnityEngine.Random.Range(1, 1001);
                // Random.Range with ints excludes the upper bound, so sick_roll runs from 1 to 1000 and
                // the band 501 to 800 gives a 300 in 1000 chance that the chosen pig falls sick.
                if (sick_roll >= 501 && sick_roll <= 800 && animal_id1 != null && animal_id1 != string.Empty)
                {

                    // pig_row supplies the pig number and its shed id, and the shed row supplies
                    // the asset_name for the message, e.g. shed "Shed 1" and pig 7 give "Shed 1,
                    // Pig 7 : Fell sick".
                    string pig_qry = "select * from dp3_fattening where iddp3_fattening='" + animal_id1 + "'";
                    Dictionary<string, string> pig_row = SqliteManager.thisObject.getrow(pig_qry);


                    string shed_qry = "select * from dp2_family_asset where iddp2_family_assets = '" + pig_row["iddp2_family_asset"] + "'";
                    Dictionary<string, string> shed_row = SqliteManager.thisObject.getrow(shed_qry);

                    external_atk["sick"]["flag"] = "yes";
                    external_atk["sick"]["notification"] = shed_row["asset_name"] + ", Pig " + pig_row["pig_no"] + " : Fell sick";

                    //saving to notifcation table
                    string insert_query = @"INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,situation2,field_1,field_2)" +
                    "VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + "," + month + ",'notification','" + external_atk["sick"]["notification"] + "',1,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
                    // situation1 and situation2 tag the notification as an external attack of type
                    // sick, and field_1 and field_2 keep the shed name and pig number apart from
                    // the message text.
                    insert_query += @"'ex_attacks','sick','" + shed_row["asset_name"] + "','" + pig_row["pig_no"] + "');";
                    SqliteManager.thisObject.insertquery(insert_query);

                    //update this to dp3_external_attacks
                    string insert_query_ext = @"INSERT INTO dp3_external_attacks (iddp2_players, iddp3_games, iddp3_fattening, game_cycle, attack_type, month, is_medicated, is_active, created_date, modified_date)" +
                    "VALUES ('" + PLAYER_ID + "', '" + GAME_ID + "', '" + animal_id1 + "', '" + GAME_CYCLE + "', 'sick', '" + month + "', 0,1, '" + getdbdate() + "', '" + getdbdate() + "');";
                    // The attack row starts with is_medicated 0; rows still in that state are what
                    // the death check below picks up in a later month.
                    SqliteManager.thisObject.insertquery(insert_query_ext);


                    extattack_fatid = animal_id1;
                    external_atk["sick"]["pig_no"] = pig_row["pig_no"];
                    external_atk["sick"]["shed_no"] = shed_row["asset_name"];

                }
            }


            // Finds pigs made sick in an earlier month (month compared as a number) that were
            // never medicated and are still alive, active and unsold; these take priority over the
            // random death.
            string query_medic = @"SELECT ea.iddp3_fattening FROM dp3_external_attacks ea inner join dp3_fattening f on f.iddp3_fattening = ea.iddp3_fattening WHERE ea.`iddp2_players` = '" + PLAYER_ID + "' AND ea.`iddp3_games` = '" + GAME_ID + "' AND ea.`game_cycle` = '" + GAME_CYCLE + "' AND ea.`month` < " + month + " AND ea.`is_active` = 1  and ea.attack_type='sick' and ea.is_medicated = 0 and f.is_dead =0 and f.is_active =1  and f.is_sold =0 ";
            IDictionary<int, Dictionary<string, string>> datarow_medic = SqliteManager.thisObject.getallrows(query_medic);



            // b holds the strings "1" to "1000"; c is later filled with each of them times 1 to 5,
            // so c holds every whole number up to 1000 plus the multiples of 2, 3, 4 and 5 up to
            // 2000, 3000, 4000 and 5000, with repeats.
            List<string> b = new List<string>();
            for (int i = 1; i <= 1000; i++)
            {
                b.Add(i.ToString());
            }
            List<string> random = new List<string>();
            List<string> c = new List<string>();
            // no runs from 1 to 10000 and the random death happens when c contains it: any value
            // up to 1000 hits, 4500 hits as 900 times 5, 4999 misses because it is over 1000 and
            // not a multiple of 2 to 5, and anything above 5000 always misses.
            int no = UnityEngine.Random.Range(1, 10001); 
            // When an untreated sick pig exists, one of them is picked at random and marked dead
            // with no roll at all; only otherwise does the else branch try the random death.
            if (datarow_medic.Count > 0)
            {
                for (int i = 0; i < datarow_medic.Count; i++)
                {
                    random.Add(datarow_medic[i]["iddp3_fattening"]);
                }

                string animal_id = random[UnityEngine.Random.Range(0, random.Count)];

                for (int i = 0; i < b.Count; i++)
                {
                    for (int j = 1; j <= 5; j++)
                    {
                        c.Add((int.Parse(b[i]) * j).ToString());
                    }
                }
                string pig_qry = "select * from dp3_fattening where iddp3_fattening='" + animal_id + "'";
                Dictionary<string, string> pig_row = SqliteManager.thisObject.getrow(pig_qry);


                string shed_qry = "select * from dp2_family_asset where iddp2_family_assets = '" + pig_row["iddp2_family_asset"] + "'";
                Dictionary<string, string> shed_row = SqliteManager.thisObject.getrow(shed_qry);

                external_atk["dead"]["flag"] = "yes";
                // The death text puts the pig number first, e.g. pig 7 in "Shed 1" gives "Pig no.7
                // in Shed 1 has died.".
                external_atk["dead"]["notification"] = "Pig no." + pig_row["pig_no"] + " in " + shed_row["asset_name"] + " has died.";

                //saving to notifcation table
                string insert_query = @"INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,situation2,field_1,field_2)" +
                "VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + "," + month + ",'notification','" + external_atk["dead"]["notification"] + "',1,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
                insert_query += @"'ex_attacks','dead','" + shed_row["asset_name"] + "','" + pig_row["pig_no"] + "');";
                SqliteManager.thisObject.insertquery(insert_query);

                //update this to dp3_external_attacks
                string insert_query_ext = @"INSERT INTO dp3_external_attacks (iddp2_players, iddp3_games, iddp3_fattening, game_cycle, attack_type, month, is_medicated, is_active, created_date, modified_date)" +
                "VALUES ('" + PLAYER_ID + "', '" + GAME_ID + "', '" + animal_id + "', '" + GAME_CYCLE + "', 'dead', '" + month + "', 0,1, '" + getdbdate() + "', '" + getdbdate() + "');";
                SqliteManager.thisObject.insertquery(insert_query_ext);

                //update dp3_fattening to is_dead
                string fattnig_upd = "update dp3_fattening set is_dead=1,modified_date='" + getdbdate() + "' where iddp3_fattening='" + animal_id + "'";
                // Setting is_dead removes the pig from the living-pig queries in this method,
                // including the counts at its end and the untreated-sick check in later months.
                SqliteManager.thisObject.insertquery(fattnig_upd);



                external_atk["dead"]["pig_no"] = pig_row["pig_no"];
                external_atk["dead"]["shed_no"] = shed_row["asset_name"];

            }
            else
            {
                // The random death is only tried when dp3_player_pop has no active row for this
                // game and cycle with iddp1_pop 3 in month 1.
                string goatdeath = @"SELECT COUNT(*) cnt FROM dp3_player_pop WHERE iddp3_games = '" + GAME_ID + @"' AND iddp1_pop = 3 AND game_cycle = '" + GAME_CYCLE + @"' AND MONTH = 1 AND is_active = 1";
                Dictionary<string, string> row_goatdeath = SqliteManager.thisObject.getrow(goatdeath);

                if (row_goatdeath.Count == 0 || int.Parse(row_goatdeath["cnt"]) == 0)
                {
                    for (int i = 0; i < b.Count; i++)
                    {
                        for (int j = 1; j <= 5; j++)
                        {
                            c.Add((int.Parse(b[i]) * j).ToString());
                        }
                    }
                    // Reuses query and sick1 to list living, unsold pigs other than the one made
                    // sick earlier in this call; with no sick pig extattack_fatid is "0", so
                    // nothing is left out unless a pig has that id.
                    query = "select iddp3_fattening,pig_no from dp3_fattening where iddp3_games = '" + GAME_ID + "' and game_cycle = '" + GAME_CYCLE + "' and is_active = 1 and is_dead =0  and iddp3_fattening != '" + extattack_fatid + "'  and is_sold =0 ";
                    sick1 = SqliteManager.thisObject.getallrows(query);
                    if (sick1.Count > 0)
                    {

                        random = new List<string>();
                        for (int i = 0; i < sick1.Count; i++)
                        {
                            random.Add(sick1[i]["iddp3_fattening"]);
                        }
                        // As with the sick pick, the pig is drawn first and the check on no then
                        // decides whether anything is written for it.
                        string animal_id = random[UnityEngine.Random.Range(0, random.Count)];
                        if (c.Contains(no.ToString()) && animal_id != null && animal_id != string.Empty)
                        {


                            string pig_qry = "select * from dp3_fattening where iddp3_fattening='" + animal_id + "'";
                            Dictionary<string, string> pig_row = SqliteManager.thisObject.getrow(pig_qry);


                            string shed_qry = "select * from dp2_family_asset where iddp2_family_assets = '" + pig_row["iddp2_family_asset"] + "'";
                            Dictionary<string, string> shed_row = SqliteManager.thisObject.getrow(shed_qry);

                            external_atk["dead"]["flag"] = "yes";
                            external_atk["dead"]["notification"] = "Pig no." + pig_row["pig_no"] + " in " + shed_row["asset_name"] + " has died.";

                            //saving to notifcation table
                            string insert_query = @"INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,situation2,field_1,field_2)" +
                            "VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + "," + month + ",'notification','" + external_atk["dead"]["notification"] + "',1,1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
                            insert_query += @"'ex_attacks','dead','" + shed_row["asset_name"] + "','" + pig_row["pig_no"] + "');";
                            SqliteManager.thisObject.insertquery(insert_query);

                            //update this to dp3_external_attacks
                            string insert_query_ext = @"INSERT INTO dp3_external_attacks (iddp2_players, iddp3_games, iddp3_fattening, game_cycle, attack_type, month, is_medicated, is_active, created_date, modified_date)" +
                            "VALUES ('" + PLAYER_ID + "', '" + GAME_ID + "', '" + animal_id + "', '" + GAME_CYCLE + "', 'dead', '" + month + "', 0,1, '" + getdbdate() + "', '" + getdbdate() + "');";
                            SqliteManager.thisObject.insertquery(insert_query_ext);

                            //update dp3_fattening to is_dead


                            string fattnig_upd = "update dp3_fattening set is_dead=1,modified_date='" + getdbdate() + "' where iddp3_fattening='" + animal_id + "'";
                            // Same write order as the untreated-pig death: notification, attack
                            // row, then the is_dead flag.
                            SqliteManager.thisObject.insertquery(fattnig_upd);
                            external_atk["dead"]["pig_no"] = pig_row["pig_no"];
                            external_atk["dead"]["shed_no"] = shed_row["asset_name"];


                        }
                    }
                }
            }
        }




        // Runs on every call, whether or not events were rolled, so the summary reflects the pigs
        // that are unsold, alive and active at this point.
        string qry3 = @"select count(*) cnt from dp3_fattening where iddp3_games = '" + GAME_ID + "' and game_cycle = '" + GAME_CYCLE + "' and is_sold =0 and is_dead =0 and is_active = 1";
        Dictionary<string, string> datarow3 = SqliteManager.thisObject.getrow(qry3);

        // Count 0 is checked first so a missing row never reaches the cnt lookup; pigAvlbl is "no"
        // only when no living pig is left.
        string pigavlbl = datarow3.Count == 0 || int.Parse(datarow3["cnt"]) == 0 ? "no" : "yes";
        ExternalAttacks.thisObject.pigAvlbl = pigavlbl;


        // Gives one row per shed that still has living pigs, with its count and asset name; sheds
        // without living pigs do not appear.
        string qry2 = "select count(*) pig_cnt,fa.asset_name from dp3_fattening f " +
        " inner join dp2_family_asset fa on fa.iddp2_family_assets = f.iddp2_family_asset " +
        " and f.iddp3_games = fa.iddp3_games " +
        " where f.iddp3_games = '" + GAME_ID + "' and f.game_cycle = '" + GAME_CYCLE + "' and f.is_sold =0 and f.is_dead =0 and f.is_active = 1 group by f.iddp2_family_asset ";

        IDictionary<int, Dictionary<string, string>> datarow2 = SqliteManager.thisObject.getallrows(qry2);

        // Copies the sick and dead results into fields of this class; each keeps flag "no" and
        // empty strings when its event did not happen.
        extrnal_atk_sickFlag = external_atk["sick"]["flag"];
        extrnal_atk_sicknotification = external_atk["sick"]["notification"];
        extrnal_atk_sickPig_no = external_atk["sick"]["pig_no"];
        extrnal_atk_sickshed_no = external_atk["sick"]["shed_no"];

        extrnal_atk_deadFlag = external_atk["dead"]["flag"];
        extrnal_atk_deadnotification = external_atk["dead"]["notification"];
        extrnal_atk_deadPig_no = external_atk["dead"]["pig_no"];
        extrnal_atk_deadshed_no = external_atk["dead"]["shed_no"];
        UnityEngine.MonoBehaviour.print("extrnal_atk_deadshed_no=    " + extrnal_atk_deadshed_no);

        // Both arrays are replaced on each call and follow the row order of datarow2, so entry i
        // pairs a shed name with its pig count.
        extrnal_atk_left_over_pig_cnt = new string[datarow2.Count];
        extrnal_atk_shedname_left_over_pigs = new string[datarow2.Count];

        for (int i = 0; i < datarow2.Count; i++)
        {
            extrnal_atk_left_over_pig_cnt[i] = datarow2[i]["pig_cnt"];
            extrnal_atk_shedname_left_over_pigs[i] = datarow2[i]["asset_name"];

        }
        // The loading image is hidden before any popup is shown.
        IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);

        // With no pigs left, the death display still runs, then the all-died popup opens, the
        // Clock_ timer is stopped and its counters zeroed, the board is cleared for the dead pig's
        // shed name (empty when no death happened in this call), and the cycle-completed handler
        // runs.
        if (pigavlbl == "no")
        {

            UnityEngine.MonoBehaviour.print("THERE ARE NO PIGS******");
            ExternalAttacks.thisObject.externalAttack_dead();
            IntilizationOfGameObjecttoJson.thiobject.all_pigs_dead.SetActive(true);
            IntilizationOfGameObjecttoJson.thiobject.all_pigs_dead.transform.GetChild(1).GetComponent<Text>().font = get_font();
            IntilizationOfGameObjecttoJson.thiobject.all_pigs_dead.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["pig_feed"]["all_died"];
            Clock_.thisGameObject.stopTimeFlag = true;
            Clock_.thisGameObject.seconds_ = 0;
            Clock_.thisGameObject.monosec = 0;
            ExternalAttacks.thisObject.pig_board_clear_update(extrnal_atk_deadshed_no);

			IntilizationOfGameObjecttoJson.thiobject.hide_gudpractices();
            Cultivation.thisObject.Cycle_completed_Pop_up_ok_button();

        
        }
        else
        {
            UnityEngine.MonoBehaviour.print("EXTERNAL ATTACKS******");
            UnityEngine.MonoBehaviour.print("dead notification = " + extrnal_atk_deadnotification);
            UnityEngine.MonoBehaviour.print("sick notification = " + extrnal_atk_sicknotification);
            // Otherwise the death display runs before the sickness display, followed by the pig
            // count update.
            ExternalAttacks.thisObject.externalAttack_dead();
            ExternalAttacks.thisObject.externalAttack_sickness();
            ExternalAttacks.thisObject.pig_text_count_update();
            
        }


    }

    /// <summary>
    /// Lists the player's active games with year range, cash, cycle, net worth and name, and
    /// rebuilds the saved games list from them, newest game id first.
    /// </summary>
    public void SaveGame_OnServer()
    {

        // game_name_description joins the name, or '-' when it is null, with ' - ' and the comment
        // only when the comment is non-empty, e.g. "Farm" with comment "test" gives "Farm - test"
        // and with no comment just "Farm". starting_year is the earliest year among the game's
        // fattening records, or the current year when there are none; the inner join drops games
        // with no scoreboard row for their current cycle.
        string qry = @"SELECT g.iddp3_games game_id,g.`iddp2_players` player_id,IFNULL( IFNULL(g.`game_name`,'-') || case  when g.comment = '' OR g.`comment` IS NULL then '' else ' - ' || g.`comment` end,'-') game_name_description, fy.year current_year,ifnull(MIN(fy1.year),fy.year) starting_year,round(g.cash_available) cash_available, g.game_cycle,round(IFNULL(ms.`networth`,0)) networth FROM dp3_games g INNER JOIN dp3_main_scoreboard ms ON ms.`iddp3_games` = g.`iddp3_games` AND g.`game_cycle` = ms.`game_cycle` INNER JOIN dp1_fin_yr fy ON fy.iddp1_fin_yr = g.iddp1_fin_yr LEFT JOIN dp3_fattening cs ON cs.iddp3_games = g.iddp3_games LEFT JOIN dp1_fin_yr fy1 ON fy1.iddp1_fin_yr = cs.iddp1_fin_yr WHERE g.`iddp2_players` = '" + PLAYER_ID + "' AND g.`is_active` = 1 GROUP BY g.iddp3_games ORDER BY g.iddp3_games DESC";

        IDictionary<int, Dictionary<string, string>> datarow = SqliteManager.thisObject.getallrows(qry);





        MainMenu.thisObject.savedgames_canvas.SetActive(true);
        // The list is shown in landscape, so the orientation is forced right after the canvas
        // opens.
        Screen.orientation = ScreenOrientation.LandscapeLeft;


        //deleting previously added saved games
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("saved_game_clone");
        // Only active clones are destroyed; Destroy takes effect at the end of the frame, so the
        // old rows still exist while the new ones are built.
        for (var i = 0; i < gameObjects.Length; i++)
        {
            if (gameObjects[i].activeSelf)
            {
                Destroy(gameObjects[i]);
            }
        }


        //heading

        GameObject newrow = Instantiate(Savedgames.thisObject.heading_row);
        // The heading is copied onto the template heading's world position and then parented to
        // the saved games canvas; a new heading is made on every call.
        newrow.GetComponent<RectTransform>().position = new Vector3(Savedgames.thisObject.heading_row.GetComponent<RectTransform>().position.x, Savedgames.thisObject.heading_row.GetComponent<RectTransform>().position.y, Savedgames.thisObject.heading_row.GetComponent<RectTransform>().position.z);
        newrow.GetComponent<RectTransform>().SetParent(Savedgames.thisObject.savedGameCanvas.transform);
        newrow.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        newrow.SetActive(true);

        //populate rows
        if (datarow.Count > 0)
        {
            // The first row lands on the template row's position and each later one 120 units
            // lower; unlike the insurance form, the template stays the reference, so the third row
            // is 240 below it.
            float row_hight = 0;
            for (int i = 0; i < datarow.Count; i++)
            {
                GameObject gamerow = Instantiate(Savedgames.thisObject.savedgame_row);
                gamerow.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = datarow[i]["starting_year"];
                gamerow.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = datarow[i]["current_year"];
                gamerow.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = datarow[i]["game_cycle"];
                gamerow.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = display_cur(datarow[i]["cash_available"]);
                gamerow.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = display_cur(datarow[i]["networth"]);
                gamerow.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = datarow[i]["game_name_description"];
                // Child 6 holds the game id as a Text on the child itself rather than under a
                // nested child.
                gamerow.transform.GetChild(6).GetComponent<Text>().text = datarow[i]["game_id"];
				gamerow.GetComponent<RectTransform>().position = new Vector3(Savedgames.thisObject.savedgame_row.GetComponent<RectTransform>().position.x, Savedgames.thisObject.savedgame_row.GetComponent<RectTransform>().position.y - row_hight, Savedgames.thisObject.savedgame_row.GetComponent<RectTransform>().position.z);
                gamerow.GetComponent<RectTransform>().SetParent(Savedgames.thisObject.savedgame_parent.transform);
                gamerow.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                gamerow.SetActive(true);
                row_hight = row_hight + 120;
            }
        }
        // Hides the loading image held by Newpostjson, not the one on
        // IntilizationOfGameObjecttoJson.
        Newpostjson.thisObject.loadingImage.SetActive(false);

    }
    /// <summary>
    /// Closes the current season and opens the next: it updates the scoreboard, increments
    /// game_cycle in dp3_games, adds a consumption record and a fresh scoreboard row for the new
    /// cycle, and carries over the balance. It then updates interest and net assets before
    /// switching GAME_CYCLE and the UI.
    /// </summary>
    public void NextSeason_Deatil_fromServer()
    {
        // This first read is overwritten once the cycle is incremented; _upd_main_scoreboard runs
        // while dp3_games still holds the old cycle.
        Dictionary<string, string> game_model = getgame_model();
        _upd_main_scoreboard();
        // position_seconds is reset and game_status set to 'new' together with the increment, e.g.
        // cycle 3 becomes 4.
        string qry1 = "update dp3_games set game_cycle=game_cycle+1,position_seconds=0,game_status=" + "'new'" + ",modified_date='" + getdbdate() + "' where iddp3_games = '" + GAME_ID + "'";
        SqliteManager.thisObject.insertquery(qry1);



        // Re-read so game_model["game_cycle"] holds the new cycle for the inserts and updates
        // below.
        game_model = getgame_model();
        //insering consumption record'
        Dictionary<string, string> player_model = getplayer_model();

        string qry6 = "select * from dp2_farm_family where iddp3_games = '" + GAME_ID + "' and iddp2_players = '" + PLAYER_ID + "'";
        Dictionary<string, string> family_row = SqliteManager.thisObject.getrow(qry6);
        string cqry = "select fcs+edu_rvalue+hel_rvalue+ecc_rvalue emx from dp7_consumption " +
         " where is_active = 1 and iddp1_fin_yr = '" + YEAR_ID + "' and iddp1_state = '" + player_model["iddp1_state"] + "' " +
              " and asc_category = '" + family_row["asc"] + "'";
        Dictionary<string, string> crow = SqliteManager.thisObject.getrow(cqry);

        // emx is the per-member sum of the four consumption columns for the player's state, year
        // and family asc category, times the family size, e.g. 2500 for 4 members gives 10000.
        float emx = float.Parse(crow["emx"]) * float.Parse(family_row["no_members"]);
        string insqry1 = @"INSERT INTO dp3_player_consumption (iddp3_games, game_cycle, iddp1_fin_yr, emx, is_active, created_date, modified_date, iddp2_players)" +
                "VALUES ('" + GAME_ID + "', '" + game_model["game_cycle"] + "', '" + game_model["iddp1_fin_yr"] + "', '" + emx + "', 1, '" + getdbdate() + "', '" + getdbdate() + "','" + PLAYER_ID + "');";
        SqliteManager.thisObject.insertquery(insqry1);

        // Opens the scoreboard row of the new cycle, which the balance and net-asset updates below
        // then fill in.
        string qry4 = "INSERT INTO dp3_main_scoreboard ("+
                    "iddp3_games, "+
                    "iddp1_fin_yr, "+
                    "game_cycle, "+
                    "is_active, "+
                    "created_date, "+
                    "modified_date, "+
                    "iddp2_players) "+
            "VALUES ("+
                    "'" + GAME_ID + "', "+
                    "'" + game_model["iddp1_fin_yr"] + "', "+
                    "'" + game_model["game_cycle"] + "',1, "+
                    "'" + getdbdate() + "', "+
                    "'" + getdbdate() + "', "+
                    "'" + PLAYER_ID + "');";
        SqliteManager.thisObject.insertquery(qry4);

        // GAME_CYCLE still holds the old cycle here, so this reads the closing balance of the
        // season just ended; moving the GAME_CYCLE update above this line would make it read the
        // new cycle's row instead.
        string _score_qry = "SELECT ROUND(closing_balance) closing_balance FROM dp3_main_scoreboard WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + GAME_CYCLE + "' AND  is_active = 1";
        IDictionary<string, string> _score_row = SqliteManager.thisObject.getrow(_score_qry);
        // With no row, a closing_balance of "0" is added so the lookups below do not throw.
        if (_score_row.Count == 0)
        {
            _score_row.Add("closing_balance", "0");
        }
        // An empty or null balance also becomes "0", so the UPDATE below, which inserts it
        // unquoted, always gets a number.
        _score_row["closing_balance"] = _score_row["closing_balance"] == string.Empty || _score_row["closing_balance"] == null ? "0" : _score_row["closing_balance"];
        string _s = "UPDATE dp3_main_scoreboard SET opening_balance = " + _score_row["closing_balance"] + " ,modified_date='" + getdbdate() + "' WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + game_model["game_cycle"] + "' AND  is_active = 1";
        SqliteManager.thisObject.insertquery(_s);
        // Runs after the opening balance is set and before net assets are stored.
        _interest_calculator();
        // net_assets comes from _net_assets for the whole game and is stored only on the new
        // cycle's row.
        string qry5a = "update dp3_main_scoreboard set net_assets='" + _net_assets(GAME_ID) + "' where iddp3_games='" + GAME_ID + "'   and game_cycle = '" + game_model["game_cycle"] + "'";
        SqliteManager.thisObject.insertquery(qry5a);


        // Only now does the shared GAME_CYCLE move to the new cycle; it is also saved to
        // PlayerPrefs under "gamecycle".
        GAME_CYCLE = game_model["game_cycle"];
        lesson_board.thisObject.show_nextseason_popup = true;
        PlayerPrefs.SetString("gamecycle", GAME_CYCLE);

        IntilizationOfGameObjecttoJson.thiobject.procurement_icon.SetActive(true);
        IntilizationOfGameObjecttoJson.thiobject.next_season_Popup_txt.GetComponent<Text>().font = get_font();
        IntilizationOfGameObjecttoJson.thiobject.next_season_Popup_txt.GetComponent<Text>().text = popup_msgs["pop_msg"]["next_season"];
        // Ends by loading crop details through thisObject for the new cycle.
        thisObject.get_CropDetails_fromServer();
    }

    /// <summary>
    /// Reads the active scoreboard row of the current cycle and stores six of its figures as
    /// whole-number strings before calling DisplayTextInCultivationGameBoard. If the row is
    /// missing, the key lookups throw, and an empty or null figure makes double.Parse throw.
    /// </summary>
    public void CropCultivation_GameBoard()
    {

        string qry = "SELECT * FROM dp3_main_scoreboard WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + GAME_CYCLE + "' AND is_active = 1";
        Dictionary<string, string> datarow = SqliteManager.thisObject.getrow(qry);

        // Math.Round rounds halves to the even neighbour by default, e.g. 2.5 becomes 2 and 3.5
        // becomes 4.
        family_consumption = Math.Round(double.Parse(datarow["consumption"])).ToString();
        cost = Math.Round(double.Parse(datarow["fattening_cost"])).ToString();
        revenue = Math.Round(double.Parse(datarow["revenue"])).ToString();
        income = Math.Round(double.Parse(datarow["income"])).ToString();
        NetWorth = Math.Round(double.Parse(datarow["networth"])).ToString();
        cash = Math.Round(double.Parse(datarow["cash"])).ToString();


        // Runs only after all six fields have been set.
        DisplayTextInCultivationGameBoard.thisObject.display_Cultivation_gameBoard_Texts();


    }



}
