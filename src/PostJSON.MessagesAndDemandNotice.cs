/*
 * Builds two in-game panels from the local SQLite data of the current game.
 * Get_game_messages_From_server reads active notifications for the current and previous game cycle
 * and groups them by cycle and financial year. It then removes the message panel's earlier entries
 * and lays out one heading block per cycle-year pair, with that pair's messages below it. When the
 * language id is "2", each message is reworded from localized fragments.
 * Get_Demandnotice_From_server totals the open loans per loan source in the current language,
 * fills one demand notice row per source and opens the notice popup. Both methods read shared
 * class state such as GAME_ID, GAME_CYCLE, gbl_lang_id and popup_msgs, and write into scene
 * objects held by IntilizationOfGameObjecttoJson.thiobject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
public partial class PostJSON : MonoBehaviour {

	/// <summary>
	/// Fills the message panel in two passes: it buckets the notification rows in memory, then
	/// walks a second, grouped query to place headings and messages top to bottom.
	/// </summary>
	public void Get_game_messages_From_server () {
		List<string> list_pig_names = get_pig_names();
		// Selects notifications for this game in the current cycle and the one before it. With
		// GAME_CYCLE "3" the filter is IN (3,2). A GAME_CYCLE that is not an integer makes
		// int.Parse throw. A missing month shows as "-". Rows come newest first, ordered by
		// notification id descending.
		string sql_query = "SELECT fy.`year`,n.`description`,ifnull(n.`month`,'-') month,n.game_cycle,"+
			"situation1,situation2,field_1,field_2,field_3,field_4 "+
			"FROM dp8_notifications n "+
			"INNER JOIN dp1_fin_yr fy ON fy.`iddp1_fin_yr` = n.`iddp1_fin_yr` "+
			"WHERE n.iddp3_games = '"+GAME_ID.Replace("'", "''")+"' "+
			"AND n.game_cycle IN ("+int.Parse(GAME_CYCLE)+","+(int.Parse(GAME_CYCLE) -1)+") "+
			"AND n.is_active = 1 ORDER BY n.`iddp8_notifications` DESC";
		// The result is keyed by row position, so the loop below reads keys 0..Count-1 in query
		// order.
		Dictionary<int,Dictionary<string,string>> notifications = SqliteManager.thisObject.getallrows (sql_query);

		// With no notifications the method returns at once, without opening the panel or removing
		// entries drawn earlier.
		if (notifications.Count > 0) {
			// Layout is game_cycle, then year text, then a 0-based serial, then the fields of one
			// message. Rows keep their newest-first order inside each bucket.
			Dictionary<string,Dictionary<string,Dictionary<int,Dictionary<string,string>>>> cycles_in_year = new Dictionary<string,Dictionary<string,Dictionary<int,Dictionary<string,string>>>>();
			int serial_no = 0;
			for (int i = 0; i < notifications.Count; i++) {
				Dictionary<string,string> msg_data = notifications[i];
				if (!cycles_in_year.ContainsKey(msg_data["game_cycle"])){
					cycles_in_year.Add(msg_data["game_cycle"], new Dictionary<string, Dictionary<int, Dictionary<string, string>>>());
				}
				if (!cycles_in_year[msg_data["game_cycle"]].ContainsKey(msg_data["year"])){
					cycles_in_year[msg_data["game_cycle"]].Add(msg_data["year"],new Dictionary<int, Dictionary<string, string>>());
				}
				// The serial goes on from the bucket's own count, also when a year bucket
				// reappears after a different one, because the inner loop reads keys
				// 0..Count-1 and needs each bucket numbered contiguously.
				serial_no = cycles_in_year[msg_data["game_cycle"]][msg_data["year"]].Count;

				// Only the month, the description, the two situation codes and the four fields are
				// copied, because the rendering loop below reads nothing else.
				cycles_in_year[msg_data["game_cycle"]][msg_data["year"]].Add(serial_no,new Dictionary<string, string> { 
					{ "month", msg_data["month"] }, 
					{ "message", msg_data["description"] },
					{ "situation1",msg_data["situation1"]},
					{ "situation2",msg_data["situation2"]},
					{ "field_1",msg_data["field_1"]},
					{ "field_2",msg_data["field_2"]},
					{ "field_3",msg_data["field_3"]},
					{ "field_4",msg_data["field_4"]}
				});
				serial_no += 1;
			}

			// Uses the same WHERE filter as the first query, grouped by cycle and financial year,
			// so each returned pair has a bucket in cycles_in_year; lookups further down depend on
			// that. The pairs come in the order the panel shows them, one heading block each.
			string cycle_year_qry = "SELECT n.game_cycle,fy.`year` FROM dp8_notifications n "+
				"INNER JOIN dp1_fin_yr fy ON fy.`iddp1_fin_yr` = n.`iddp1_fin_yr` "+
				"WHERE n.iddp3_games = '"+GAME_ID.Replace("'", "''")+"' AND n.game_cycle IN ("+int.Parse(GAME_CYCLE)+","+(int.Parse(GAME_CYCLE) -1)+") AND n.is_active = 1 group by n.game_cycle,n.iddp1_fin_yr ORDER BY n.`iddp8_notifications` DESC";
			Dictionary <int,Dictionary<string,string>> message_cycle_rows = SqliteManager.thisObject.getallrows (cycle_year_qry);
			// Both arrays are indexed in step with message_cycle_rows, so entry i of each
			// describes the same heading block.
			message_year = new string[message_cycle_rows.Count];
			msg_gamecycle = new string[message_cycle_rows.Count];

			// The panel is switched on first because FindGameObjectsWithTag only returns active
			// objects, so entries inside a hidden panel would not be found.
			IntilizationOfGameObjecttoJson.thiobject.message.gameObject.SetActive (true);
			arr_msg_text = GameObject.FindGameObjectsWithTag ("msg_text");
			arr_msg_parent = GameObject.FindGameObjectsWithTag ("msg_parent");
			arr_msg_heading = GameObject.FindGameObjectsWithTag ("msg_heading");

			// Only active tagged objects are destroyed, so inactive tagged objects stay in place,
			// while entries from an earlier call are removed before the new ones are drawn.
			for (int i = 0; i < arr_msg_text.Length; i++) {
				if (arr_msg_text [i].activeSelf) {
					Destroy (arr_msg_text [i]);
				}
			}
			for(int i = 0 ; i< arr_msg_heading.Length ; i++){
				if(arr_msg_heading[i].activeSelf){
					Destroy (arr_msg_heading [i]);
				}
			}
			// value_ is a running world-space y that moves down the panel as each heading and
			// message is placed.
			float value_ = 0;
			for (int i = 0; i < message_cycle_rows.Count; i++) {
				message_year [i] = message_cycle_rows [i] ["year"];
				msg_gamecycle[i] = message_cycle_rows [i] ["game_cycle"];
				GameObject parent_year_season_txt_new = Instantiate (IntilizationOfGameObjecttoJson.thiobject.parent_year_season_txt);
				parent_year_season_txt_new.transform.GetChild (1).gameObject.GetComponent<Text> ().text = "" + message_year [i];
				parent_year_season_txt_new.transform.GetChild (3).gameObject.GetComponent<Text> ().text = "" + msg_gamecycle[i];

				// On the first pass value_ is 0, so it starts 20 units below the reference object.
				// With a reference y of 500, the first block sits at 480.
				value_ = value_ == 0? IntilizationOfGameObjecttoJson.thiobject.ref_post_to_msg_txt.GetComponent<RectTransform>().position.y-20 : value_;
				parent_year_season_txt_new.gameObject.GetComponent<RectTransform> ().position = new Vector3 (IntilizationOfGameObjecttoJson.thiobject.ref_post_to_msg_txt.GetComponent<RectTransform>().position.x, value_, IntilizationOfGameObjecttoJson.thiobject.ref_post_to_msg_txt.GetComponent<RectTransform>().position.z);

				parent_year_season_txt_new.transform.GetChild (0).gameObject.GetComponent<Text> ().rectTransform.position = new Vector3 (
					parent_year_season_txt_new.transform.GetChild (0).gameObject.GetComponent<Text> ().rectTransform.position.x,
					parent_year_season_txt_new.transform.GetChild (0).gameObject.GetComponent<Text> ().rectTransform.position.y,
					parent_year_season_txt_new.transform.GetChild (0).gameObject.GetComponent<Text> ().rectTransform.position.z
				);

				parent_year_season_txt_new.transform.GetChild (1).gameObject.GetComponent<Text> ().rectTransform.position = new Vector3 (
					parent_year_season_txt_new.transform.GetChild (1).gameObject.GetComponent<Text> ().rectTransform.position.x,
					parent_year_season_txt_new.transform.GetChild (1).gameObject.GetComponent<Text> ().rectTransform.position.y,
					parent_year_season_txt_new.transform.GetChild (1).gameObject.GetComponent<Text> ().rectTransform.position.z
				);

				parent_year_season_txt_new.transform.GetChild (2).gameObject.GetComponent<Text> ().rectTransform.position = new Vector3 (
					parent_year_season_txt_new.transform.GetChild (2).gameObject.GetComponent<Text> ().rectTransform.position.x,
					parent_year_season_txt_new.transform.GetChild (2).gameObject.GetComponent<Text> ().rectTransform.position.y,
					parent_year_season_txt_new.transform.GetChild (2).gameObject.GetComponent<Text> ().rectTransform.position.z
				);

				parent_year_season_txt_new.transform.GetChild (3).gameObject.GetComponent<Text> ().rectTransform.position = new Vector3 (
					parent_year_season_txt_new.transform.GetChild (3).gameObject.GetComponent<Text> ().rectTransform.position.x,
					parent_year_season_txt_new.transform.GetChild (3).gameObject.GetComponent<Text> ().rectTransform.position.y,
					parent_year_season_txt_new.transform.GetChild (3).gameObject.GetComponent<Text> ().rectTransform.position.z
				);

				// SetParent with one argument keeps the world position set above. The local scale
				// is then reset to 1, so the copy is not resized by the parent's scale.
				parent_year_season_txt_new.gameObject.GetComponent<RectTransform> ().SetParent (IntilizationOfGameObjecttoJson.thiobject.msg_parent);
				parent_year_season_txt_new.gameObject.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);

				//Instantiate heading
				GameObject msg_heading_new = Instantiate (IntilizationOfGameObjecttoJson.thiobject.msg_heading_prefab);
				// The heading sits at the same y as the year/cycle block it belongs to.
				msg_heading_new.gameObject.GetComponent<RectTransform> ().position = new Vector3 (IntilizationOfGameObjecttoJson.thiobject.ref_post_to_msg_txt.GetComponent<RectTransform> ().position.x, value_, IntilizationOfGameObjecttoJson.thiobject.ref_post_to_msg_txt.GetComponent<RectTransform> ().position.z);
				msg_heading_new.gameObject.GetComponent<RectTransform> ().SetParent (IntilizationOfGameObjecttoJson.thiobject.msg_parent);
				msg_heading_new.gameObject.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
				// Leaves a 100-unit gap below the heading. With the 480 example, value_ becomes
				// 380.
				value_ -= 100;
				// rWsCnt starts at the bucket size and counts down, so the newest message is
				// listed with the highest number. Three messages are labelled "3.", "2." and "1."
				// from top to bottom.
				int rWsCnt = cycles_in_year[msg_gamecycle[i]][message_year[i]].Count;

				// Each message moves 30 units further down before it is placed. Continuing the
				// example, messages land at 350, 320 and so on.
				for (int j = 0; j < cycles_in_year[msg_gamecycle[i]][message_year[i]].Count;j++) {
					value_ -= 30;
					GameObject msg_txt_new = Instantiate (IntilizationOfGameObjecttoJson.thiobject.msg_txt_prefab);
					msg_txt_new.transform.GetChild (0).gameObject.GetComponent<Text> ().text = "" + rWsCnt + ".";
					msg_txt_new.transform.GetChild (1).gameObject.GetComponent<Text> ().text = cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["month"];

					// The stored description is the default text. It stays unless a case below
					// builds a localized replacement.
					string final_str_msg = cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["message"];
					// situation1 picks a message template, which is filled from field_1 and
					// field_2. An unmatched situation1 keeps the stored description. Every lookup
					// into popup_msgs or the row uses the indexer, so a missing key throws.
					switch (cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["situation1"]) {
					case "cleaning":
						if (gbl_lang_id == "2") {
							// field_1 holds a comma-separated list of shed ids. With "1,3", both
							// ids are mapped to shed names and joined with the localized comma
							// before the cleaning text is added.
							string[] str_arr_shed_id = cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"].Split (new string[]{ "," }, StringSplitOptions.None);
							string[] str_arr_shed_name = new string[str_arr_shed_id.Length];
							for (int k = 0; k < str_arr_shed_id.Length; k++) {
								str_arr_shed_name [k] = popup_msgs ["sheds"] [str_arr_shed_id [k]];
							}
							final_str_msg = string.Join (popup_msgs ["comma"] ["comma"], str_arr_shed_name) + " " + popup_msgs ["notifications"] ["cleaning"];
						}
						break;
					case "market":
						if (gbl_lang_id == "2") {
							final_str_msg = popup_msgs ["sheds"] [cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"]] + " " + popup_msgs ["notifications"] ["market1"] + " " + cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_2"] + " " + popup_msgs ["notifications"] ["market2"];
						}
						break;
					case "planning":
						if (gbl_lang_id == "2") {
							// field_2 equal to "1" selects the lbl_desi label; any other value
							// selects lbl_tnd.
							string str_practice_name = cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_2"] == "1" ? getText("frm_goodpractices", "labels", "lbl_desi") : getText("frm_goodpractices", "labels", "lbl_tnd");
							final_str_msg = str_practice_name + " " + popup_msgs ["notifications"] ["planning1"] + " " + popup_msgs ["sheds"] [cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"]] + " " + popup_msgs ["notifications"] ["planning2"];
						}
						break;
					case "fattening":
						if (gbl_lang_id == "2") {
							final_str_msg = popup_msgs ["notifications"] ["fattening"];
						}
						break;
					case "loan":
						if (gbl_lang_id == "2") {
							// field_1 is a loan source id, and its display name is read in the
							// current language from the master language table. If no row matches,
							// reading lang_text depends on what getrow returns.
							Dictionary<string, string> loan_row_ml = SqliteManager.thisObject.getrow ("select lang_text from dp1_mastertable_language where master_table = 'loan_source' and iddp1_languages = '" + gbl_lang_id.Replace("'", "''") + "' and master_id = '" + cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"].Replace("'", "''") + "' and is_active = 1");
							final_str_msg = loan_row_ml ["lang_text"] + " " + popup_msgs ["notifications"] ["loan_1"] + " " + cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_2"] + " " + popup_msgs ["notifications"] ["loan_2"];
						}
						break;
					case "repayment":
						if (gbl_lang_id == "2") {
							final_str_msg = cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"] + " " + popup_msgs ["notifications"] ["repayment"];
						}
						break;
					case "good_practices":
						if (gbl_lang_id == "2") {
							// situation2 picks which good-practice text follows the shed name.
							// Codes 3 and 4 also insert field_2 between two fragments. Any other
							// code keeps the stored description.
							switch (cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["situation2"]) {
							case "1" : 
								final_str_msg = popup_msgs ["sheds"] [cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"]] + " " + popup_msgs ["notifications"] ["gp6"];
								break;
							case "2" :
								final_str_msg = popup_msgs ["sheds"] [cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"]] + " " + popup_msgs ["notifications"] ["gp7"];
								break;
							case "3" :
								final_str_msg = popup_msgs ["sheds"] [cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"]] + " " + popup_msgs ["notifications"] ["gp1"]+" "+cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_2"]+" "+popup_msgs ["notifications"] ["gp4"];
								break; 
							case "4" :
								final_str_msg = popup_msgs ["sheds"] [cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"]] + " " + popup_msgs ["notifications"] ["gp1"]+" "+cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_2"]+" "+popup_msgs ["notifications"] ["gp5"];
								break;
							}
						}
						break;
					case "ex_attacks" :
						// Unlike the other cases, this one also builds an English sentence when
						// the language id is "1". Codes other than sick and dead keep the stored
						// description.
						switch (cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["situation2"]) {
						case "sick" :
							if (gbl_lang_id == "2") {
								// field_2 is a 1-based pig number, so it is shifted to index
								// the names of the message's own cycle. A value of 0, a value
								// beyond the list, or non-numeric text throws.
								final_str_msg = popup_msgs ["sheds"] [cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"]] + " " + popup_msgs ["notifications"] ["sick_1"] + " " + get_pig_names (msg_gamecycle [i]) [int.Parse (cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_2"]) - 1] + " " + popup_msgs ["notifications"] ["sick_2"];
							} else if (gbl_lang_id == "1") {
								final_str_msg = get_pig_names (msg_gamecycle [i]) [int.Parse (cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_2"]) - 1] + " in " + cycles_in_year [msg_gamecycle [i]][message_year [i]] [j] ["field_1"] +" is sick.";
							}
							break;
						case "dead" :
							if (gbl_lang_id == "2") {
								final_str_msg = popup_msgs ["sheds"] [cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_1"]] + " " + popup_msgs ["notifications"] ["sick_1"] + " " + get_pig_names (msg_gamecycle [i]) [int.Parse (cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_2"]) - 1] + " " + popup_msgs ["notifications"] ["dead_1"];
							} else if (gbl_lang_id == "1") {
								final_str_msg = get_pig_names (msg_gamecycle [i]) [int.Parse (cycles_in_year [msg_gamecycle [i]] [message_year [i]] [j] ["field_2"]) - 1] + " in " + cycles_in_year [msg_gamecycle [i]][message_year [i]] [j] ["field_1"] +" is dead.";
							}
							break;
						}
						break;
					case "insurance" :
						if (gbl_lang_id == "2") {
							final_str_msg = popup_msgs ["notifications"] ["insurance"];
						}
						break;
					}
					// The font is set along with the text, because get_font is used wherever
					// localized strings are shown.
					msg_txt_new.transform.GetChild (2).gameObject.GetComponent<Text> ().text = final_str_msg;
					msg_txt_new.transform.GetChild (2).gameObject.GetComponent<Text> ().font = get_font ();
					msg_txt_new.gameObject.GetComponent<RectTransform> ().position = new Vector3 (IntilizationOfGameObjecttoJson.thiobject.ref_post_to_msg_txt.GetComponent<RectTransform> ().position.x, value_, IntilizationOfGameObjecttoJson.thiobject.ref_post_to_msg_txt.GetComponent<RectTransform> ().position.z);
					msg_txt_new.gameObject.GetComponent<RectTransform> ().SetParent (IntilizationOfGameObjecttoJson.thiobject.msg_parent);
					msg_txt_new.gameObject.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
					// Keeps the next message's number one lower than the one just placed.
					rWsCnt--;
				}

			}

			// Re-enables the panel after the rebuild; it was already switched on before the tag
			// search.
			IntilizationOfGameObjecttoJson.thiobject.message.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Reads the open loans of the current game and, when there is at least one, fills the demand
	/// notice form and opens its popup. Without open loans, nothing in the scene changes.
	/// </summary>
	public void Get_Demandnotice_From_server(){
		// IFNULL makes the total "0" when there are no open loans, so the float.Parse below gets a
		// number. This total sums unrounded amounts, while the rows round each loan first. For
		// example, two loans of 100.4 show 200 in a row, but the total becomes 200.8 and is
		// displayed as 201.
		string loan_sql = "SELECT IFNULL(SUM(outstanding_amt),0) out_amt FROM dp3_loan WHERE iddp3_games = '" + GAME_ID.Replace("'", "''") + "' AND is_active = 1 AND loan_closed =0 ";
		// Groups open, active loans by source, and joins the source's name in gbl_lang_id. A
		// source with no text in that language drops out of the rows entirely, though its loans
		// still count in the total above.
		string query = "SELECT SUM(ROUND(l.`amount`)) loan_amount,SUM(ROUND(l.outstanding_amt)) outstanding_amt, SUM(ROUND(l.interest_amt)) interest,ml.lang_text loan_source FROM dp3_loan l INNER JOIN dp2_loan_source ls ON ls.`iddp2_loan_source` = l.`iddp2_loan_source` AND l.loan_closed = 0 AND l.is_active = 1 AND l.`iddp3_games` = '" + GAME_ID.Replace("'", "''") + "' "+
			"inner join dp1_mastertable_language ml on ml.master_id = ls.iddp2_loan_source and ml.master_table = 'loan_source' and ml.iddp1_languages = '"+gbl_lang_id.Replace("'", "''")+"' "+ 
			"GROUP BY ls.`loan_source` ORDER BY ls.`loan_source` ASC ";
		// Fetches the financial year row for YEAR_ID; only its year column is shown on the form.
		string yr_sql = "select * from dp1_fin_yr where iddp1_fin_yr = '" + YEAR_ID.Replace("'", "''") + "'";
		Dictionary<string, string> yr_row = SqliteManager.thisObject.getrow (yr_sql);
		Dictionary<int,Dictionary<string,string>> loan_rows = SqliteManager.thisObject.getallrows (query);
		Dictionary<string,string> out_amt_row = SqliteManager.thisObject.getrow(loan_sql);
		string demandOutstanding = out_amt_row["out_amt"];

		// Rows and header fields are filled only when at least one loan source was returned.
		if (loan_rows.Count > 0) {
			// All seven form rows are hidden first, so rows left from an earlier, longer list do
			// not stay visible.
			for(int j=0 ; j<7 ;j++){
				IntilizationOfGameObjecttoJson.thiobject.demandnoticeFormRows [j].SetActive (false);
			}
			// Records how many rows are shown, for DemandNoticeOkBtnClick to read.
			DemandNoticeOkBtnClick.demandNoticeLength = loan_rows.Count;
			for (int i = 0; i < loan_rows.Count; i++) {
				IntilizationOfGameObjecttoJson.thiobject.demandnoticeFormRows [i].SetActive (true);
				IntilizationOfGameObjecttoJson.thiobject.demandnoticeFormRows [i].transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ().text = "" + (i + 1);
				IntilizationOfGameObjecttoJson.thiobject.demandnoticeFormRows [i].transform.GetChild (1).transform.GetChild (0).GetComponent<Text> ().text = "" + loan_rows [i] ["loan_source"];
				IntilizationOfGameObjecttoJson.thiobject.demandnoticeFormRows [i].transform.GetChild (2).transform.GetChild (0).GetComponent<Text> ().text = "" + loan_rows [i] ["loan_amount"];
				IntilizationOfGameObjecttoJson.thiobject.demandnoticeFormRows [i].transform.GetChild (3).transform.GetChild (0).GetComponent<Text> ().text = "" + loan_rows [i] ["interest"];
				IntilizationOfGameObjecttoJson.thiobject.demandnoticeFormRows [i].transform.GetChild (4).transform.GetChild (0).GetComponent<Text> ().text = "" + loan_rows [i] ["outstanding_amt"];
				IntilizationOfGameObjecttoJson.thiobject.demandnoticeFormRows [i].transform.GetChild (1).transform.GetChild (0).GetComponent<Text> ().font = get_font ();
			}

			// The total is parsed, rounded with Mathf.Round and passed to display_cur for
			// formatting. For example, "1234.6" becomes "1235".
			IntilizationOfGameObjecttoJson.thiobject.demandnoticeForm_totalOutstandin_display_txt.GetComponent<Text> ().text = "" + display_cur( Mathf.Round(float.Parse(demandOutstanding)).ToString() );
			IntilizationOfGameObjecttoJson.thiobject.demandnoticeForm_playerid_display_txt.GetComponent<Text> ().text = "" + PLAYER_ID;
			IntilizationOfGameObjecttoJson.thiobject.demandnoticeForm_season_display_txt.GetComponent<Text> ().text = "" + GAME_CYCLE;
			IntilizationOfGameObjecttoJson.thiobject.demandnoticForm_playername_diplay.GetComponent<Text> ().text = "" + PlayerPrefs.GetString ("player_name");
			IntilizationOfGameObjecttoJson.thiobject.demandnoticeForm_year_display_txt.GetComponent<Text> ().text = "" + yr_row["year"];

			// Opens the popup and sets its message from popup_msgs with the current font, after
			// all form fields are filled.
			if (loan_rows.Count > 0) {
				IntilizationOfGameObjecttoJson.thiobject.demandnoticePopUp.SetActive (true);
				IntilizationOfGameObjecttoJson.thiobject.demandnoticePopUp.transform.GetChild (1).GetComponent<Text> ().font = get_font ();
				IntilizationOfGameObjecttoJson.thiobject.demandnoticePopUp.transform.GetChild (1).GetComponent<Text> ().text = popup_msgs["plot_scene"]["demand_notice"];
			}
		}
	}
}
