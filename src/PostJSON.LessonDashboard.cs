/*
 * Reads one game cycle's results from the local SQLite store through SqliteManager and fills the
 * lesson dashboard on lesson_board.thisObject with them. The scoreboard row, fattening rows,
 * loans, insurance and practices are queried first, each filtered by GAME_ID and
 * lesson_board.thisObject.game_cycle_val. Per-pig cost, return and profit are then derived, the
 * analysis and recommendation sentences are built, and the household economics table is computed
 * and formatted with display_cur. The UI is written last: cycle dropdown, header, summary cells,
 * one instantiated row per pig, loan, insurance record and report line, then the first tab and
 * either a profit/loss image or the board. Text comes from popup_msgs, and the method relies on
 * gbl_lang_id and Animation_flag.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Linq;
using System;

public partial class PostJSON : MonoBehaviour
{
    /// <summary>
    /// Runs synchronously and only reads the local database through SqliteManager; no network
    /// request is made here. Every query is built by string concatenation with the current game id,
    /// cycle and language id.
    /// </summary>
    public void Get_lessondashboard_From_server()
    {
        // All six totals stay 0 when the cycle has no active scoreboard row. Otherwise each is
        // rounded to a whole number, e.g. "1234.6" becomes 1235.
        float v_consumption = 0, v_opening_balance = 0, v_income = 0, v_networth = 0, v_cash = 0, v_fattening_cost = 0;
        //opening_balance,income,consumption,networth,cash
        string where_cond = " iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + lesson_board.thisObject.game_cycle_val + "' AND is_active = 1";
        // getrow returns a column-to-value map, and its Count is used below to tell whether a
        // matching row exists.
        string sql_q = "SELECT * FROM dp3_main_scoreboard WHERE " + where_cond;
        Dictionary<string, string> main_scoreboard = SqliteManager.thisObject.getrow(sql_q);
        if (main_scoreboard.Count > 0)
        {
            // float.Parse throws if any of these six columns is empty or non-numeric, so the row
            // must carry numeric text for each.
            v_opening_balance = Mathf.Round(float.Parse(main_scoreboard["opening_balance"]));
            v_income = Mathf.Round(float.Parse(main_scoreboard["income"]));
            v_networth = Mathf.Round(float.Parse(main_scoreboard["networth"]));
            v_cash = Mathf.Round(float.Parse(main_scoreboard["cash"]));
            v_consumption = Mathf.Round(float.Parse(main_scoreboard["consumption"]));
            v_fattening_cost = Mathf.Round(float.Parse(main_scoreboard["fattening_cost"]));
        }
        else
        {
            // With no scoreboard row, this map provides "0" for exactly the keys the household
            // economics section reads later. Those float.Parse calls then see zeros instead of
            // missing keys. When a row does exist, the same keys come from the row itself.
            main_scoreboard = new Dictionary<string, string>() { { "loan_interest", "0" }, { "sales", "0" }, { "claim", "0" }, { "ins_prm", "0" }, { "consumption", "0" }, { "loan", "0" }, { "repayment", "0" } };
        }
        // Returns one row per active fattening record of the cycle, with its shed asset name and
        // the pig type name in the current language id. A record whose pig type has no text in
        // that language is dropped by the inner join.
        string fattening_sql_query = "select fa.`asset_name`,cs.is_dead dead_flag,cs.is_sold sold_flag,cs.pig_no,ml.lang_text pig_type_name,cs.iddp2_family_asset,cs.iddp1_pig_type,cs.iddp3_fattening,cs.pig_age FROM dp3_fattening cs INNER JOIN dp2_family_asset fa ON fa.`iddp2_family_assets` = cs.`iddp2_family_asset` INNER JOIN dp1_pig_type c ON c.`iddp1_pig_type` = cs.`iddp1_pig_type`  inner join dp1_mastertable_language ml on ml.master_id = c.`iddp1_pig_type` and ml.master_table='pig_type' and ml.iddp1_languages= '" + gbl_lang_id + "' WHERE cs.`iddp3_games` = '" + GAME_ID + "' AND cs.`game_cycle` = '" + lesson_board.thisObject.game_cycle_val + "' AND cs.`is_active` = 1";
        // The loop below indexes ffresult[i] from 0 up to Count-1, so it relies on getallrows
        // keying rows 0, 1, 2 and so on.
        Dictionary<int, Dictionary<string, string>> ffresult = SqliteManager.thisObject.getallrows(fattening_sql_query);
        List<string> p_type_nms = new List<string>();
        List<int> p_ages = new List<int>();
        // Accumulates profit per pig type name, stored as a numeric string under the key "profit".
        Dictionary<string, Dictionary<string, string>> p_type_wise_profit = new Dictionary<string, Dictionary<string, string>>();
        // Holds the same row dictionaries as ffresult, since Add stores the reference. The keys
        // added below (fattening_cost, return_amt, profit) therefore also appear in ffresult's
        // rows. The rows are rendered later in this index order.
        Dictionary<int, Dictionary<string, string>> global_data = new Dictionary<int, Dictionary<string, string>>();
        // Total sales return across all fattening rows. It is shown in the fourth summary cell of
        // gb_content5, not taken from the scoreboard.
        float inc_return_amt = 0;
        if (ffresult.Count > 0)
        {
            for (int i = 0; i < ffresult.Count; i++)
            {
                Dictionary<string, string> res = ffresult[i];
                global_data.Add(i, res);
                //pig_type_nms
                p_type_nms.Add(res["pig_type_name"]);
                // pig_age must be integer text; int.Parse throws otherwise.
                p_ages.Add(int.Parse(res["pig_age"]));
                //fattening cost
                string sql_qry = "SELECT SUM(ROUND(IFNULL(cost,0))) fattening_cost FROM dp3_player_pop WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + lesson_board.thisObject.game_cycle_val + "' AND iddp2_family_asset = '" + res["iddp2_family_asset"] + "' AND iddp1_pig_type = '" + res["iddp1_pig_type"] + "' AND  iddp3_fattening ='" + res["iddp3_fattening"] + "' AND is_active = 1";
                // Sums the practice costs recorded against this exact asset, pig type and
                // fattening id. The SUM has no outer IFNULL, so an empty value is mapped to "0" on
                // the next line before anything parses it.
                Dictionary<string, string> ff_cost = SqliteManager.thisObject.getrow(sql_qry);
                global_data[i].Add("fattening_cost", ((ff_cost["fattening_cost"] == string.Empty ? "0" : ff_cost["fattening_cost"])));
                //return amount
                string qry_sales = "SELECT IFNULL(SUM(ROUND(IFNULL(quantity_kg*price_per_kg,0))),0) return_amt FROM dp3_production_store WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + lesson_board.thisObject.game_cycle_val + "'  AND production_id = '" + res["iddp3_fattening"] + "' AND  [transaction] = 'outflow' AND is_active = 1";
                // Outflow rows of the production store whose production_id is this fattening id
                // count as its sales. The outer IFNULL makes the sum "0" when there are none, so
                // float.Parse is safe here.
                Dictionary<string, string> sales = SqliteManager.thisObject.getrow(qry_sales);
                inc_return_amt += float.Parse(sales["return_amt"]);
                global_data[i].Add("return_amt", sales["return_amt"]);
                //profit
                float profit = ((float.Parse(sales["return_amt"])) == 0) ? 0 : float.Parse(sales["return_amt"]) - float.Parse(global_data[i]["fattening_cost"]);
                global_data[i].Add("profit", profit.ToString());
                // Seeds a type with "0" the first time its name appears, so the addition below
                // always finds the key.
                if (!p_type_wise_profit.ContainsKey(res["pig_type_name"]))
                {
                    p_type_wise_profit.Add(res["pig_type_name"], new Dictionary<string, string>() { { "profit", "0" } });
                }
                // Adds this pig's profit through a parse and ToString round trip. For example, two
                // pigs of one type with 3000 and -1000 leave "2000".
                p_type_wise_profit[res["pig_type_name"]]["profit"] = (float.Parse(p_type_wise_profit[res["pig_type_name"]]["profit"]) + profit).ToString();
            }
        }
        string p_types = string.Empty;
        if (p_type_nms.Count > 0)
        {
            // Joins the distinct type names with "," when the language id is "1" and "["
            // otherwise. For example, A, B, A becomes "A,B".
            p_types = String.Join((gbl_lang_id == "1") ? "," : "[", p_type_nms.Distinct().ToArray());
        }
        int max_age = 0;
        if (p_ages.Count > 0)
        {
            // max_age stays 0 when there are no fattening rows, so the age-based recommendations
            // below are then skipped.
            max_age = p_ages.Distinct().Max();
        }

        // Returns one row per loan through GROUP BY. The LEFT JOIN keeps loans that have no
        // repayments, and their repayment_amt comes out as 0.
        string loan_sql_query = "SELECT ml.lang_text loan_source,round(i.`amount`) loan_amt,round(IFNULL(i.`interest_amt`,0)) interest_amt,round(IFNULL(SUM(r.`repay_amt`),0)) repayment_amt,round(i.`outstanding_amt`) outstanding_amt FROM dp3_loan i INNER JOIN dp2_loan_source ls ON ls.`iddp2_loan_source` = i.`iddp2_loan_source` inner join dp1_mastertable_language ml on ml.master_id = i.`iddp2_loan_source` and ml.master_table='loan_source' and ml.iddp1_languages= '" + gbl_lang_id + "'  LEFT JOIN dp3_repayment r ON r.`iddp3_loan` = i.`iddp3_loan` WHERE i.iddp3_games = '" + GAME_ID + "' AND i.`game_cycle` = '" + lesson_board.thisObject.game_cycle_val + "' AND i.`is_active` = 1 GROUP BY i.`iddp3_loan`";
        Dictionary<int, Dictionary<string, string>> loanresult = SqliteManager.thisObject.getallrows(loan_sql_query);
        // Returns one row per insured fattening, ordered by pig number, with a missing damage or
        // claim amount shown as 0.
        string insurance_sql_query = "SELECT fa.`asset_name` shed_name,round(fa.`area`,1) shed_area,ml.lang_text pig_type_name,round(i.`premium`) premium,round(i.`sum_insured`) sum_insured,round(IFNULL(i.`damage`,0)) damage ,round(IFNULL(i.`claim_amount`,0)) claim_amt,c.pig_no,c.is_dead dead_flag FROM dp3_insurance i INNER JOIN dp3_fattening c ON c.`iddp3_fattening` = i.`iddp3_fattening` INNER JOIN dp2_family_asset fa ON fa.`iddp2_family_assets` = c.`iddp2_family_asset` inner join dp1_pig_type pt on pt.iddp1_pig_type = c.iddp1_pig_type inner join dp1_mastertable_language ml on ml.master_id = c.`iddp1_pig_type` and ml.master_table='pig_type' and ml.iddp1_languages= '" + gbl_lang_id + "' WHERE i.iddp3_games = '" + GAME_ID + "' AND i.`game_cycle` = '" + lesson_board.thisObject.game_cycle_val + "' AND i.`is_active` = 1 ORDER BY c.`pig_no` asc";
        Dictionary<int, Dictionary<string, string>> insuranceresult = SqliteManager.thisObject.getallrows(insurance_sql_query);

        // Holds the analysis lines shown under gb_c6_parent1; recomdreport holds the lines shown
        // under gb_c6_parent2.
        List<string> analysisreport = new List<string>();
        List<string> recomdreport = new List<string>();

        string practices_sql_query = "SELECT GROUP_CONCAT(DISTINCT c.pop_name) practices FROM dp3_player_pop cp INNER JOIN dp1_pop c ON c.`iddp1_pop` = cp.`iddp1_pop` WHERE cp.`iddp3_games` = '" + GAME_ID + "' AND cp.`game_cycle` = '" + lesson_board.thisObject.game_cycle_val + "' AND cp.`is_active` = 1";
        // Joins the distinct practice names of the cycle in the current language, separated by "["
        // when the language id is "2" and "," otherwise. This matches the separators used for type
        // names.
        practices_sql_query = "select group_concat(res.lang_text,case when '"+gbl_lang_id+"' = '2' then '[' else ',' end) practices from (select distinct ml.lang_text from dp3_player_pop cp inner join dp1_mastertable_language ml on ml.master_id = cp.iddp1_pop and ml.master_table = 'pop' and ml.iddp1_languages = '" + gbl_lang_id+"'  where cp.iddp3_games = '" + GAME_ID + "' and cp.game_cycle = '" + lesson_board.thisObject.game_cycle_val + "' and cp.is_active = 1) res";
        Dictionary<string, string> practices_res = SqliteManager.thisObject.getrow(practices_sql_query);
        string practices_ary_str = "";
        if (practices_res.Count > 0)
        {
            practices_ary_str = practices_res["practices"];
        }
        // Language id "1" gets an inline sentence and id "2" gets one assembled from popup_msgs
        // pieces. Any other id gets no opening sentence.
        if (gbl_lang_id == "1")
        {
            analysisreport.Add("You have successfully played Pashu Paalan Game for the cycle - " + lesson_board.thisObject.game_cycle_val + ",and have fattened " + p_types + ".");
        }
        else if (gbl_lang_id == "2")
        {
            analysisreport.Add(popup_msgs["analytical_report"]["str_11"] + " " + lesson_board.thisObject.game_cycle_val + " " + popup_msgs["analytical_report"]["str_12"] + " " + p_types + " " + popup_msgs["analytical_report"]["str_13"]);
        }

        // The practices sentence is added for every language id, even when practices_ary_str is
        // empty.
        analysisreport.Add(popup_msgs["analytical_report"]["str_10"] + " " + practices_ary_str);

        // Both recommendation entries are added only when the oldest pig's age exceeds 10. For
        // example, ages 4 and 12 give a max of 12 and both lines. Otherwise the recommendation
        // list stays empty.
        if (max_age > 10)
        {
            recomdreport.Add(popup_msgs["analytical_report"]["str_8"]);
            recomdreport.Add(popup_msgs["analytical_report"]["str_9"]);
        }

        List<string> profitable = new List<string>();
        List<string> unprofitable = new List<string>();
        float unprof_val = 0;

        // Splits pig types into loss-making ones (profit below 0) and profitable ones (profit 0 or
        // more).
        for (int p_t_p = 0; p_t_p < p_type_wise_profit.Count; p_t_p++)
        {
            // ElementAt walks the dictionary's enumeration up to index p_t_p on each pass.
            KeyValuePair<string, Dictionary<string, string>> type_profit = p_type_wise_profit.ElementAt(p_t_p);
            if (float.Parse(type_profit.Value["profit"]) < 0)
            {
                // Counts loss-making types; the count is only compared with 0 below.
                unprof_val++;
                // Each entry is a leading space, the type name, the currency label from
                // popup_msgs["inr"]["inr"], and the amount formatted by display_cur.
                unprofitable.Add(" " + type_profit.Key + " " + popup_msgs["inr"]["inr"] + " " + display_cur(type_profit.Value["profit"]));

            }
            else
            {
                profitable.Add(" " + type_profit.Key + " " + popup_msgs["inr"]["inr"] + " " + display_cur(type_profit.Value["profit"]));
            }
        }

        // True when no pig type lost money, which includes the case of no fattening rows at all.
        bool is_fattening_profitable = (unprof_val > 0) ? false : true;

        // Assembles one paragraph: the profitable list, the loss list, a verdict on fattening, and
        // a net worth sentence.
        string discription1 = string.Empty;
        if (profitable.Count > 0)
        {
            discription1 += popup_msgs["analytical_report"]["text_14"] + " ";
            discription1 += String.Join((gbl_lang_id == "1") ? "," : "[", profitable.ToArray());
        }
        if (unprofitable.Count > 0)
        {
            discription1 += popup_msgs["analytical_report"]["text_15"] + " ";
            discription1 += String.Join((gbl_lang_id == "1") ? "," : "[", unprofitable.ToArray());
        }
        if (is_fattening_profitable)
        {
            discription1 += " " + popup_msgs["analytical_report"]["text_16"] + " ";
        }
        else
        {
            discription1 += " " + popup_msgs["analytical_report"]["str_14"] + " ";

        }
        if (gbl_lang_id == "1")
        {
            // A net worth of exactly 0 is reported as negative. Language id "1" formats the amount
            // with display_cur, while id "2" uses the raw v_networth.ToString().
            discription1 += " Your networth continues to be " + ((v_networth > 0) ? "positive" : "negative") + " which is at Rs." + display_cur(v_networth.ToString());
        }
        else if (gbl_lang_id == "2")
        {
            discription1 += popup_msgs["analytical_report"]["str_15"] + " " + ((v_networth > 0) ? popup_msgs["analytical_report"]["str_16"] : popup_msgs["analytical_report"]["str_17"]) + " " + popup_msgs["analytical_report"]["str_18"] + " " + v_networth.ToString() + " " + popup_msgs["analytical_report"]["str_19"];
        }
        if (discription1 != string.Empty)
        {
            analysisreport.Add(discription1);
        }

        // Totals claim and premium over all insurance rows. These decide which closing insurance
        // message is added below.
        float insrnc_cliam = 0, insrnc_premium = 0;

        if (insuranceresult.Count > 0)
        {
            for (int i = 0; i < insuranceresult.Count; i++)
            {
                insrnc_cliam += float.Parse(insuranceresult[i]["claim_amt"]);
                insrnc_premium += float.Parse(insuranceresult[i]["premium"]);
            }
        }

        //networth change
        string prev_game_cycle = (int.Parse(lesson_board.thisObject.game_cycle_val) - 1).ToString();
        // prev_game_cycle is the current cycle minus one, e.g. "3" gives "2", and cycle 1 gives
        // "0".
        string q_o_n = "SELECT IFNULL(networth,0) networth FROM dp3_main_scoreboard WHERE iddp3_games = '" + GAME_ID + "'  AND game_cycle = '" + prev_game_cycle + "' AND is_active = 1";
        Dictionary<string, string> old_networth = SqliteManager.thisObject.getrow(q_o_n);
        // Compares with the previous cycle's net worth, which is taken as 0 when that row is
        // absent. For example, 12000 now against 15000 before gives -3000.
        float networth_chg = v_networth - float.Parse(((old_networth.Count > 0) ? old_networth["networth"] : "0"));

        // Adds a note when every type was profitable and net worth still fell.
        if (is_fattening_profitable && networth_chg < 0)
        {
            analysisreport.Add(popup_msgs["analytical_report"]["str_4"]);
        }

        // Only the first true case adds a closing line: a received claim, then a premium paid
        // without claim, then a loss, then the default. A claim also adds a language-specific
        // sentence with both amounts before str_3.
        if (insrnc_cliam > 0)
        {
            if (gbl_lang_id == "1")
            {
                analysisreport.Add(" You have been smart in taking pig insurance and for this you have received Rs. " + display_cur(insrnc_cliam.ToString()) + " as your claim by paying a small premium amount of Rs. " + display_cur(insrnc_premium.ToString()) + ". ");
            }
            else if (gbl_lang_id == "2")
            {
                // In the language id "2" sentence the premium comes before the claim, and both are
                // shown unformatted.
                analysisreport.Add(popup_msgs["analytical_report"]["str_5"] + " " + insrnc_premium.ToString() + " " + popup_msgs["analytical_report"]["str_6"] + " " + insrnc_cliam.ToString() + " " + popup_msgs["analytical_report"]["str_7"]);
            }
            analysisreport.Add(popup_msgs["analytical_report"]["str_3"]);
        }
        else if (insrnc_premium > 0)
        {
            analysisreport.Add(popup_msgs["analytical_report"]["str_3"]);
        }
        else if (!is_fattening_profitable)
        {
            analysisreport.Add(popup_msgs["analytical_report"]["str_2"]);
        }
        else
        {
            analysisreport.Add(popup_msgs["analytical_report"]["str_1"]);
        }
        //hh_econ

        Dictionary<string, Dictionary<string, string>> hh_economics = new Dictionary<string, Dictionary<string, string>>();
        // The loop near the end writes the i-th enumerated entry of this inner dictionary into
        // hh_economics_ele[i]. The order in which keys are first added here therefore decides
        // which UI element shows which value, and any new key shifts that mapping.
        hh_economics.Add("hh_economics", new Dictionary<string, string>());

        // Opening cash is the rounded opening balance from the scoreboard, or 0 without a row.
        hh_economics["hh_economics"].Add("opening_cash", v_opening_balance.ToString());

        // The net_assets column holds a list of asset ids that is spliced directly into the IN
        // (...) clause below.
        string q_o_aset_val = "SELECT net_assets FROM `dp3_main_scoreboard` WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + lesson_board.thisObject.game_cycle_val + "' AND is_active = 1";
        Dictionary<string, string> o_aset_val = SqliteManager.thisObject.getrow(q_o_aset_val);
        Dictionary<string, string> net_assets = new Dictionary<string, string>() { { "val", "0" } };

        // The key is present only when a scoreboard row exists. Otherwise net_assets stays
        // {"val","0"} and no asset query runs.
        if (o_aset_val.ContainsKey("net_assets"))
        {
            // Sums the value of the listed assets that are owned, active and not sold. An empty
            // result is handled by the empty and null checks that follow.
            string net_assets_sql = "SELECT SUM(fa.`value`) val FROM dp2_family_asset fa WHERE fa.`iddp2_family_assets` IN (" + o_aset_val["net_assets"] + ") AND fa.ownership = 'Own' AND fa.`is_active` = 1 AND fa.`is_sold` =0 ";
            net_assets = SqliteManager.thisObject.getrow(net_assets_sql);
        }
        hh_economics["hh_economics"].Add("opening_asset", ((net_assets["val"] == string.Empty || net_assets["val"] == null) ? "0" : net_assets["val"]));

        // Opening net worth is opening asset value plus opening cash, e.g. 40000 + 5000 = 45000.
        hh_economics["hh_economics"].Add("opening_networth", (float.Parse((net_assets["val"] == string.Empty || net_assets["val"] == null) ? "0" : net_assets["val"]) + v_opening_balance).ToString());

        //asset_bought

        string q_bought_assets = "SELECT buy_assets FROM `dp3_main_scoreboard` WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + lesson_board.thisObject.game_cycle_val + "' AND is_active = 1";
        // Uses the same pattern as the opening assets, with the buy_assets id list.
        Dictionary<string, string> o_bought_assets = SqliteManager.thisObject.getrow(q_bought_assets);
        Dictionary<string, string> bought_assets = new Dictionary<string, string>() { { "val", "0" } };

        if (o_bought_assets.ContainsKey("buy_assets"))
        {
            string bought_assets_sql = "SELECT SUM(fa.`value`) val FROM dp2_family_asset fa WHERE fa.`iddp2_family_assets` IN (" + o_bought_assets["buy_assets"] + ") AND fa.ownership = 'Own' AND fa.`is_active` = 1 AND fa.`is_sold` =0 ";
            bought_assets = SqliteManager.thisObject.getrow(bought_assets_sql);
        }
        // Added raw here, then overwritten at 262 with the value normalized to "0" when empty.
        hh_economics["hh_economics"].Add("asset_bought", (bought_assets["val"]));

        //asset_sold

        string q_sold_assets = "SELECT sold_assets FROM `dp3_main_scoreboard` WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + lesson_board.thisObject.game_cycle_val + "' AND is_active = 1";
        // Uses the same pattern with the sold_assets id list, but the query filters on is_sold =
        // 1.
        Dictionary<string, string> o_sold_assets = SqliteManager.thisObject.getrow(q_sold_assets);
        Dictionary<string, string> sold_assets = new Dictionary<string, string>() { { "val", "0" } };

        if (o_sold_assets.ContainsKey("sold_assets"))
        {
            string sold_assets_sql = "SELECT SUM(fa.`value`) val FROM dp2_family_asset fa WHERE fa.`iddp2_family_assets` IN (" + o_sold_assets["sold_assets"] + ") AND fa.ownership = 'Own' AND fa.`is_active` = 1 AND fa.`is_sold` =1 ";
            sold_assets = SqliteManager.thisObject.getrow(sold_assets_sql);

        }

        // Only loan_interest is guarded against null; the other scoreboard keys are parsed as they
        // are.
        main_scoreboard["loan_interest"] = (main_scoreboard["loan_interest"] == null) ? "0" : main_scoreboard["loan_interest"];
        // Normalizes the three asset sums to "0" so that the float.Parse calls below cannot fail
        // on an empty result.
        net_assets["val"] = (net_assets["val"] == string.Empty || net_assets["val"] == null) ? "0" : net_assets["val"];
        bought_assets["val"] = (bought_assets["val"] == string.Empty || bought_assets["val"] == null) ? "0" : bought_assets["val"];
        sold_assets["val"] = (sold_assets["val"] == string.Empty || sold_assets["val"] == null) ? "0" : sold_assets["val"];
        net_assets["val"] = (net_assets["val"] == string.Empty || net_assets["val"] == null) ? "0" : net_assets["val"];
        hh_economics["hh_economics"]["asset_bought"] = (bought_assets["val"]);
        // asset_sold is first added here, so in enumeration order it follows asset_bought.
        hh_economics["hh_economics"]["asset_sold"] = (sold_assets["val"]);

        //net_asset_change = assetbought - assetsold
        hh_economics["hh_economics"]["net_asset_change"] = (float.Parse((bought_assets["val"] == string.Empty || bought_assets["val"] == null) ? "0" : bought_assets["val"]) - float.Parse((sold_assets["val"] == string.Empty || sold_assets["val"] == null) ? "0" : sold_assets["val"])).ToString();

        //enterprise revenue = sales

        hh_economics["hh_economics"]["revenue_enterprise"] = main_scoreboard["sales"];

        //enterprise expendtiture = interest + fattening cost

        hh_economics["hh_economics"]["expenditure_enterprise"] = (float.Parse(main_scoreboard["loan_interest"]) + v_fattening_cost).ToString();

        //enterprise income = revenue - expenditure

        hh_economics["hh_economics"]["income_enterprise"] = (float.Parse(main_scoreboard["sales"]) - (float.Parse(main_scoreboard["loan_interest"]) + v_fattening_cost)).ToString();

        //insurance = claim

        hh_economics["hh_economics"]["claim"] = main_scoreboard["claim"];

        //insurance = premium

        float premium_val = (main_scoreboard["ins_prm"] == string.Empty) ? 0 : float.Parse(main_scoreboard["ins_prm"]);

        // premium_val treats an empty ins_prm as 0. It feeds premium, net_insurance,
        // total_cashflow and closing_networth.
        hh_economics["hh_economics"]["premium"] = (premium_val).ToString();

        //net = claim -premium

        hh_economics["hh_economics"]["net_insurance"] = (float.Parse(main_scoreboard["claim"]) - premium_val).ToString();

        //hh_income

        hh_economics["hh_economics"]["hh_income"] = ("0");

        //expenses

        hh_economics["hh_economics"]["hh_expenses"] = (main_scoreboard["consumption"]);


        //hh_cash_flow = hh_income - expenses

        hh_economics["hh_economics"]["hh_cash_flow"] = (-float.Parse(main_scoreboard["consumption"])).ToString();

        //loan

        hh_economics["hh_economics"]["loan"] = (main_scoreboard["loan"]);

        //repayment

        hh_economics["hh_economics"]["repayment"] = ((float.Parse(main_scoreboard["repayment"])) > 0 ? (float.Parse(main_scoreboard["repayment"]) - float.Parse(main_scoreboard["loan_interest"])) : 0).ToString();

        //net_loan = loan - repayment

        hh_economics["hh_economics"]["net_loan"] = (float.Parse(main_scoreboard["loan"]) - (float.Parse(main_scoreboard["repayment"]) - float.Parse(main_scoreboard["loan_interest"]))).ToString();

        // total_cashflow = opening cash − net asset change + enterprise income + (claim − premium)
        // − consumption + net loan. For example, 5000 − 2000 + 3000 − 500 − 1000 + 1000 = 5500. It
        // parses values already stored in hh_economics, so it must run before the display_cur
        // formatting loop.
        hh_economics["hh_economics"]["total_cashflow"] = (v_opening_balance - float.Parse(hh_economics["hh_economics"]["net_asset_change"]) + (float.Parse(hh_economics["hh_economics"]["income_enterprise"])) + (float.Parse(main_scoreboard["claim"]) - premium_val) - (float.Parse(main_scoreboard["consumption"])) + float.Parse(hh_economics["hh_economics"]["net_loan"])).ToString();

        // Closing asset value is opening assets plus bought minus sold, e.g. 40000 + 2000 − 0 =
        // 42000.
        hh_economics["hh_economics"]["closing_asset"] = (float.Parse((net_assets["val"] == string.Empty || net_assets["val"] == null) ? "0" : net_assets["val"]) + (float.Parse(bought_assets["val"] == string.Empty || bought_assets["val"] == null ? "0" : bought_assets["val"]) - float.Parse(sold_assets["val"] == string.Empty || sold_assets["val"] == null ? "0" : sold_assets["val"]))).ToString();


        // Closing net worth is opening assets + opening cash + enterprise income + net insurance −
        // consumption, and it leaves out loans and asset changes. For example, 40000 + 5000 + 3000
        // − 500 − 1000 = 46500.
        hh_economics["hh_economics"]["closing_networth"] = ((float.Parse(net_assets["val"])) + v_opening_balance + (float.Parse(main_scoreboard["sales"]) - (float.Parse(main_scoreboard["loan_interest"]) + v_fattening_cost)) + (float.Parse(main_scoreboard["claim"]) - premium_val) - (float.Parse(main_scoreboard["consumption"]))).ToString();

        // Replaces every value with its display_cur text in place. After this point nothing parses
        // these values again; they only reach the UI.
        for (int l = 0; l < hh_economics["hh_economics"].Count; l++)
        {
            KeyValuePair<string, string> temp = hh_economics["hh_economics"].ElementAt(l);
            hh_economics["hh_economics"][temp.Key] = display_cur(temp.Value);
        }
        // Provides the year shown in the header at 353.
        string selyear = "select * from dp1_fin_yr where iddp1_fin_yr = '" + YEAR_ID + "'";
        Dictionary<string, string> slyear = SqliteManager.thisObject.getrow(selyear);
        List<string> cycle_list = new List<string>();
        string selector_val = "0";
        string game_cycle_val = "1";
        // Builds dropdown options "1" to GAME_CYCLE, and selector_val becomes the zero-based index
        // of the current cycle, e.g. cycle "3" gives index 2. If the cycle is outside that range,
        // index 0 and caption "1" remain.
        for (int gs = 1; gs <= int.Parse(thisObject.GAME_CYCLE); gs++)
        {
            cycle_list.Add(gs.ToString());
            if (lesson_board.thisObject.game_cycle_val == gs.ToString())
            {
                selector_val = (gs - 1).ToString(); game_cycle_val = gs.ToString();
            }
        }
        lesson_board.thisObject.gc_dropdown.GetComponent<Dropdown>().ClearOptions();
        lesson_board.thisObject.gc_dropdown.GetComponent<Dropdown>().AddOptions(cycle_list);
        // Sets the caption text directly in addition to the value below.
        lesson_board.thisObject.gc_dropdown.GetComponent<Dropdown>().captionText.text = game_cycle_val;
        lesson_board.thisObject.gc_dropdown.GetComponent<Dropdown>().value = int.Parse(selector_val);
        //Remove if any active state is available in the common canvas
        lesson_board.thisObject.remove_active_ele();
        // Finds the header block by child position (contents, first child, second child), so
        // reordering the hierarchy breaks these lookups.
        GameObject alert_contents = lesson_board.thisObject.game_board_contents.transform.GetChild(0).transform.GetChild(1).gameObject; //lesson board contents>lesson board
        // The four header fields are player id, cycle, financial year and formatted opening
        // balance.
        alert_contents.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = thisObject.PLAYER_ID;
        alert_contents.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = lesson_board.thisObject.game_cycle_val.ToString();
        alert_contents.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = slyear["year"];
        alert_contents.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = display_cur(v_opening_balance.ToString());
        string s_fattening_cost = (v_fattening_cost).ToString();
        string s_loan_intrst = (main_scoreboard["loan_interest"]);
        // Expenditure cell: fattening cost plus the scoreboard loan interest, parsed as double.
        lesson_board.thisObject.gb_content5.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = display_cur((double.Parse(s_fattening_cost) + double.Parse(s_loan_intrst)).ToString());
        lesson_board.thisObject.gb_content5.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = display_cur(v_consumption.ToString()); //get the consumption value
        // Fattening cost plus consumption.
        lesson_board.thisObject.gb_content5.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = display_cur((v_fattening_cost + v_consumption).ToString()); //consumption
        // Shows the sales return summed in the fattening loop.
        lesson_board.thisObject.gb_content5.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = display_cur(inc_return_amt.ToString());
        lesson_board.thisObject.gb_content5.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = display_cur(v_income.ToString());
        lesson_board.thisObject.gb_content5.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = display_cur(v_networth.ToString());
        lesson_board.thisObject.gb_content5.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().text = display_cur(v_cash.ToString());

        // Each list's rows are placed 100 units lower than the previous one, measured from its
        // template's world position, e.g. the third row sits 200 below. The position is set before
        // SetParent.
        float yAxis = 0.0f;
        for (int i = 0; i < global_data.Count; i++)
        {
            // For the status column, dead takes precedence over sold, and neither flag set shows
            // live.
            string f_d_flag = global_data[i]["dead_flag"];
            string sold_flag = global_data[i]["sold_flag"];
            GameObject gb_c2_row = Instantiate(lesson_board.thisObject.gb_c2_row);
            gb_c2_row.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = global_data[i]["asset_name"];
            gb_c2_row.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = global_data[i]["pig_no"];
            gb_c2_row.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = global_data[i]["pig_type_name"];
            gb_c2_row.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = display_cur(global_data[i]["fattening_cost"]);
            gb_c2_row.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = display_cur(global_data[i]["return_amt"]);
            gb_c2_row.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = display_cur(global_data[i]["profit"]);
            gb_c2_row.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().text = (f_d_flag == "1") ? popup_msgs["analytical_report"]["dead"] : ((sold_flag == "1") ? popup_msgs["analytical_report"]["sold"] : popup_msgs["analytical_report"]["live"]);
            // get_font is applied to the type-name and status columns, which carry localized text.
            gb_c2_row.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().font = get_font();
            gb_c2_row.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().font = get_font();
            gb_c2_row.tag = "gb_c2_row";
            gb_c2_row.GetComponent<RectTransform>().position = new Vector3(lesson_board.thisObject.gb_c2_row.GetComponent<RectTransform>().position.x, lesson_board.thisObject.gb_c2_row.GetComponent<RectTransform>().position.y - yAxis, lesson_board.thisObject.gb_c2_row.GetComponent<RectTransform>().position.z);
            gb_c2_row.GetComponent<RectTransform>().SetParent(lesson_board.thisObject.gb_c2_parent.transform);
            // Resets the scale to 1 after parenting so the row keeps its template size.
            gb_c2_row.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
            gb_c2_row.SetActive(true);
            yAxis += 100f;
        }
        // Offsets restart at 0 for each list because each list has its own parent and template.
        yAxis = 0.0f;
        for (int i = 0; i < loanresult.Count; i++)
        {
            GameObject gb_c3_row = Instantiate(lesson_board.thisObject.gb_c3_row);
            gb_c3_row.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = (loanresult[i]["loan_source"]);
            gb_c3_row.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = display_cur(loanresult[i]["loan_amt"]);
            gb_c3_row.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = display_cur(loanresult[i]["interest_amt"]);
            gb_c3_row.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = display_cur(loanresult[i]["repayment_amt"]);
            gb_c3_row.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = display_cur(loanresult[i]["outstanding_amt"]);
            gb_c3_row.tag = "gb_c3_row";
            gb_c3_row.GetComponent<RectTransform>().position = new Vector3(lesson_board.thisObject.gb_c3_row.GetComponent<RectTransform>().position.x, lesson_board.thisObject.gb_c3_row.GetComponent<RectTransform>().position.y - yAxis, lesson_board.thisObject.gb_c3_row.GetComponent<RectTransform>().position.z);
            gb_c3_row.GetComponent<RectTransform>().SetParent(lesson_board.thisObject.gb_c3_parent.transform);
            gb_c3_row.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
            gb_c3_row.SetActive(true);
            yAxis += 100f;
        }
        yAxis = 0.0f;
        // Insurance rows follow the order of the query, by pig number.
        for (int i = 0; i < insuranceresult.Count; i++)
        {
            string f_d_flag = insuranceresult[i]["dead_flag"];
            GameObject gb_c4_row = Instantiate(lesson_board.thisObject.gb_c4_row);
            gb_c4_row.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = insuranceresult[i]["shed_name"];
            gb_c4_row.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = insuranceresult[i]["pig_no"];
            gb_c4_row.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = insuranceresult[i]["pig_type_name"];
            gb_c4_row.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = display_cur(insuranceresult[i]["premium"]);
            gb_c4_row.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = display_cur(insuranceresult[i]["sum_insured"]);
            // Shows the popup yes/no button labels according to the pig's dead flag.
            gb_c4_row.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = (f_d_flag == "1") ? popup_msgs["popup_btn"]["btn_yes"] : popup_msgs["popup_btn"]["btn_no"]; ;
            gb_c4_row.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().text = display_cur(insuranceresult[i]["claim_amt"]);
            gb_c4_row.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().font = get_font();
            gb_c4_row.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().font = get_font();
            gb_c4_row.tag = "gb_c4_row";
            gb_c4_row.GetComponent<RectTransform>().position = new Vector3(lesson_board.thisObject.gb_c4_row.GetComponent<RectTransform>().position.x, lesson_board.thisObject.gb_c4_row.GetComponent<RectTransform>().position.y - yAxis, lesson_board.thisObject.gb_c4_row.GetComponent<RectTransform>().position.z);
            gb_c4_row.GetComponent<RectTransform>().SetParent(lesson_board.thisObject.gb_c4_parent.transform);
            gb_c4_row.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
            gb_c4_row.SetActive(true);
            yAxis += 100f;
        }
        yAxis = 0.0f;
        // Each analysis row adds two spacing steps based on its text length. For example, length
        // 100 adds 90 then 120 for 210 in total, length 200 adds 180 + 170 = 350, and length 300
        // adds 180 + 220 = 400. Lengths that match none of the listed ranges take the final 260
        // step.
        for (int i = 0; i < analysisreport.Count; i++)
        {
            GameObject gb_c6_row1 = Instantiate(lesson_board.thisObject.gb_c6_row1);
            gb_c6_row1.transform.GetChild(1).GetComponent<Text>().font = get_font();
            gb_c6_row1.transform.GetChild(1).GetComponent<Text>().text = analysisreport[i];
            gb_c6_row1.tag = "gb_c6_row1";
            gb_c6_row1.GetComponent<RectTransform>().position = new Vector3(lesson_board.thisObject.gb_c6_row1.GetComponent<RectTransform>().position.x, lesson_board.thisObject.gb_c6_row1.GetComponent<RectTransform>().position.y - yAxis, lesson_board.thisObject.gb_c6_row1.GetComponent<RectTransform>().position.z);
            gb_c6_row1.GetComponent<RectTransform>().SetParent(lesson_board.thisObject.gb_c6_parent1.transform);
            gb_c6_row1.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
            gb_c6_row1.SetActive(true);
            if (analysisreport[i].Length > 150)
            {
                yAxis += 180f;
            }
            else
            {
                yAxis += 90f;
            }

            int len = analysisreport[i].Length;
            
            if (len < 80)
            {
                yAxis += 80f;
            }
            else if (len > 80 && len < 150)
            {
                yAxis += 120f;
            }
            else if (len > 150 && len < 230)
            {
                yAxis += 170f;
            }
            else if (len > 270 && len < 350)
            {
                yAxis += 220f;
            }
            else
            {
                yAxis += 260;
            }
        }
        //recomdation to farmer
        yAxis = 0.0f;
        // Recommendation rows use a single step: 180 for text longer than 150 characters,
        // otherwise 90.
        for (int i = 0; i < recomdreport.Count; i++)
        {
            GameObject gb_c6_row2 = Instantiate(lesson_board.thisObject.gb_c6_row2);
            gb_c6_row2.transform.GetChild(1).GetComponent<Text>().font = get_font();
            gb_c6_row2.transform.GetChild(1).GetComponent<Text>().text = recomdreport[i];
            gb_c6_row2.tag = "gb_c6_row2";
            gb_c6_row2.GetComponent<RectTransform>().position = new Vector3(lesson_board.thisObject.gb_c6_row2.GetComponent<RectTransform>().position.x, lesson_board.thisObject.gb_c6_row2.GetComponent<RectTransform>().position.y - yAxis, lesson_board.thisObject.gb_c6_row2.GetComponent<RectTransform>().position.z);
            gb_c6_row2.GetComponent<RectTransform>().SetParent(lesson_board.thisObject.gb_c6_parent2.transform);
            gb_c6_row2.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
            gb_c6_row2.SetActive(true);
            if (recomdreport[i].Length > 150)
            {
                yAxis += 180f;
            }
            else
            {
                yAxis += 90f;
            }
        }
       
        // Copies the 21 formatted hh_economics values in insertion order, so hh_economics_ele must
        // hold at least 21 elements in the matching order.
        for (int i = 0; i < hh_economics["hh_economics"].Count; i++)
        {
            KeyValuePair<string, string> temp = hh_economics["hh_economics"].ElementAt(i);
            lesson_board.thisObject.hh_economics_ele[i].transform.GetChild(0).GetComponent<Text>().text = temp.Value;
        }

        // Opens the first tab by passing the first button, the first content panel and index 0.
        lesson_board.thisObject.ls_helper1(lesson_board.thisObject.game_board_buttons.transform.GetChild(0).gameObject, lesson_board.thisObject.game_board_contents.transform.GetChild(0).gameObject, 0); // open the first tabs
        // Hides the loading image only after every panel has been filled.
        IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);

        // Animation_flag is consumed once. When set, it is cleared and a profit or loss image is
        // shown instead of activating the board; an income of 0 counts as profit. When not set,
        // the board itself is shown.
        if (Animation_flag)
        {
            Animation_flag = false;
            string round_text = v_income < 0 ? "loss" : "profit";
            if (round_text == "profit")
            {
                IntilizationOfGameObjecttoJson.thiobject.profit_img_lsn_brd.SetActive(true);
            }
            else if (round_text == "loss")
            {
                IntilizationOfGameObjecttoJson.thiobject.loss_img_lsn_brd.SetActive(true);
            }
        }
        else
        {
            lesson_board.thisObject.lesson_gameboard_new.SetActive(true);
        }
    }
}
