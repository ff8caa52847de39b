/*
 * Reads and writes one player's saved game through SqliteManager queries and rebuilds Unity UI
 * from the rows that come back. Every query is built by string concatenation, and text values pass
 * through sql_escape first. RetriveExixtingGames_From_server loads the game row, copies its ids
 * into the shared fields and PlayerPrefs, and loads the fattening scene.
 * GetPlanAndCultivatedata_From_server and the loan and pig-name helpers read GAME_ID, GAME_CYCLE
 * and retriving_game_data_GAMESTATUS, which that method assigns. save_existing_game_Onserver
 * writes the clock position and cycle back, then quits.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class PostJSON : MonoBehaviour
{
	/// <summary>
	/// Doubles each single quote so the value stays inside the single-quoted SQL literal it is
	/// pasted into: it's becomes it''s. A null input returns null, and string concatenation then
	/// inserts nothing between the quotes.
	/// </summary>
	private static string sql_escape(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}

	/// <summary>
	/// Lists the current game's loans that are active and not closed, joined to their source name,
	/// and adds one UI row per loan under loan_repay_row_parent. It shows the repayment form only
	/// when at least one loan is found. With no loans, nothing is built and the form stays as it
	/// was.
	/// </summary>
	public void GetloanRepaymentlist_Fromserver()
	{
		string selquery = "SELECT iddp3_loan loan_id,l.`amount`,tenure,l.outstanding_amt,   l.interest_amt interest,ls.`loan_source` FROM dp3_loan l INNER JOIN dp2_loan_source ls " +
			"ON ls.`iddp2_loan_source` = l.`iddp2_loan_source` AND l.iddp3_games = '" + sql_escape(GAME_ID) + "' AND l.loan_closed = '0' AND l.is_active = 1 ";
		// The loop below reads rows as loanRepaymentdata[i] for i from 0 to Count-1, so getallrows
		// must key its rows by consecutive integers starting at zero.
		Dictionary<int, Dictionary<string, string>> loanRepaymentdata = SqliteManager.thisObject.getallrows(selquery);
		if (loanRepaymentdata.Count > 0)
		{
			// These arrays are replaced on every call and line up by index with
			// repaymentForm_Rows, so index i is the same loan in all of them.
			LoanrRepayment_loan_id = new string[loanRepaymentdata.Count];
			LoanrRepayment_amount = new string[loanRepaymentdata.Count];
			LoanrRepayment_tenure = new string[loanRepaymentdata.Count];
			LoanrRepayment_interest = new string[loanRepaymentdata.Count];
			LoanrRepayment_outstanding_amt = new string[loanRepaymentdata.Count];
			LoanrRepayment_loanSource = new string[loanRepaymentdata.Count];

			IntilizationOfGameObjecttoJson.thiobject.repaymentForm_Rows = new GameObject[loanRepaymentdata.Count];

			for (int i = 0; i < loanRepaymentdata.Count; i++)
			{
				LoanrRepayment_loan_id[i] = loanRepaymentdata[i]["loan_id"];
				LoanrRepayment_amount[i] = loanRepaymentdata[i]["amount"];
				LoanrRepayment_tenure[i] = loanRepaymentdata[i]["tenure"];
				LoanrRepayment_interest[i] = loanRepaymentdata[i]["interest"];
				LoanrRepayment_outstanding_amt[i] = loanRepaymentdata[i]["outstanding_amt"];
				LoanrRepayment_loanSource[i] = loanRepaymentdata[i]["loan_source"];

				GameObject NewRepaymentRow = Instantiate(IntilizationOfGameObjecttoJson.thiobject.loan_repay_row);
				IntilizationOfGameObjecttoJson.thiobject.repaymentForm_Rows[i] = NewRepaymentRow;

				// The row template's children are expected in a fixed order: toggle, then source,
				// amount, interest and outstanding amount, each holding its Text as its first
				// child.
				NewRepaymentRow.transform.GetChild(0).GetComponent<Toggle>().isOn = false;
				NewRepaymentRow.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = LoanrRepayment_loanSource[i];
				NewRepaymentRow.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = LoanrRepayment_amount[i];
				NewRepaymentRow.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = LoanrRepayment_interest[i];
				NewRepaymentRow.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = LoanrRepayment_outstanding_amt[i];

				// Each row is placed 60 units below the current reference row, and then it becomes
				// the reference itself, so rows stack downward. For example, a reference at y 500
				// puts the first row at 440 and the second at 380.
				NewRepaymentRow.GetComponent<RectTransform>().position = new Vector3(IntilizationOfGameObjecttoJson.thiobject.loan_repay_reference_row_.GetComponent<RectTransform>().position.x, IntilizationOfGameObjecttoJson.thiobject.loan_repay_reference_row_.GetComponent<RectTransform>().position.y - 60f, IntilizationOfGameObjecttoJson.thiobject.loan_repay_reference_row_.GetComponent<RectTransform>().position.z);

				// SetParent keeps the world position set just above, because the overload without
				// a flag preserves world placement.
				NewRepaymentRow.GetComponent<RectTransform>().SetParent(IntilizationOfGameObjecttoJson.thiobject.loan_repay_row_parent);
				// Parenting can change the local scale to preserve world scale, so it is reset to
				// 1 here to keep the row's size.
				NewRepaymentRow.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

				// The reference transform is left pointing at the last row, so a second call
				// without resetting it stacks new rows below the old ones.
				IntilizationOfGameObjecttoJson.thiobject.loan_repay_reference_row_ = NewRepaymentRow.transform;
				NewRepaymentRow.SetActive(true);
			}

			Dictionary<string, string> gamemodel = getgame_model();
			// Shows the available cash from the game model, rounded to a whole number. For
			// example, "1234.6" is shown as 1235.
			LoanRepayment.thisObject.availbel_cash_text.text = "" + Mathf.Round(float.Parse(gamemodel["cash_available"])).ToString();
			IntilizationOfGameObjecttoJson.thiobject.repaymentForm.SetActive(true);
		}
	}

	/// <summary>
	/// Saves the year, cycle, clock position and modification date for the current game. The WHERE
	/// clause needs both the game id and the player id to match.
	/// </summary>
	public void save_existing_game_Onserver()
	{
		string updatequery = "UPDATE dp3_games  SET iddp1_fin_yr = '" + sql_escape(YEAR_ID) + "',game_cycle = '" + sql_escape(GAME_CYCLE) + "',position_seconds = '" + ExitGame.thisobj.POSITION_SEC_OF_THE_CLOCK + "',modified_date = '" + getdbdate() + "' WHERE iddp3_games = '" + sql_escape(GAME_ID) + "' AND iddp2_players = '" + sql_escape(PLAYER_ID) + "'";
		int res = SqliteManager.thisObject.insertquery(updatequery);
		// The application quits only when insertquery returns a value above zero. Otherwise
		// nothing else happens and the game stays open.
		if (res > 0)
		{
			Application.Quit ();
		}
	}
	/// <summary>
	/// Loads the active game that matches both GAME_ID and PLAYER_ID, stores what the resumed
	/// session needs in fields and PlayerPrefs, and loads "fattening_scene". If no row matches, it
	/// only hides the loading image.
	/// </summary>
	public void RetriveExixtingGames_From_server()
	{
		string selquery = "SELECT g.iddp3_games game_id,g.iddp2_players player_id,g.iddp1_fin_yr year_id,g.game_cycle,g.game_name,g.position_seconds,g.game_status,fy.`year` " +
			"FROM dp3_games g INNER JOIN dp1_fin_yr fy ON fy.`iddp1_fin_yr` = g.`iddp1_fin_yr` WHERE g.iddp3_games = '" + sql_escape(GAME_ID) + "' AND g.iddp2_players = '" + sql_escape(PLAYER_ID) + "' AND g.is_active = 1";
		Dictionary<string, string> ResultDict = SqliteManager.thisObject.getrow(selquery);
		if(ResultDict.Count>0)
		{
			// These defaults are kept for any status other than "fattening". They are written to
			// PlayerPrefs only in the fattening branch below.
			string proc_flg = "no";
			string feed_mnth = "0";

			if(ResultDict["game_status"] == "fattening")
			{
				selquery = "SELECT COUNT(*) cnt FROM dp3_player_pop WHERE iddp3_games = '" + sql_escape(ResultDict["game_id"]) + "' AND game_cycle = '" + sql_escape(ResultDict["game_cycle"]) + "' AND iddp1_pop = 1 AND is_active = 1";
				Dictionary<string, string> procumentPop = SqliteManager.thisObject.getrow(selquery);
				// Any matching dp3_player_pop row with iddp1_pop = 1 in this cycle gives "yes". A
				// count of zero gives "no".
				proc_flg = int.Parse(procumentPop["cnt"]) > 0 ? "yes" : "no";

				//get max feed month
				string feed_month_query = "SELECT IFNULL(MAX(MONTH),0) feed_month FROM dp3_player_pop WHERE iddp1_pop = 2 AND iddp3_games = '" + sql_escape(ResultDict["game_id"]) + "' AND game_cycle='" + sql_escape(ResultDict["game_cycle"]) +"' AND is_active = 1";
				Dictionary<string, string> feed_month_pop = SqliteManager.thisObject.getrow(feed_month_query);
				// IFNULL makes this "0" when no iddp1_pop = 2 rows exist, so the value is never
				// null.
				feed_mnth = feed_month_pop["feed_month"];
			}

			// The ids are taken from the row rather than kept from the query inputs. Later queries
			// such as the planning and pig-name loads read these fields.
			GAME_ID = ResultDict["game_id"];
			PLAYER_ID = ResultDict["player_id"];
			YEAR_ID = ResultDict["year_id"];
			year = ResultDict["year"];
			retriving_game_data_GAMESTATUS = ResultDict["game_status"];
			GAME_CYCLE = ResultDict["game_cycle"];

			PlayerPrefs.SetString("game_id",GAME_ID);
			PlayerPrefs.SetString("player_id",PLAYER_ID);
			PlayerPrefs.SetString("year_id",YEAR_ID);
			PlayerPrefs.SetString("YEAR",year);
			PlayerPrefs.SetString("gamecycle",GAME_CYCLE);


			// position_seconds must hold integer text. int.Parse throws a FormatException on
			// anything else, including an empty value, and then no scene is loaded.
			retrive_position_mint = int.Parse(ResultDict["position_seconds"]);
			string strop_time = "true";
			// For any other status, stropTimeFlag, procurement_flag and feed_month are not
			// written, so PlayerPrefs keeps whatever values were stored for them before.
			if(retriving_game_data_GAMESTATUS == "fattening")
			{
				strop_time = "false";
				PlayerPrefs.SetString("stropTimeFlag",strop_time);
				PlayerPrefs.SetString("procurement_flag",proc_flg);
				PlayerPrefs.SetString("feed_month",feed_mnth);
			}
			
			PlayerPrefs.SetInt("retrive_position_mint", retrive_position_mint);
			
			// The resume flag and the saved position are written before LoadScene. PlayerPrefs
			// outlives the scene change, so the new scene can read them.
			PlayerPrefs.SetInt("retriveGame", 1);
			SceneManager.LoadScene("fattening_scene");
		}
		else
		{
			Newpostjson.thisObject.loadingImage.SetActive(false);
		}
	}
	/// <summary>
	/// Rebuilds the shed board for a resumed game. It reads the cycle's planning rows and groups
	/// the live fattening pigs per shed, then restores each shed's pig type, pig count, average
	/// weight and sprite. Only the "fattening" status has a case below.
	/// </summary>
	public void GetPlanAndCultivatedata_From_server()
	{
		string selquery = "SELECT cp.iddp2_family_asset asset_id,cp.iddp1_pig_type pig_type_id,fa.`asset_name`,c.`short_name`,cp.`iddp3_planning` plan_id,fa.piglet_capacity FROM dp3_planning cp " +
			"INNER JOIN dp2_family_asset fa ON fa.`iddp2_family_assets` = cp.`iddp2_family_asset` INNER JOIN dp1_pig_type c ON c.`iddp1_pig_type` = cp.`iddp1_pig_type` " +
			"WHERE cp.iddp3_games = '" + sql_escape(GAME_ID) + "' AND cp.game_cycle = '" + sql_escape(GAME_CYCLE) + "' AND cp.is_active = 1";

		Dictionary<int, Dictionary<string, string>> planData = SqliteManager.thisObject.getallrows(selquery);

		// The query counts only pigs that are not dead or sold, one group per shed asset. For
		// example, three pigs weighing 20, 22 and 25 give piglet_capacity 3 and avg_weight 22.33.
		string fattening_data_qry = "SELECT cp.iddp2_family_asset asset_id,cp.iddp1_pig_type pig_type_id,fa.`asset_name`,c.`short_name`,cp.`iddp3_fattening` fattening_id,cp.insurance_opted,COUNT(cp.`iddp3_fattening`) piglet_capacity, ROUND((SUM(cp.weight)/COUNT(cp.`iddp3_fattening`)),2) avg_weight FROM dp3_fattening cp INNER JOIN dp2_family_asset fa ON fa.`iddp2_family_assets` = cp.`iddp2_family_asset` INNER JOIN dp1_pig_type c ON c.`iddp1_pig_type` = cp.`iddp1_pig_type` WHERE cp.iddp3_games = '" + sql_escape(GAME_ID) + "' AND cp.game_cycle = '" + sql_escape(GAME_CYCLE) + "' AND cp.is_active = 1 AND cp.`is_dead`=0 AND cp.`is_sold`=0 GROUP BY cp.`iddp2_family_asset`";

		Dictionary<int, Dictionary<string, string>> fatteningData = SqliteManager.thisObject.getallrows(fattening_data_qry);

		// The method continues when either query returns rows. With both empty, nothing is
		// allocated or changed.
		if(fatteningData.Count > 0 || planData.Count > 0)
		{
			plan_data = new string[planData.Count];
			cultivate_data = new string[fatteningData.Count];
			plan_data_asset_id = new string[planData.Count];
			plan_data_crop_id = new string[planData.Count];
			plan_data_asset_name = new string[planData.Count];
			plan_data_short_name = new string[planData.Count];
			plan_data_plan_id = new string[planData.Count];
			cultivate_data_asset_id = new string[fatteningData.Count];
			cultivate_data_crop_id = new string[fatteningData.Count];
			cultivate_data_asset_name = new string[fatteningData.Count];
			cultivate_data_short_name = new string[fatteningData.Count];

			// Any status other than "fattening" falls through the switch, so only the arrays above
			// are replaced.
			switch (retriving_game_data_GAMESTATUS)
			{
			case "fattening":
				{
					dialouges.thisobject.tutorial_mode_ = "crop_cultivation_tutorial";

					CropPlanning.thisObject.isPlanningEnded = true;

					// There are eight slots, one per shed case below. Shed N writes to index N-1,
					// matching Plots[N-1].
					IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed = new int[8];

					for (int i = 0; i < cultivate_data_asset_id.Length; i++)
					{
						cultivate_data_asset_id[i] = fatteningData[i]["asset_id"];
						cultivate_data_crop_id[i] = fatteningData[i]["pig_type_id"];
						cultivate_data_asset_name[i] = fatteningData[i]["asset_name"];
						cultivate_data_short_name[i] = fatteningData[i]["short_name"];
						 // The "_pig" suffix makes the short name comparable with the names of the
						 // crops entries. A short name of X is matched against a crop named X_pig.
						 cultivate_data_short_name[i] = cultivate_data_short_name[i] + "_pig";
						// An asset name outside "Shed 1" to "Shed 8" matches no case, so that row
						// only sets gamestate.
						switch (cultivate_data_asset_name[i])
						{
						case "Shed 1":
							IntilizationOfGameObjecttoJson.thiobject.Plots[0].transform.parent.gameObject.SetActive(true);
							IntilizationOfGameObjecttoJson.thiobject.Plots[0].GetComponent<CropPlanId>().Mapped_crp_ID = cultivate_data_crop_id[i];
							IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[0] = int.Parse(fatteningData[i]["piglet_capacity"]);
							// Only Shed 1 sets the font and appends the "kg" label from
							// popup_msgs. Sheds 2 to 4 set the bare rounded number, and sheds 5 to
							// 8 set no weight text.
							Cultivation.thisObject.avg_weight_sheds[0].font = get_font();
							// The average is rounded to a whole number before display. For
							// example, 22.33 becomes "22" followed by the kg label.
							Cultivation.thisObject.avg_weight_sheds[0].text = Mathf.Round(float.Parse(fatteningData[i]["avg_weight"])).ToString() + popup_msgs["kg"]["kg"];
							// The loop is bounded by the sprite array but indexes crops with the
							// same j, so crops must be at least as long. If several crops match,
							// the last one sets the sprite.
							for (int j = 0; j < IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite.Length; j++)
							{

								if (IntilizationOfGameObjecttoJson.thiobject.crops[j].name == cultivate_data_short_name[i])
								{
									IntilizationOfGameObjecttoJson.thiobject.Plots[0].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite[j];
									IntilizationOfGameObjecttoJson.thiobject.Plots[0].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = true;
									IntilizationOfGameObjecttoJson.thiobject.Plots[0].GetComponent<CropPlanId>().Plotted_crop = IntilizationOfGameObjecttoJson.thiobject.crops[j];
								}
							}
							// The map flag is set even when no crop name matched and no sprite was
							// assigned.
							IntilizationOfGameObjecttoJson.thiobject.Plots[0].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 2":
							IntilizationOfGameObjecttoJson.thiobject.Plots[1].transform.parent.gameObject.SetActive(true);
							IntilizationOfGameObjecttoJson.thiobject.Plots[1].GetComponent<CropPlanId>().Mapped_crp_ID = cultivate_data_crop_id[i];
							IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[1] = int.Parse(fatteningData[i]["piglet_capacity"]);
							Cultivation.thisObject.avg_weight_sheds[1].text = Mathf.Round(float.Parse(fatteningData[i]["avg_weight"])).ToString();
							for (int j = 0; j < IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite.Length; j++)
							{

								if (IntilizationOfGameObjecttoJson.thiobject.crops[j].name == cultivate_data_short_name[i])
								{
									IntilizationOfGameObjecttoJson.thiobject.Plots[1].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite[j];
									IntilizationOfGameObjecttoJson.thiobject.Plots[1].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = true;
									IntilizationOfGameObjecttoJson.thiobject.Plots[1].GetComponent<CropPlanId>().Plotted_crop = IntilizationOfGameObjecttoJson.thiobject.crops[j];
								}
							}
							IntilizationOfGameObjecttoJson.thiobject.Plots[1].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 3":
							IntilizationOfGameObjecttoJson.thiobject.Plots[2].transform.parent.gameObject.SetActive(true);
							IntilizationOfGameObjecttoJson.thiobject.Plots[2].GetComponent<CropPlanId>().Mapped_crp_ID = cultivate_data_crop_id[i];
							IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[2] = int.Parse(fatteningData[i]["piglet_capacity"]);
							Cultivation.thisObject.avg_weight_sheds[2].text = Mathf.Round(float.Parse(fatteningData[i]["avg_weight"])).ToString();
							for (int j = 0; j < IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite.Length; j++)
							{

								if (IntilizationOfGameObjecttoJson.thiobject.crops[j].name == cultivate_data_short_name[i])
								{
									IntilizationOfGameObjecttoJson.thiobject.Plots[2].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite[j];
									IntilizationOfGameObjecttoJson.thiobject.Plots[2].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = true;
									IntilizationOfGameObjecttoJson.thiobject.Plots[2].GetComponent<CropPlanId>().Plotted_crop = IntilizationOfGameObjecttoJson.thiobject.crops[j];
								}
							}
							IntilizationOfGameObjecttoJson.thiobject.Plots[2].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 4":
							IntilizationOfGameObjecttoJson.thiobject.Plots[3].transform.parent.gameObject.SetActive(true);
							IntilizationOfGameObjecttoJson.thiobject.Plots[3].GetComponent<CropPlanId>().Mapped_crp_ID = cultivate_data_crop_id[i];
							IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[3] = int.Parse(fatteningData[i]["piglet_capacity"]);
							Cultivation.thisObject.avg_weight_sheds[3].text = Mathf.Round(float.Parse(fatteningData[i]["avg_weight"])).ToString();
							for (int j = 0; j < IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite.Length; j++)
							{

								if (IntilizationOfGameObjecttoJson.thiobject.crops[j].name == cultivate_data_short_name[i])
								{
									IntilizationOfGameObjecttoJson.thiobject.Plots[3].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite[j];
									IntilizationOfGameObjecttoJson.thiobject.Plots[3].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = true;
									IntilizationOfGameObjecttoJson.thiobject.Plots[3].GetComponent<CropPlanId>().Plotted_crop = IntilizationOfGameObjecttoJson.thiobject.crops[j];
								}
							}
							IntilizationOfGameObjecttoJson.thiobject.Plots[3].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 5":
							IntilizationOfGameObjecttoJson.thiobject.Plots[4].transform.parent.gameObject.SetActive(true);
							IntilizationOfGameObjecttoJson.thiobject.Plots[4].GetComponent<CropPlanId>().Mapped_crp_ID = cultivate_data_crop_id[i];
							IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[4] = int.Parse(fatteningData[i]["piglet_capacity"]);
							for (int j = 0; j < IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite.Length; j++)
							{

								if (IntilizationOfGameObjecttoJson.thiobject.crops[j].name == cultivate_data_short_name[i])
								{
									IntilizationOfGameObjecttoJson.thiobject.Plots[4].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite[j];
									IntilizationOfGameObjecttoJson.thiobject.Plots[4].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = true;
									IntilizationOfGameObjecttoJson.thiobject.Plots[4].GetComponent<CropPlanId>().Plotted_crop = IntilizationOfGameObjecttoJson.thiobject.crops[j];
								}
							}
							IntilizationOfGameObjecttoJson.thiobject.Plots[4].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 6":
							IntilizationOfGameObjecttoJson.thiobject.Plots[5].transform.parent.gameObject.SetActive(true);
							IntilizationOfGameObjecttoJson.thiobject.Plots[5].GetComponent<CropPlanId>().Mapped_crp_ID = cultivate_data_crop_id[i];
							IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[5] = int.Parse(fatteningData[i]["piglet_capacity"]);
							for (int j = 0; j < IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite.Length; j++)
							{

								if (IntilizationOfGameObjecttoJson.thiobject.crops[j].name == cultivate_data_short_name[i])
								{
									IntilizationOfGameObjecttoJson.thiobject.Plots[5].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite[j];
									IntilizationOfGameObjecttoJson.thiobject.Plots[5].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = true;
									IntilizationOfGameObjecttoJson.thiobject.Plots[5].GetComponent<CropPlanId>().Plotted_crop = IntilizationOfGameObjecttoJson.thiobject.crops[j];
								}
							}
							IntilizationOfGameObjecttoJson.thiobject.Plots[5].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 7":
							IntilizationOfGameObjecttoJson.thiobject.Plots[6].transform.parent.gameObject.SetActive(true);
							IntilizationOfGameObjecttoJson.thiobject.Plots[6].GetComponent<CropPlanId>().Mapped_crp_ID = cultivate_data_crop_id[i];
							IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[6] = int.Parse(fatteningData[i]["piglet_capacity"]);
							for (int j = 0; j < IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite.Length; j++)
							{

								if (IntilizationOfGameObjecttoJson.thiobject.crops[j].name == cultivate_data_short_name[i])
								{
									IntilizationOfGameObjecttoJson.thiobject.Plots[6].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite[j];
									IntilizationOfGameObjecttoJson.thiobject.Plots[6].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = true;
									IntilizationOfGameObjecttoJson.thiobject.Plots[6].GetComponent<CropPlanId>().Plotted_crop = IntilizationOfGameObjecttoJson.thiobject.crops[j];
								}
							}
							IntilizationOfGameObjecttoJson.thiobject.Plots[6].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						case "Shed 8":
							IntilizationOfGameObjecttoJson.thiobject.Plots[7].transform.parent.gameObject.SetActive(true);
							IntilizationOfGameObjecttoJson.thiobject.Plots[7].GetComponent<CropPlanId>().Mapped_crp_ID = cultivate_data_crop_id[i];
							IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[7] = int.Parse(fatteningData[i]["piglet_capacity"]);
							for (int j = 0; j < IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite.Length; j++)
							{

								if (IntilizationOfGameObjecttoJson.thiobject.crops[j].name == cultivate_data_short_name[i])
								{
									IntilizationOfGameObjecttoJson.thiobject.Plots[7].GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite = IntilizationOfGameObjecttoJson.thiobject.CropButtonHilitedImages_sprite[j];
									IntilizationOfGameObjecttoJson.thiobject.Plots[7].GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled = true;
									IntilizationOfGameObjecttoJson.thiobject.Plots[7].GetComponent<CropPlanId>().Plotted_crop = IntilizationOfGameObjecttoJson.thiobject.crops[j];
								}
							}
							IntilizationOfGameObjecttoJson.thiobject.Plots[7].GetComponent<CropPlanId>().cropMapFlag = true;
							break;
						}

						// gamestate is set inside the row loop, so it changes only when at least
						// one fattening row exists.
						ExitGame.thisobj.gamestate = "fattening";
					}
					IntilizationOfGameObjecttoJson.thiobject.clock.SetActive(true);
					IntilizationOfGameObjecttoJson.thiobject.month_bg.SetActive(true);
					IntilizationOfGameObjecttoJson.thiobject.market_price_elements.SetActive(true);

					// Child 4 of market_price_elements holds the two market price labels. Each
					// gets the current font before its text is looked up in popup_msgs.
					IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(0).GetComponent<Text>().font = get_font();
					IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = popup_msgs["market_price"]["lbl_desi"];
					IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(1).GetComponent<Text>().font = get_font();
					IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = popup_msgs["market_price"]["lbl_tnd"];

					IntilizationOfGameObjecttoJson.thiobject.cultivationgameBoard.SetActive(true);
					// The cultivation board is activated before CropCultivation_GameBoard is
					// called, and the planning board is hidden afterwards.
					CropCultivation_GameBoard();
					IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.SetActive(true);
					IntilizationOfGameObjecttoJson.thiobject.SceneNameText.enabled = true;
					IntilizationOfGameObjecttoJson.thiobject.cropingGameboard.SetActive(false);
					Cultivation.thisObject.CultivationFlag = true;
					cultivationStartedFlag = true;
					Cultivation.thisObject.crop_Instiantiate();
					// If the guide canvas is open, its buttons are hidden and the dialogue counter
					// is set to 5 before the canvas is closed, so the resumed game does not keep
					// showing tutorial steps.
					if (IntilizationOfGameObjecttoJson.thiobject.guider_canvas.activeSelf)
					{
						dialouges.thisobject.yesbtn.SetActive(false);
						dialouges.thisobject.nobtn.SetActive(false);
						dialouges.thisobject.nextbtn.SetActive(false);
						dialouges.cntr = 5;
						dialouges.thisobject.cultivation_tut = false;
						dialouges.thisobject.tutorial_mode_ = "crop_cultivation_tutorial";
						IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(false);
					}

					// These one-time tutorial flags are cleared for the resumed game.
					CropPlanning.thisObject.once_strt_plan_tuto = false;
					CropPlanning.thisObject.once_exit_pla_tuto = false;
					IntilizationOfGameObjecttoJson.once_tut_go_for_Market = false;
					IntilizationOfGameObjecttoJson.once_tut_plot = false;
					IntilizationOfGameObjecttoJson.once_tut_crop_btn = false;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Returns one display name per active pig of the current game and the given cycle (the current
	/// one by default), in query order, using the current language.
	/// </summary>
	public List<string> get_pig_names(string game_cycle = null)
	{
		// The language table maps each master_id to its translated text, and a per-name counter
		// starts at 1. A duplicate master_id makes Dictionary.Add throw an ArgumentException.
		List<string> pig_name = new List<string>();
		string mq = "select master_id,lang_text from dp1_mastertable_language where master_table = 'pig_names' and iddp1_languages = '" + sql_escape(gbl_lang_id) + "' and is_active = 1";
		Dictionary<int, Dictionary<string, string>> rs = SqliteManager.thisObject.getallrows(mq);

		Dictionary<string, int> pig_name_order = new Dictionary<string, int>();
		Dictionary<string, string> pig_name_order_names = new Dictionary<string, string>();
		for(int i=0;i<rs.Count;i++)
		{
			pig_name_order.Add(rs[i]["master_id"],1);
			pig_name_order_names.Add(rs[i]["master_id"],rs[i]["lang_text"]);
		}

		// A null game_cycle falls back to the current GAME_CYCLE.
		string sq = "select iddp3_fattening,pig_name from dp3_fattening where iddp3_games = '" + sql_escape(GAME_ID) + "' and game_cycle = '" + sql_escape(game_cycle ?? GAME_CYCLE) + "' and is_active = 1";
		Dictionary<int, Dictionary<string, string>> rs_p = SqliteManager.thisObject.getallrows(sq);
		// With no pigs the list is returned empty.
		if(rs_p.Count > 0)
		{
			for(int i=0;i<rs_p.Count;i++)
			{
				// pig_name stores a master_id. The text for it gets the next number for that name:
				// pigs with names 3, 3 and 5, where 3 is "A" and 5 is "B", give "A 1", "A 2" and
				// "B 1". A pig_name missing from the language rows throws a KeyNotFoundException.
				pig_name.Add(pig_name_order_names[rs_p[i]["pig_name"]] + " " + pig_name_order[rs_p[i]["pig_name"]].ToString());
				pig_name_order[rs_p[i]["pig_name"]] ++;
			}
		}
		return pig_name;
	}


}
