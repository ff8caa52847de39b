/*
 * Runs the market-sale, shed-planning and password-change steps of the game against local database
 * tables through SqliteManager, and sends one registration request over HTTP.
 * Market_saleList_getFrom_server loads the unsold pigs of the current cycle into parallel arrays
 * and builds one UI row per pig. saveMarketDetail_On_server reads the fattening ids selected in
 * Market and records each sale in several tables. It then chooses a popup from how many pigs are
 * left and the clock month. The planning methods fill per-shed arrays, price a plan for the
 * selected shed, write plans, and check whether every shed is planned before cultivation starts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;
using UnityEngine.UI;
using System;
using System.Text;
using System.Linq;
using UnityEngine.SceneManagement;


public partial class PostJSON : MonoBehaviour
{
	/// <summary>
	/// Lists every pig of this game and cycle that is alive, active and unsold, with its type name
	/// in gbl_lang_id, and builds the market form from them. With no such pig it shows the no-pig
	/// popup instead.
	/// </summary>
	public void Market_saleList_getFrom_server()
	{
		string get_player_pig_plan_details = @"select f.iddp1_pig_type,f.iddp3_fattening fattening_id,f.pig_no,f.weight,ml.lang_text pig_type_name,fa.asset_name,pt.short_name from dp3_fattening f " +
											@"inner join dp1_pig_type pt on pt.iddp1_pig_type = f.iddp1_pig_type "+
											@"inner join dp2_family_asset fa on fa.iddp2_family_assets = f.iddp2_family_asset "+
											@"inner join dp1_mastertable_language ml on ml.master_id =pt.iddp1_pig_type and ml.master_table = 'pig_type' and ml.iddp1_languages = '"+gbl_lang_id+ "' " +
											@" where f.iddp3_games = '" + GAME_ID + "' and f.is_dead =0 and f.is_active =1 and f.is_sold =0 and f.game_cycle = '"+GAME_CYCLE+"'";

		// The loop below reads rows by the keys 0 to Count-1, so the parallel arrays line up index
		// for index with the query rows.
		Dictionary<int, Dictionary<string, string>> curr_plots_data = SqliteManager.thisObject.getallrows(get_player_pig_plan_details);
		marketList_pig_no = new string[curr_plots_data.Count];
		marketList_pig_type_name = new string[curr_plots_data.Count];
		marketList_quantity = new string[curr_plots_data.Count];
		marketPrice = new string[curr_plots_data.Count];
		fattening_id = new string[curr_plots_data.Count];
		for(int i=0; i<curr_plots_data.Count; i++){
			
			marketList_pig_no[i] = curr_plots_data[i]["pig_no"];
			marketList_pig_type_name[i] = curr_plots_data[i]["pig_type_name"];
			marketList_quantity[i] = curr_plots_data[i]["weight"];
			fattening_id[i] = curr_plots_data[i]["fattening_id"];
		}
		// The arrays were rebuilt just above, so this count is the number of eligible pigs found
		// now.
		if(marketList_pig_no.Length > 0)
		{
			IntilizationOfGameObjecttoJson.thiobject.Rows_of_MarketForm = new GameObject[marketList_pig_no.Length];
			for(int i =0; i<marketList_pig_no.Length; i++)
			{
				GameObject form_instance = Instantiate(IntilizationOfGameObjecttoJson.thiobject.market_row);
				IntilizationOfGameObjecttoJson.thiobject.Rows_of_MarketForm[i] = form_instance;
				IntilizationOfGameObjecttoJson.thiobject.Rows_of_MarketForm[i].SetActive(true);
				// While the cycle is running each row starts unticked and can be changed. Once
				// dialouges reports the cycle has ended, every row is ticked and locked, so all
				// pigs are sold together.
				if(!dialouges.thisobject.isCycleEnds) { form_instance.transform.GetChild(0).GetComponent<Toggle>().isOn = false; 
					form_instance.transform.GetChild(0).GetComponent<Toggle>().interactable = true; }
				else {	
					form_instance.transform.GetChild(0).GetComponent<Toggle>().isOn = true; 
					form_instance.transform.GetChild(0).GetComponent<Toggle>().interactable = false; }
				float weight_float_val = float.Parse(marketList_quantity[i]);
				form_instance.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = marketList_pig_no[i];
				form_instance.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = marketList_pig_type_name[i];
				form_instance.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().font = get_font();
				// Only the shown weight is rounded: 85.4 kg displays as 85, but the total below
				// still uses 85.4.
				form_instance.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = Mathf.Round(weight_float_val).ToString();
				float marketprice, total, weight_flt ;
				string short_name = curr_plots_data[i]["short_name"];
				// Pigs whose type short name is "tnd" use str_marketprice_2, and every other type
				// uses str_marketprice_1. The price text is shown as-is and also parsed for the
				// total.
				if(short_name =="tnd"){
					form_instance.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = IntilizationOfGameObjecttoJson.thiobject.str_marketprice_2;
					marketprice = float.Parse(IntilizationOfGameObjecttoJson.thiobject.str_marketprice_2 );
				}
				else{
					form_instance.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = IntilizationOfGameObjecttoJson.thiobject.str_marketprice_1;
					marketprice =  float.Parse(IntilizationOfGameObjecttoJson.thiobject.str_marketprice_1 );
				}
				weight_flt = float.Parse(marketList_quantity[i]);
				// The total is the per-kg price times the unrounded weight, rounded to a whole
				// number: a price of 120 and a weight of 85.4 give 10248.
				total = (float)Math.Round(marketprice * weight_flt);
				form_instance.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = "" + total;
				
				// Each row is placed 60 units below the current reference row, and then becomes
				// the reference itself. With the reference at y=500, rows go to 440, 380, 320 and
				// so on.
				form_instance.GetComponent<RectTransform>().position = new Vector3(IntilizationOfGameObjecttoJson.thiobject.market_refernce_row.GetComponent<RectTransform>().position.x,
																									IntilizationOfGameObjecttoJson.thiobject.market_refernce_row.GetComponent<RectTransform>().position.y-60,
																									IntilizationOfGameObjecttoJson.thiobject.market_refernce_row.GetComponent<RectTransform>().position.z);
				// The row is reparented after its world position is set, and its scale is then
				// reset to 1 so the parent's scale does not shrink or stretch it.
				form_instance.GetComponent<RectTransform>().SetParent(IntilizationOfGameObjecttoJson.thiobject.market_row_parent);
				form_instance.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);		
				IntilizationOfGameObjecttoJson.thiobject.market_refernce_row = form_instance.transform;
			}
			IntilizationOfGameObjecttoJson.thiobject.MarketForm.SetActive(true);
		}
		else {
			IntilizationOfGameObjecttoJson.thiobject.nomarket_popup.SetActive(true);
			IntilizationOfGameObjecttoJson.thiobject.nomarket_popup.transform.GetChild(1).GetComponent<Text>().font = get_font();
			IntilizationOfGameObjecttoJson.thiobject.nomarket_popup.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["pig_sell"]["no_pig"];
		}
		// Runs on both branches, so raycasts in the market are allowed again whether the form or
		// the no-pig popup was opened.
		Market.thisObject.stopRayCast_in_market = false;
	}
	
	/// <summary>
	/// Sells each pig whose fattening id is set in Market.thisObject.fattening_id, paying
	/// Market.thisObject.marketprice at the same index. For every sale it writes a production
	/// outflow, a credit journal entry, a cash increase, a notification and the sold flag. It then
	/// recounts the unsold pigs to choose how to close the market.
	/// </summary>
	public void saveMarketDetail_On_server() {
		if (Market.thisObject.fattening_id.Length > 0)
		{	Dictionary<int, Dictionary<string,string>> pigs_which_are_sold = new Dictionary<int, Dictionary<string,string>>();
			for (int i = 0; i < Market.thisObject.fattening_id.Length; i++)
			{
				// Empty or null entries stand for rows the player did not choose, and they are
				// skipped. Because of that, the index i can have gaps.
				if(Market.thisObject.fattening_id[i] != string.Empty && Market.thisObject.fattening_id[i] != null)
				{	
					// Get Data
					string get_player_pig_details = "select * from dp3_fattening where iddp3_fattening = '"+Market.thisObject.fattening_id[i]+"'";
					Dictionary<string,string> fattening_details_obj = SqliteManager.thisObject.getrow(get_player_pig_details);
					// The month column is the clock month plus one: a clck_mnth of "3" writes
					// month 4. The price is stored as text taken straight from Market's array.
					string update_in_production_query = @"INSERT INTO dp3_production_store (iddp3_games,iddp2_players,iddp1_fin_yr,game_cycle,month,[transaction],production_id,quantity_kg,price_per_kg,is_marketed,is_active,created_date,modified_date)"+
														@"VALUES ("+GAME_ID+","+PLAYER_ID+","+YEAR_ID+","+GAME_CYCLE+","+(int.Parse(IntilizationOfGameObjecttoJson.thiobject.clck_mnth)+1)+",'outflow',"+Market.thisObject.fattening_id[i]+","+fattening_details_obj["weight"]+",'"+Market.thisObject.marketprice[i]+"',0,1,'"+getdbdate()+"','"+getdbdate()+"');";
					
					SqliteManager.thisObject.insertquery(update_in_production_query);
					// The sale amount is weight times price per kg: 90 kg at 120 gives 10800. The
					// same figure goes into the journal credit and is added to cash_available.
					float amount = float.Parse(fattening_details_obj["weight"]) * float.Parse(Market.thisObject.marketprice[i]);
					string updatejournal_query = @"INSERT INTO dp3_journal (iddp2_players,iddp3_games,iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date)"+
												@"VALUES ("+PLAYER_ID+","+GAME_ID+",76447,"+GAME_CYCLE+","+YEAR_ID+",'credit',"+amount+",1,'"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"');";
					SqliteManager.thisObject.insertquery(updatejournal_query);
					string updateincame_query = "update dp3_games set cash_available = cash_available+"+amount+",modified_date='"+getdbdate()+"' where iddp3_games='"+GAME_ID+"'";
					SqliteManager.thisObject.insertquery(updateincame_query);
					
					// get Player shed name
					string get_player_Shed_details = "select * from dp2_family_asset where iddp2_family_assets = '"+fattening_details_obj["iddp2_family_asset"]+"'";
					Dictionary<string,string> player_shed_details_obj = SqliteManager.thisObject.getrow(get_player_Shed_details);
					string noti_query = @"INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,field_1,field_2)"+
											@"VALUES ("+PLAYER_ID+","+GAME_ID+","+YEAR_ID+","+GAME_CYCLE+","+(int.Parse(IntilizationOfGameObjecttoJson.thiobject.clck_mnth)+1)+",'notification','"+player_shed_details_obj["asset_name"]+", Pig "+fattening_details_obj["pig_no"]+" : Sold',1,1,'"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','market','"+player_shed_details_obj["asset_name"]+"','"+fattening_details_obj["pig_no"]+"');";
					SqliteManager.thisObject.insertquery(noti_query);

					// The pig is marked sold only after all the other records have been written.
					// Market_saleList_getFrom_server filters on is_sold = 0, so from here on the
					// pig drops out of the market list.
					string update_in_fattening_query = "update dp3_fattening set is_sold =1,modified_date='"+getdbdate()+"' where iddp3_fattening = '"+Market.thisObject.fattening_id[i]+"'";
					SqliteManager.thisObject.insertquery(update_in_fattening_query);
					// Sold pigs are keyed by their index in Market's array, so the keys follow the
					// selection positions rather than a running count.
					if(!pigs_which_are_sold.ContainsKey(i))
					{
						pigs_which_are_sold.Add(i,new Dictionary<string, string>());
					}
					pigs_which_are_sold[i].Add("pig_no", fattening_details_obj["pig_no"]);
					pigs_which_are_sold[i].Add("shed_name", player_shed_details_obj["asset_name"]);
				}
			}
			// The scoreboard is updated once, after all the sales, and before the leftover counts
			// are read.
			_upd_main_scoreboard();
			
			//------ Get left over player pig count ----
				string get_total_pig_cnt = @"select count(*) cnt from dp3_fattening where iddp3_games = '"+GAME_ID+@"' and game_cycle = '"+GAME_CYCLE+"' and is_sold =0 and is_dead =0 and is_active = 1";
				Dictionary<string,string> left_over_pig_cnt = SqliteManager.thisObject.getrow(get_total_pig_cnt);
				// season_off is "yes" only when no pig in this game and cycle is still alive,
				// active and unsold.
				string season_off = int.Parse(left_over_pig_cnt["cnt"]) == 0 ? "yes":"no";
				string pig_left_over_cnt = left_over_pig_cnt["cnt"];
			
				
				// Per-shed count of the pigs that are still unsold, grouped by family asset and
				// joined on the same game. It feeds market_left_over_pig_cnt and
				// market_shedname_left_over_pigs below.
				get_total_pig_cnt = @"select count(*) pig_cnt,fa.asset_name from dp3_fattening f 
				 inner join dp2_family_asset fa on fa.iddp2_family_assets = f.iddp2_family_asset 
				 and f.iddp3_games = fa.iddp3_games 
				where f.iddp3_games = '"+GAME_ID+@"' and f.game_cycle = '"+GAME_CYCLE+"' and f.is_sold =0 and f.is_dead =0 and f.is_active = 1 group by f.iddp2_family_asset ";
				
				Dictionary<int, Dictionary<string,string>> get_total_pig_assets = SqliteManager.thisObject.getallrows(get_total_pig_cnt);

			sale_pig_no = new string[pigs_which_are_sold.Count];
				sale_pig_shed_no = new string[pigs_which_are_sold.Count];
				// Reads pigs_which_are_sold by the keys 0 to Count-1 to fill sale_pig_no and
				// sale_pig_shed_no.
				for(int i=0; i<sale_pig_no.Length; i++)
				{
					sale_pig_no[i] = pigs_which_are_sold[i]["pig_no"];
					sale_pig_shed_no[i] = pigs_which_are_sold[i]["shed_name"];
				}
			
				market_left_over_pig_cnt = new string[get_total_pig_assets.Count];
				market_shedname_left_over_pigs = new string[get_total_pig_assets.Count];
			for(int i=0; i<get_total_pig_assets.Count; i++)
			{
				market_left_over_pig_cnt[i] = get_total_pig_assets[i]["pig_cnt"];
				market_shedname_left_over_pigs[i] = get_total_pig_assets[i]["asset_name"];
			}
			
			IntilizationOfGameObjecttoJson.thiobject.MarketForm.SetActive(false);
			// season closed complete
			if(season_off == "yes" && IntilizationOfGameObjecttoJson.thiobject.clck_mnth !="8" )
			{
				IntilizationOfGameObjecttoJson.thiobject.season_cls = true;
				IntilizationOfGameObjecttoJson.thiobject.marekt_succesfully_popUP.SetActive(true);
				IntilizationOfGameObjecttoJson.thiobject.marekt_succesfully_popUP.transform.GetChild(1).GetComponent<Text>().font = get_font();
				IntilizationOfGameObjecttoJson.thiobject.marekt_succesfully_popUP.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["plot_scene"]["market_ok"];
				thisObject.CropCultivation_GameBoard();    
				Market.thisObject.season_clse();
				IntilizationOfGameObjecttoJson.thiobject.clock.SetActive(false);
				Cultivation.thisObject.delet_crop();
			}
			else if(season_off == "yes" && IntilizationOfGameObjecttoJson.thiobject.clck_mnth == "8")
			{	
				IntilizationOfGameObjecttoJson.thiobject.marekt_succesfully_popUP.SetActive(true);
				IntilizationOfGameObjecttoJson.thiobject.marekt_succesfully_popUP.transform.GetChild(1).GetComponent<Text>().font = get_font();
				IntilizationOfGameObjecttoJson.thiobject.marekt_succesfully_popUP.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["plot_scene"]["market_ok"];
				Cultivation.thisObject.delet_crop();
			}
			else
			{
				// Some pigs remain, so only the sold ones are hidden and the pig count text is
				// refreshed.
				IntilizationOfGameObjecttoJson.thiobject.pigs_sold_popUP.SetActive(true);
				IntilizationOfGameObjecttoJson.thiobject.pigs_sold_popUP.transform.GetChild(1).GetComponent<Text>().font = get_font();
				IntilizationOfGameObjecttoJson.thiobject.pigs_sold_popUP.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["market_pop"]["pig_sold"];
				Market.thisObject.hide_solde_pigs();
				Market.thisObject.pig_text_count_update();
			}
			// Runs after whichever branch was taken, so the board is redrawn after every sale. In
			// the first branch this is its second redraw.
			thisObject.CropCultivation_GameBoard();
		}
	}

	/// <summary>
	/// Serializes a new RegristerDetails to JSON and sends it as the UTF-8 body of a PUT.
	/// WaitForRequest runs the request as a coroutine, with the tag "regrister".
	/// </summary>
	public void post_RegristerDetails_JsonTo_server()
	{
		string url = "http://game-server.example/api/register";


		// Returns early with a warning, and sends nothing, when no URL is set.
		if (string.IsNullOrEmpty(url))
         {
             Debug.LogWarning("BaseUrl value not specified. Post abandoned.");
             return;
         }

         // A WWWForm is created only to get a headers dictionary, which is then given JSON
         // content-type and accept values.
         form = new WWWForm();
		 headers = form.headers;
         headers["Content-Type"] = "application/json";
		 headers["Accept"] = "application/json";
		RegristerDetails info = new RegristerDetails();
		
        string  jsonString = JsonUtility.ToJson(info);
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(jsonString);
		UnityWebRequest UWR_obj = UnityWebRequest.Put(url, bytes);

		StartCoroutine(WaitForRequest(UWR_obj, "regrister"));
	}

	/// <summary>
	/// Checks the current password typed in ChangePwdSaveBtnScript against the stored one for
	/// PLAYER_ID, and replaces it with the new password on a match.
	/// </summary>
	public void get_ChangePwdStatus_fromServer()
	{
		// Passwords are compared as Base64 of their UTF-8 text. The CASE returns 0 when no active
		// row matches, and the player id otherwise.
		string get_ValidationStatus_fromServer = @"SELECT case when COUNT(iddp2_players) =0 then 0 else iddp2_players end id FROM dp2_players " +
                                                    @"WHERE is_active = 1 and iddp2_players='"+PLAYER_ID+ @"' AND password = '" + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ChangePwdSaveBtnScript.thisObject.currentPwd.text)) + "';";
        Dictionary<string,string> rowResult = SqliteManager.thisObject.getrow(get_ValidationStatus_fromServer);
        int id = int.Parse(rowResult["id"]);
        // A result of 0 means the current password did not match. The stored password is then left
        // unchanged and a red message is shown.
        if (id > 0)
        {
            string update_query ="update dp2_players set password = '" + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ChangePwdSaveBtnScript.thisObject.newPwd.text)) + "'  where iddp2_players='"+PLAYER_ID+"'";
            SqliteManager.thisObject.insertquery(update_query);
            ChangePwdSaveBtnScript.thisObject.messageTxt.text = popup_msgs["err_msg"]["msg_success"];
            ChangePwdSaveBtnScript.thisObject.messageTxt.color = Color.green;
            // The panel closes only after a successful change. On a wrong password it stays open
            // with the error shown.
            ChangePwdSaveBtnScript.thisObject.closePanel();
        }
        else
        {
            ChangePwdSaveBtnScript.thisObject.messageTxt.text = popup_msgs["err_msg"]["msg_wrong"];
            ChangePwdSaveBtnScript.thisObject.messageTxt.color = Color.red;
        }
	}

	/// <summary>
	/// Loads the player's active sheds in this game, each with its display name in gbl_lang_id,
	/// into the parallel per-shed arrays. It also sizes the shed-indexed plan arrays on
	/// IntilizationOfGameObjecttoJson.
	/// </summary>
	public void get_PlotDetails_fromServer()
	{
		IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
		// A shed with no piglet_capacity reads as 0 through ifnull. The inner join on popup
		// messages means a shed appears only when a localized name exists for it.
		string get_player_plot_details = @"SELECT pp.message display_name,fa.`asset_name`,iddp2_family_assets asset_id,fa.`area`,fa.`watersource`,fa.`ownership`,ifnull(fa.piglet_capacity,0) piglet_capacity FROM dp2_family_asset fa " +
        @"INNER JOIN dp1_asset a ON a.`iddp1_asset` = fa.`iddp1_asset` AND a.`is_active` = 1 AND fa.`is_active` = 1 " +
        @"AND a.`short_name` = 'shed' AND fa.`iddp2_players` = '"+PLAYER_ID+@"' AND fa.`iddp3_games` = '"+GAME_ID+@"' "+
		@"inner join dp1_popup_messages pp on pp.situation2 = fa.asset_name and pp.situation1 = 'sheds' and pp.iddp1_languages = '"+gbl_lang_id+"' " ;
		Dictionary<int, Dictionary<string,string>> curr_plots_data = SqliteManager.thisObject.getallrows(get_player_plot_details);
		// With no shed found, none of the arrays is replaced and any earlier contents stay as they
		// were.
		if(curr_plots_data.Count>0)
		{		
			asset_name = new string[curr_plots_data.Count];
			display_asset_name = new string[curr_plots_data.Count];
			Plot_asset_id = new string[curr_plots_data.Count];
			irrigation_flags = new string[curr_plots_data.Count];
			Plot_areas = new string[curr_plots_data.Count];
			Plots_ownerships = new string[curr_plots_data.Count];
			num_of_piglet_each_plot = new string[curr_plots_data.Count];
			
			// These arrays are only sized here, one slot per shed in query order.
			// get_CropPlan_fromServer and other code fill them later, using
			// no_of_pig_per_shed_indx.
			IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed = new int[curr_plots_data.Count];
			IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str = new string[curr_plots_data.Count];
			IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str = new string[curr_plots_data.Count];
			IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str = new string[curr_plots_data.Count];
			IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str = new string[curr_plots_data.Count];
			
			for(int i=0; i<curr_plots_data.Count; i++){
				display_asset_name[i] = curr_plots_data[i]["display_name"];
				asset_name[i] = curr_plots_data[i]["asset_name"];
				Plot_asset_id[i] = curr_plots_data[i]["asset_id"];
				irrigation_flags[i] = curr_plots_data[i]["watersource"];
				Plot_areas[i] = curr_plots_data[i]["area"];
				Plots_ownerships[i] = curr_plots_data[i]["ownership"];
				num_of_piglet_each_plot[i] = curr_plots_data[i]["piglet_capacity"];
			}
		}
		// Shown and hidden inside the same synchronous call.
		IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);
		
	}

	/// <summary>
	/// Loads every active pig type into crop_id, crop_name and short_name, in query order.
	/// filledCropData is set only when at least one type exists.
	/// </summary>
	public void get_CropDetails_fromServer()
	{
		string get_crop_deetails = "select iddp1_pig_type pig_type_id,name,short_name from dp1_pig_type where is_active = 1 ";

		Dictionary<int, Dictionary<string,string>> crop_details = SqliteManager.thisObject.getallrows(get_crop_deetails);
		if(crop_details.Count>0)
		{		
			crop_id = new string[crop_details.Count];
			crop_name = new string[crop_details.Count];
			short_name = new string[crop_details.Count];

			for(int i=0; i<crop_details.Count; i++){
				crop_id[i] = crop_details[i]["pig_type_id"];
				crop_name[i] = crop_details[i]["name"];
				short_name[i] = crop_details[i]["short_name"];				
			}
			filledCropData = true;
		}
	}

	/// <summary>
	/// Prices a plan for the selected pig type and shed from the production cost for this year, pig
	/// type and the player's state. The per-pig figures are scaled by the pig count of the shed at
	/// no_of_pig_per_shed_indx.
	/// </summary>
	public void get_CropPlan_fromServer()
	{
		Dictionary<string,string> player_prodile = getplayer_model();
		string get_crop_cost_deetails = @"SELECT total_cost,yield FROM dp7_production_cost WHERE iddp1_fin_yr = '"+YEAR_ID+@"' AND iddp1_pig_type = '"+thisObject.PIG_TYPE_ID+ @"' AND is_active = 1 and iddp1_state = '"+player_prodile["iddp1_state"]+"' ";

		Dictionary<string, string> crop_plan_details = SqliteManager.thisObject.getrow(get_crop_cost_deetails);
		// With no cost row for this year, type and state, nothing is computed and cost, revenue
		// and income keep their old values.
		if(crop_plan_details.Count>0)
		{	
			float curr_market_price = _get_pig_price(YEAR_ID,thisObject.PIG_TYPE_ID);
			float total_cost = Mathf.Round(float.Parse(crop_plan_details["total_cost"]));
			// Revenue is yield times the current pig price. Each per-pig figure is rounded before
			// scaling: a cost of 5000, a yield of 90 and a price of 120 give revenue 10800 and
			// income 5800 per pig.
			float total_revenue = Mathf.Round(float.Parse(crop_plan_details["yield"])*curr_market_price);
			float net_income = Mathf.Round(total_revenue-total_cost);
			// Scaled by the pig count of the selected shed: with 10 pigs, cost is 50000, revenue
			// is 108000 and income is 58000.
			cost = (total_cost * IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx]).ToString();
			revenue = (total_revenue * IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx]).ToString();
			income = (net_income * IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx]).ToString();
			// The per-shed strings are stored and the board is redrawn only when the pig count
			// came from the input popup. The flag is cleared at once, so this happens once per
			// input.
			if(pig_count_popup.isPigDetailsFromInput)
			{
				pig_count_popup.isPigDetailsFromInput = false;
				IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx] = (net_income * IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx]).ToString();
				IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx] = cost;
				IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx] = revenue;
				DisplayTextInCroppingGameBoard.thisObject.display_cropPlansTexts_on_gameBoard();
			}
		}
	}

	/// <summary>
	/// Saves a fattening plan for each shed in cp_asset_id, using the pig type in cp_Pig_ids and
	/// the count in cp_pigcnt at the same index. It then tags the matching shed object with the new
	/// plan id and sets the game status to planning.
	/// </summary>
	public void Set_CropPlan_OnServer()
	{
		if(thisObject.cp_asset_id.Length > 0)
		{
			// YEAR_ID is reloaded from PlayerPrefs first, so the notifications below use the
			// stored year.
			YEAR_ID = PlayerPrefs.GetString("year_id");
			for (int i = 0; i < thisObject.cp_asset_id.Length; i++)
			{
				// Empty or null entries mean that shed is not being planned this time.
				if(thisObject.cp_asset_id[i] != string.Empty && thisObject.cp_asset_id[i] != null)
				{
					string get_fa_stmt = "select * from dp2_family_asset where iddp2_family_assets = '"+thisObject.cp_asset_id[i]+"'";
					Dictionary<string,string> player_fa_obj = SqliteManager.thisObject.getrow(get_fa_stmt);
					
					// Any plan already active for this shed and cycle is turned off before the new
					// one is inserted, so each shed keeps a single active plan for the cycle.
					string query_stmt = "UPDATE dp3_planning SET is_active = 0 WHERE iddp3_games = '"+GAME_ID+"' AND game_cycle = '"+GAME_CYCLE+"' AND iddp2_family_asset = '"+thisObject.cp_asset_id[i]+"' AND is_active = 1";
					SqliteManager.thisObject.insertquery(query_stmt);

					string models_stmt = "SELECT iddp1_models FROM dp1_models WHERE short_name = 'fat'";

					Dictionary<string,string> models_obj = SqliteManager.thisObject.getrow(models_stmt);
					string insert_query = "INSERT INTO dp3_planning (iddp3_games,game_cycle,iddp2_family_asset,iddp1_pig_type,iddp1_models,no_of_piglets,is_active,created_date,modified_date,iddp2_players)"+
						"VALUES ('"+GAME_ID+"','"+GAME_CYCLE+"', '"+thisObject.cp_asset_id[i]+"','"+thisObject.cp_Pig_ids[i]+"','"+ models_obj["iddp1_models"]+"','"+ thisObject.cp_pigcnt[i] +"',1,'"+getdbdate()+"','"+getdbdate()+"','"+PLAYER_ID+"');";
					// insert_query returns an id for the planning insert. It is taken before the
					// notification insert, and it becomes plan_id.
					long last_insert_pressed_id = SqliteManager.thisObject.insert_query(insert_query);
					string get_pig_details = "select * from dp1_pig_type where iddp1_pig_type = '"+thisObject.cp_Pig_ids[i]+"'";
					Dictionary<string,string> pig_details = SqliteManager.thisObject.getrow(get_pig_details);
					string noti_query = @"INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,field_1,field_2)"+
											@"VALUES ("+PLAYER_ID+","+GAME_ID+","+YEAR_ID+","+GAME_CYCLE+",null,'notification','Planning done for "+player_fa_obj["asset_name"]+" with "+pig_details["name"]+" type.',1,1,'"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','planning','"+player_fa_obj["asset_name"]+"','"+thisObject.cp_Pig_ids[i]+"');";
					SqliteManager.thisObject.insertquery(noti_query);
					string get_latest_up_crop_id = "select last_insert_rowid() last_id";
					Dictionary<string,string> latest_crop_id = SqliteManager.thisObject.getrow(get_latest_up_crop_id);
					string plan_id = last_insert_pressed_id.ToString();
					// Shed names "Shed 1" to "Shed 8" map to Plots[0] to Plots[7]. Any other asset
					// name leaves every Plots entry unchanged.
					switch(player_fa_obj["asset_name"])
					{	
						case "Shed 1":
							IntilizationOfGameObjecttoJson.thiobject.Plots[0].GetComponent<CropPlanId>().CropPlan_Id = plan_id;
							IntilizationOfGameObjecttoJson.thiobject.Plots[0].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 2":
							IntilizationOfGameObjecttoJson.thiobject.Plots[1].GetComponent<CropPlanId>().CropPlan_Id = plan_id;
							IntilizationOfGameObjecttoJson.thiobject.Plots[1].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 3":
							IntilizationOfGameObjecttoJson.thiobject.Plots[2].GetComponent<CropPlanId>().CropPlan_Id = plan_id;
							IntilizationOfGameObjecttoJson.thiobject.Plots[2].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 4":
							IntilizationOfGameObjecttoJson.thiobject.Plots[3].GetComponent<CropPlanId>().CropPlan_Id = plan_id;
							IntilizationOfGameObjecttoJson.thiobject.Plots[3].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 5":
							IntilizationOfGameObjecttoJson.thiobject.Plots[4].GetComponent<CropPlanId>().CropPlan_Id = plan_id;
							IntilizationOfGameObjecttoJson.thiobject.Plots[4].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 6":
							IntilizationOfGameObjecttoJson.thiobject.Plots[5].GetComponent<CropPlanId>().CropPlan_Id = plan_id;
							IntilizationOfGameObjecttoJson.thiobject.Plots[5].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 7":
							IntilizationOfGameObjecttoJson.thiobject.Plots[6].GetComponent<CropPlanId>().CropPlan_Id = plan_id;
							IntilizationOfGameObjecttoJson.thiobject.Plots[6].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 8":
							IntilizationOfGameObjecttoJson.thiobject.Plots[7].GetComponent<CropPlanId>().CropPlan_Id = plan_id;
							IntilizationOfGameObjecttoJson.thiobject.Plots[7].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
					}
				}
			}
			// The game status changes once, after the loop, and only when cp_asset_id has at least
			// one entry.
			string update_state_query = "update dp3_games set game_status='planning',modified_date='"+getdbdate()+"' where iddp3_games = '"+GAME_ID+"'";
			SqliteManager.thisObject.insertquery(update_state_query);
			
			
		} 
	}

	/// <summary>
	/// Compares the player's active sheds with the active plans for them in this cycle. Cultivation
	/// starts only when every shed is planned. Otherwise a confirmation popup says whether no shed
	/// or only some sheds are planned.
	/// </summary>
	public void CheckAllPlotAre_PlanedOrNot()
	{
		// The LEFT JOIN keeps unplanned sheds, so orig_cnt counts joined shed rows and plan_cnt
		// counts only the rows that have a plan.
		string get_no_of_shehds_chk = @"SELECT COUNT(fa.`iddp2_family_assets`) orig_cnt, COUNT(cp.`iddp3_planning`) plan_cnt FROM dp2_family_asset fa "+
            @"INNER JOIN dp1_asset a ON a.`iddp1_asset` = fa.`iddp1_asset` AND a.`short_name` = 'shed' AND a.`is_active` = 1 AND fa.`is_active` = 1 " +
            @"AND fa.`iddp2_players` = '"+PLAYER_ID+@"' AND fa.`iddp3_games` = '"+GAME_ID+@"' "+
            @"LEFT JOIN dp3_planning cp ON cp.`iddp3_games` = fa.`iddp3_games` AND cp.`is_active` = 1 AND cp.`iddp2_family_asset` = fa.`iddp2_family_assets` "+
			@"AND cp.`game_cycle` = '"+GAME_CYCLE+"'";
		Dictionary<string,string> fetch_planned_cnt = SqliteManager.thisObject.getrow(get_no_of_shehds_chk);
		// The difference is the number of joined rows without a plan: 4 sheds with 4 plans gives 0
		// and starts cultivation, 0 plans gives 4 and cult_msg_2, and 1 plan gives 3 and
		// cult_msg_1. With no shed at all the difference is 0 and cultivation starts.
		int get_plodts_analysis = int.Parse(fetch_planned_cnt["orig_cnt"]) - int.Parse(fetch_planned_cnt["plan_cnt"]);
		if(get_plodts_analysis == 0)
		{
			StartCultivationCheck_fromServer();
		}
		else if(get_plodts_analysis == int.Parse(fetch_planned_cnt["orig_cnt"]))
		{
			Cultivation.thisObject.confirmation_pop_UP_box.SetActive(true);
			Cultivation.thisObject.confirmation_pop_UP_box_Text1.SetActive(true);
			Cultivation.thisObject.confirmation_pop_UP_box_Text1.GetComponentInChildren<Text>().font = get_font();
			Cultivation.thisObject.confirmation_pop_UP_box_Text1.GetComponentInChildren<Text>().text = thisObject.popup_msgs["plot_scene"]["cult_msg_2"];
		}
		else if(get_plodts_analysis>0)
		{
			Cultivation.thisObject.confirmation_pop_UP_box.SetActive(true);
			Cultivation.thisObject.confirmation_pop_UP_box_Text2.SetActive(true);
			Cultivation.thisObject.confirmation_pop_UP_box_Text2.GetComponentInChildren<Text>().font = get_font();
			Cultivation.thisObject.confirmation_pop_UP_box_Text2.GetComponentInChildren<Text>().text = thisObject.popup_msgs["plot_scene"]["cult_msg_1"];
		}
		else
		{
			
			// Reached only when the difference is negative, which clears CultivationFlag without
			// showing a popup.
			Cultivation.thisObject.CultivationFlag = false;
		}
	}

	/// <summary>
	/// Returns the stored cash_available for GAME_ID, parsed as a float. It is the same column that
	/// saveMarketDetail_On_server raises after each sale.
	/// </summary>
	public float _get_cash()
	{
		string cashAvailable = "select cash_available from dp3_games where iddp3_games = '"+GAME_ID+"'";
		Dictionary<string, string> cashObj = SqliteManager.thisObject.getrow(cashAvailable);
		return float.Parse(cashObj["cash_available"]);

	}


	/// <summary>
	/// Returns the emx value of the active consumption row for this game and cycle, or 0 when there
	/// is none.
	/// </summary>
	private float _get_consumption_details()
	{
		float ret_val = 0;
		string get_consumption = @"SELECT emx FROM dp3_player_consumption WHERE iddp3_games = '"+GAME_ID+@"' AND game_cycle = '"+GAME_CYCLE+@"' AND  is_active = '1'";
        Dictionary<string,string> consumption_det = SqliteManager.thisObject.getrow(get_consumption);
        ret_val = consumption_det.Count == 0 ? 0 : float.Parse(consumption_det["emx"]);

		return ret_val;
	}

}
