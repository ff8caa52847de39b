/*
 * Reads and writes the game's local SQLite tables and drives Unity UI from the results: it checks
 * a farm family's identity and bank fields before a loan or insurance is saved, writes those
 * fields back, lists pending insurance claims, fills the settings panel, marks unsold pigs dead
 * and handles web responses. The bank-detail flow is a loop: Get_details_From_server stops at the
 * first blank field and shows a popup for it, and save_bnk_details_On_server writes the four held
 * values and, when the update succeeds, calls Get_details_From_server again until nothing is blank
 * and the loan or insurance is saved. WaitForRequest is a coroutine that dispatches on a callFrom
 * tag; its sync and data_download cases advance counters shared with sync() and data_download()
 * and call them again until their table lists are exhausted. Queries are built by concatenating
 * PLAYER_ID, GAME_ID, GAME_CYCLE and gbl_lang_id, with user text passed through escape_sql.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using SimpleJSON;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Newtonsoft.Json;



public partial class PostJSON : MonoBehaviour
{
    /// <summary>
    /// Checks the active farm-family row of PLAYER_ID in GAME_ID for four fields in a fixed order
    /// (Aadhar number, account number, bank name, branch) and handles only the first blank one per
    /// call. On the loan path the prompt appears only if a ticked loan row uses one of three
    /// institutional sources; on the insurance path it always appears. When no prompt is shown, the
    /// loan or insurance is saved instead.
    /// </summary>
    public void Get_details_From_server()
	{
		// ifnull turns NULL columns into '', so the empty-string tests below treat missing and
		// blank values alike; the aliases become the dictionary keys read next.
		string querystr1= "SELECT ifnull(family_head_toggle,'') family_head_toggle,iddp2_players player_id,family_head,no_members,pp.asc,social_category,rural_urban,ifnull(aadhar_no,'') aadhar_no,ifnull(bankaccount_no,'') bankaccount_no,ifnull(bank_name,'') bank_name,ifnull(bank_branch,'') bank_branch FROM dp2_farm_family pp WHERE iddp2_players = '" + PLAYER_ID + "' and iddp3_games = '"+GAME_ID+"' AND is_active = 1";
		Dictionary<string, string> result1= SqliteManager.thisObject.getrow(querystr1);
		// With no matching row nothing is prompted and nothing is saved.
		if (result1.Count > 0)
		{
			// Set to true whenever a popup asks for a missing field; saving at the end is skipped
			// in that case.
			bool loanNotTaken = false;


            // Held on this object so save_bnk_details_On_server can write the same values back
            // after the missing one is filled in.
            adhar_no = result1["aadhar_no"];
            bnk_acnt_no = result1["bankaccount_no"];
            bnk_name = result1["bank_name"];
            bnk_brnch = result1["bank_branch"];
            
            // The else-if chain asks for one field at a time. Example: Aadhar filled, account and
            // bank name blank gives the account prompt now; after a successful save the re-run
            // asks for the bank name.
            if (adhar_no == null || adhar_no == string.Empty)
            {
                // loanFlag selects the loan path; otherwise the check is for insurance.
                if (TakeLoan.thisObject.loanFlag)
                {
                    // source_id.Length bounds the loop but loanFormRows is indexed with the same
                    // i, so loanFormRows needs at least that many entries. Several matching ticked
                    // rows just set the same popup again.
                    for (int i = 0; i < source_id.Length; i++)
                    {


                        // Child 0 of a row holds its selection Toggle; child 1's first child holds
                        // the Text with the source name.
                        if(IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(0).GetComponent<Toggle>().isOn){
                            // Only these three source names require the details; a loan ticked
                            // only from other sources leaves loanNotTaken false and is saved below
                            // despite the blank field.
                            if (IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Cooperative Society" || IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Bank" || IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Microfinance Institutions")
                            {
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(true);
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.font = get_font();
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.text = popup_msgs["aadhar_ins"]["aadhar_ask"];
                                IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().font = get_font();
                                IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().text = popup_msgs["placeholder_txt"]["adhar_no"];
                                // Records which field the popup collects: "AadharNo" here, and
                                // "AccNo", "BankName" or "BranchName" in the later branches.
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text = "AadharNo";
                                loanNotTaken = true;
                            }


                        }
						                   

					}
				}
			    else
			    {
                    // On the insurance path the field is required regardless of loan sources.
                    loanNotTaken = true;
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(true);
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.font = get_font();
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.text = popup_msgs["aadhar_ins"]["aadhar_ask"];
                    IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().font = get_font();
                    IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().text = popup_msgs["placeholder_txt"]["adhar_no"];
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text = "AadharNo";
			    }
            }
            else if (bnk_acnt_no == null || bnk_acnt_no == string.Empty)
            {
                // Same source gating as the Aadhar branch, but the popup asks for the bank account
                // number.
                if (TakeLoan.thisObject.loanFlag)
                {
                    for (int i = 0; i < source_id.Length; i++)
                    {

                        if (IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(0).GetComponent<Toggle>().isOn)
                        {
                            if (IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Cooperative Society" || IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Bank" || IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Microfinance Institutions")
                            {
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(true);
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.font = get_font();
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.text = popup_msgs["bankacc_ins"]["bankacc_aks"];
                                IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().font = get_font();
								IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().text = popup_msgs["placeholder_txt"]["ac_no"];
                                loanNotTaken = true;
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text = "AccNo";
                            }


                        }

                    }
                }
                else
                {
                    loanNotTaken = true;
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(true);
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.font = get_font();
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.text = popup_msgs["bankacc_ins"]["bankacc_aks"];
                    IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().font = get_font();
					IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().text = popup_msgs["placeholder_txt"]["ac_no"];
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text = "AccNo";
                }
            }
            else if (bnk_name == null || bnk_name == string.Empty)
            {
                // Same gating; reached only when Aadhar and account number are filled, and asks
                // for the bank name.
                if (TakeLoan.thisObject.loanFlag)
                {
                    for (int i = 0; i < source_id.Length; i++)
                    {

                        if (IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(0).GetComponent<Toggle>().isOn)
                        {
                            if (IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Cooperative Society" || IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Bank" || IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Microfinance Institutions")
                            {
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(true);
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.font = get_font();
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.text = popup_msgs["bankname_ins"]["bankname_aks"];
                                IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().font = get_font();
								IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().text = popup_msgs["placeholder_txt"]["bk_name"];
                                loanNotTaken = true;
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text = "BankName";
                            }


                        }

                    }
                }
                else
                {
                    loanNotTaken = true;

                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(true);
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.font = get_font();
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.text = popup_msgs["bankname_ins"]["bankname_aks"];
                    IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().font = get_font();
					IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().text = popup_msgs["placeholder_txt"]["bk_name"];
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text = "BankName";
                }
            }
            else if (bnk_brnch == null || bnk_brnch == string.Empty)
            {
                // Same gating; reached only when the first three fields are filled, and asks for
                // the branch.
                if (TakeLoan.thisObject.loanFlag)
                {
                    for (int i = 0; i < source_id.Length; i++)
                    {

                        if (IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(0).GetComponent<Toggle>().isOn)
                        {
                            if (IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Cooperative Society" || IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Bank" || IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text == "Microfinance Institutions")
                            {
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(true);
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.font = get_font();
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.text = popup_msgs["bankbranch_ins"]["bankbranch_ask"];
                                IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().font = get_font();
								IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().text = popup_msgs["placeholder_txt"]["brch_name"];
                                IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text = "BranchName";
                                loanNotTaken = true;
                            }


                        }

                    }
                }
                else
                {
                    loanNotTaken = true;
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP.SetActive(true);
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.font = get_font();
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_not_proceed_pop_UP_text.text = popup_msgs["bankbranch_ins"]["bankbranch_ask"];
                    IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().font = get_font();
					IntilizationOfGameObjecttoJson.thiobject.loan_insurance_input_for_adhar_no_and_bankdetails_.placeholder.GetComponent<Text>().text = popup_msgs["placeholder_txt"]["brch_name"];
                    IntilizationOfGameObjecttoJson.thiobject.loan_n_insuranc_entry_text = "BranchName";
                }
            }






            // Reached with false when all four fields are filled, or on the loan path when a field
            // is blank but no ticked row uses an institutional source.
            if (loanNotTaken == false)
            {
                if (TakeLoan.thisObject.loanFlag)
                {
                    TakeLoan.thisObject.saveLoan();
                    // Loan saves also clear Cultivation's CultivationFlag; insurance saves leave
                    // it unchanged.
                    Cultivation.thisObject.CultivationFlag = false;
                }
                else
                {
                    Insurance.thisObject.saveInsurance();
                }


            }
   		}
	}


	/// <summary>
	/// The update filters on iddp2_players alone, so it changes every dp2_farm_family row of this
	/// player, not only the current game's.
	/// </summary>
	public void save_bnk_details_On_server()
	{
		// escape_sql doubles single quotes in each value; modified_date comes from getdbdate.
		string insertQuery = "update dp2_farm_family set aadhar_no = '" + escape_sql(thisObject.adhar_no) + "', bankaccount_no = '" + escape_sql(thisObject.bnk_acnt_no) + "', bank_name = '" + escape_sql(thisObject.bnk_name) + "',bank_branch = '" + escape_sql(thisObject.bnk_brnch) + "',modified_date = '" + getdbdate() + "' where iddp2_players = '" + PLAYER_ID + "'";

		// A positive result re-runs the field check, which either prompts for the next blank field
		// or saves; zero leaves the current popup state untouched.
		int success =  SqliteManager.thisObject.insertquery (insertQuery);

		if (success > 0) 
		{
			Get_details_From_server();
		}
		else 
		{
		}
	}


	/// <summary>
	/// Lists this game's active insurance records that have a claim amount but are not yet claimed,
	/// joined to their fattening pig, pig type and family asset, as one instantiated row each; with
	/// none it shows the no-claim popup.
	/// </summary>
	public void Get_InsuranceClaim_details_From_server()
	{
		// ROUND drops decimals so the amounts show as whole numbers.
		string querystring = "SELECT i.`iddp3_insurance`,i.game_cycle,fa.`asset_name`,c.`name` pig_type_name,ROUND(i.`sum_insured`) sum_insured,ROUND(i.`premium`) premium,ROUND(i.`claim_amount`) claim_amount,f.pig_no FROM dp3_insurance i inner join dp3_fattening f on f.iddp3_fattening = i.iddp3_fattening INNER JOIN dp1_pig_type c ON c.`iddp1_pig_type` = f.`iddp1_pig_type` INNER JOIN dp2_family_asset fa ON fa.`iddp2_family_assets` = f.`iddp2_family_asset` WHERE i.claim_amount IS NOT NULL AND i.is_claimed = 0 AND i.is_active = 1 AND i.`iddp3_games` = '" + GAME_ID + "'";

		// The loop reads keys 0 to Count-1, so rows are expected under consecutive integer keys
		// starting at zero.
		Dictionary<int,Dictionary<string, string>> dict_spn_list = SqliteManager.thisObject.getallrows(querystring);

		if (dict_spn_list.Count > 0) {

			// The array is replaced on each call and sized to the row count.
			IntilizationOfGameObjecttoJson.thiobject.insuranceClaim_pannel_Rows = new GameObject[dict_spn_list.Count];

			for (int i = 0; i < dict_spn_list.Count; i++)
			{

				GameObject tempObject = Instantiate( IntilizationOfGameObjecttoJson.thiobject.insuracne_claim_row);

				IntilizationOfGameObjecttoJson.thiobject.insuranceClaim_pannel_Rows[i] = tempObject;
				IntilizationOfGameObjecttoJson.thiobject.insuranceClaim_pannel_Rows[i].SetActive (true);


				// Cell order in the row template: asset name, pig number, pig type, sum insured,
				// premium, claim amount; each cell's first child holds the Text.
				tempObject.transform.GetChild(0).transform.GetChild (0).GetComponent<Text> ().text = dict_spn_list [i] ["asset_name"];
				tempObject.transform.GetChild(1).transform.GetChild (0).GetComponent<Text> ().text = dict_spn_list [i] ["pig_no"];
				tempObject.transform.GetChild(2).transform.GetChild (0).GetComponent<Text> ().text = dict_spn_list [i] ["pig_type_name"];
				tempObject.transform.GetChild(3).transform.GetChild (0).GetComponent<Text> ().text = dict_spn_list [i] ["sum_insured"];
				tempObject.transform.GetChild(4).transform.GetChild (0).GetComponent<Text> ().text = dict_spn_list [i] ["premium"];
				tempObject.transform.GetChild(5).transform.GetChild (0).GetComponent<Text> ().text = dict_spn_list [i] ["claim_amount"];


				// Places the row 80 units below the reference row's world position. Because the
				// reference then moves to this row, rows stack downward: a reference at y 500
				// gives rows at 420, 340, 260.
				tempObject.GetComponent<RectTransform> ().position = new Vector3 (IntilizationOfGameObjecttoJson.thiobject.insuracne_claim_reference_row_.GetComponent<RectTransform> ().position.x, IntilizationOfGameObjecttoJson.thiobject.insuracne_claim_reference_row_.GetComponent<RectTransform> ().position.y - 80, IntilizationOfGameObjecttoJson.thiobject.insuracne_claim_reference_row_.GetComponent<RectTransform> ().position.z);
				// SetParent keeps the world position set just above by default, so the order of
				// these two steps matters.
				tempObject.GetComponent<RectTransform> ().SetParent (IntilizationOfGameObjecttoJson.thiobject.insuracne_claim_parent);
				// Parenting while keeping world position can alter localScale under a scaled
				// parent, so it is reset to 1 afterwards.
				tempObject.GetComponent<RectTransform> ().localScale = new Vector3 (1,1,1);

				// The reference is not reset here, so a later call continues below the last row
				// placed by the previous call.
				IntilizationOfGameObjecttoJson.thiobject.insuracne_claim_reference_row_ = tempObject.transform;



			}

			IntilizationOfGameObjecttoJson.thiobject.insuranceClaim_pannel.SetActive (true);
		}
		else
		{
			IntilizationOfGameObjecttoJson.thiobject.claimNot_found_popup.SetActive (true);
			IntilizationOfGameObjecttoJson.thiobject.claimNot_found_popup.transform.GetChild(0).GetChild(0).GetComponent<Text> ().font = get_font ();
			IntilizationOfGameObjecttoJson.thiobject.claimNot_found_popup.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = popup_msgs ["claim_pop"] ["no_claim"];
		}


	}

	/// <summary>
	/// Runs _claim_settlement first and then rebuilds the crop cultivation game board.
	/// </summary>
	public void Get_SaveInsuranceClaim_details_From_server()
	{
		_claim_settlement();

		thisObject.CropCultivation_GameBoard();
	}


	/// <summary>
	/// Loads the active clock speeds into the settings dropdown, selects the one whose name equals
	/// the stored "time_disp_val", sets three toggles from PlayerPrefs and hides the loading image.
	/// With no rows nothing is changed and the loading image stays visible.
	/// </summary>
	public void Get_time_details_From_server()
	{
		string querystr1= "SELECT iddp1_clock_speed speed_id,speed_name,no_of_seconds FROM dp1_clock_speed WHERE is_active = 1 ";
		Dictionary<int,Dictionary<string, string>> result1 = SqliteManager.thisObject.getallrows(querystr1);
		if (result1.Count > 0) 
		{
			List<string> option_Text = new List<string>();
			speed_Id = new string[result1.Count];
			speed_name = new string[result1.Count];
			speed_seconds = new string[result1.Count];
			// Fallbacks used when no speed name matches the stored preference.
			string selected_index = "0"; 
			string selected_speed_name = "30 sec";

			for (int i = 0; i < result1.Count; i++)
			{

				speed_Id[i] = result1[i]["speed_id"];
				speed_name[i] = result1[i]["speed_name"];
				speed_seconds[i] = result1[i]["no_of_seconds"];

				option_Text.Add (speed_name[i]);

				var innergetValue = result1 [i] ["speed_name"];
				// Names are compared exactly; if several rows share the stored name, the last one
				// wins.
				if (PlayerPrefs.GetString ("time_disp_val") == innergetValue) {
					selected_index = i.ToString ();
					selected_speed_name = innergetValue;
				}

			}
			settings.thisgameobject.timedropdown.GetComponent<Dropdown>().ClearOptions();
			settings.thisgameobject.timedropdown.GetComponent<Dropdown>().AddOptions(option_Text);
			// Caption is set directly before value; assigning a value different from the current
			// one also raises the dropdown's onValueChanged listeners.
			settings.thisgameobject.timedropdown.GetComponent<Dropdown>().captionText.text = selected_speed_name;
			settings.thisgameobject.timedropdown.GetComponent<Dropdown>().value = int.Parse(selected_index);



			// Only a stored 1 turns the toggle on; an absent key reads as 0 and turns it off, as
			// do the two toggles below.
			if (PlayerPrefs.GetInt ("sound_on_off") == 1) {
				settings.thisgameobject.chk_sound.GetComponent<Toggle> ().isOn = true;	
			} else {
				settings.thisgameobject.chk_sound.GetComponent<Toggle> ().isOn = false;
			}

			if (PlayerPrefs.GetInt ("vedio_on_off") == 1) {

				settings.thisgameobject.chk_video.GetComponent<Toggle> ().isOn = true;

			} else {

				settings.thisgameobject.chk_video.GetComponent<Toggle> ().isOn = false;

			}

			if (PlayerPrefs.GetInt ("tutorial_on_off") == 1) {

				settings.thisgameobject.chk_tutorial.GetComponent<Toggle> ().isOn = true;

			} else {

				settings.thisgameobject.chk_tutorial.GetComponent<Toggle> ().isOn = false;

			}
			Newpostjson.thisObject.loadingImage.SetActive (false);


		}
	}

	/// <summary>
	/// Marks every still-living, unsold, active pig of this game and GAME_CYCLE as dead; the
	/// returned row count is not used.
	/// </summary>
	public void All_pigs_dead_server()
	{
		string updateQuery = "update dp3_fattening set is_dead =1 where iddp3_games = '" + GAME_ID + "' and game_cycle = '" + GAME_CYCLE + "' and is_sold =0 and is_dead =0 and is_active = 1";
		SqliteManager.thisObject.insertquery (updateQuery);
	}

	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine; it yields until the request finishes,
	/// then routes the reply by callFrom. In the error branch only the sync and login tags update
	/// the UI; other tags are just logged.
	/// </summary>
	private IEnumerator WaitForRequest(UnityWebRequest www,string callFrom)
	{

		yield return www.SendWebRequest ();

		// A non-null error covers both connection and HTTP failures.
		if (www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.downloadHandler.text +" call from "+callFrom);

			// Parsed into Response before the switch for every tag, including data_download, which
			// reads its body with SimpleJSON instead.
			Response myobject = JsonUtility.FromJson<Response>(www.downloadHandler.text);
			switch (callFrom) {
			// Tags must match the callers' strings exactly, spelling included.
			case "regrister":
			{

				if (myobject.status == "1") {
					RegristerDetails myinnerobject = new RegristerDetails ();


					String insertQuery = "INSERT INTO dp2_players (iddp2_players,name,mobile,email,gender,dob,age,username,password,iddp1_languages,iddp1_state,game_level,is_active,created_date,modified_date)";
					// The birth date is derived as today minus the age in years, so age 30 gives
					// today's month and day thirty years earlier; int.Parse throws if age is not
					// an integer. The server's player_id becomes the local key, the password is
					// stored Base64-encoded, and the two trailing constants set game_level and
					// is_active to 1.
					insertQuery += "VALUES (" + myobject.player_id + ",'" + escape_sql(myinnerobject.name) + "','" + escape_sql(myinnerobject.mobile) + "','" + escape_sql(myinnerobject.email) 
						+ "','" + escape_sql(myinnerobject.gender) + "','" + DateTime.Now.AddYears(- (int.Parse(myinnerobject.age))).ToString ("yyyy-MM-dd") + "','" + myinnerobject.age + "','" + escape_sql(myinnerobject.username) + "','" + 
						Convert.ToBase64String(Encoding.UTF8.GetBytes(myinnerobject.password))+ "'," + myinnerobject.language_id + "," + myinnerobject.state_id 
						+ ",1,1,'" + System.DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','" + System.DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "');";

					SqliteManager.thisObject.insertquery (insertQuery);

					Register.thisObject.ok_pop_up.SetActive (true);
                    Register.thisObject.ok_pop_up.transform.GetChild(1).GetComponent<Text>().font = get_font();
					Register.thisObject.ok_pop_up.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["login_scene"]["register"];
					// PlayerPrefs flag set only after a successful registration.
					PlayerPrefs.SetInt ("regriste_id", 1);
				} 
				else if (myobject.status == "0") {
					// Status 0 messages are matched by exact text; any other message shows
					// nothing.
					if (myobject.message == "Email already exists.") 
					{
						Register.thisObject.show_error_text( Register.thisObject.error_text_3, "Email already exists" );
					}
					else if (myobject.message == "Mobile already exists.")
					{
						Register.thisObject.show_error_text( Register.thisObject.error_text_2, "Mobile already exists" );
					}
					else if (myobject.message == "Username already exists.")
					{
						Register.thisObject.show_error_text( Register.thisObject.error_text_6, "Username already exists" );
					}
				}
				else if (myobject.status == "2")
				{
						
					// Status 2 shows the server's own message under error_text_5.
					Register.thisObject.show_error_text( Register.thisObject.error_text_5, myobject.message );
				}

			}
			break;

			case "PostAsetsDetails":
			{

				// Status 1 opens the assets popup; anything else is only printed.
				if (myobject.status == "1") {

                    AssetsDetails.thisObject.PopUpBox.SetActive(true);
				} else {
					print ("AsetsDetails  is not delivering to  server...");
				}


			}
			break;

			case "sync":
				{
				// Parses the same text again, so the result equals the object parsed above.
				myobject = JsonUtility.FromJson<Response>(www.downloadHandler.text);
					if (myobject.status == "1") {
						// One increment per acknowledged table. Example with three sync tables:
						// replies one and two call sync() again; reply three sets the count to 3,
						// shows the popup and resets it to 0.
						sync_cnt++;
						if (sync_cnt < sync_tables.Count) {
							sync ();
						} else {
							MainMenu.thisObject.sync_popup.SetActive (true);
                            MainMenu.thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().font = get_font();
                            sync_cnt = 0;
						// A sync_flag of 1 stamps offline_scn in dp1_scn; any other value deletes
						// this player's rows from each downloaded table except
						// dp2_fertilizer_profile.
						if(sync_flag == 1)
						{
							MainMenu.thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().text = popup_msgs["login_scene"]["sync_msg_1"];
							Newpostjson.thisObject.loadingImage.SetActive (false);

								string query = "update dp1_scn set offline_scn = '" + getdbdate() + "'";
								SqliteManager.thisObject.insertquery(query);
						}
						else
						{
							string delquery = string.Empty;
							for(int i = 0 ; i < download_tables.Count ; i++) {
								if (download_tables [i] != "dp2_fertilizer_profile") {
									delquery = "delete from " + download_tables [i] + " where iddp2_players = '" + PLAYER_ID + "'";
									SqliteManager.thisObject.insertquery (delquery);
								}
							}
							MainMenu.thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().text = popup_msgs["login_scene"]["sync_msg_3"];
							Newpostjson.thisObject.loadingImage.SetActive (false);

							}
						}
					}
					else if (myobject.status == "0") {
                    // Resetting the counter makes the next sync start again from the first table.
                    MainMenu.thisObject.sync_popup.SetActive (true);
                    MainMenu.thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().text = popup_msgs["login_scene"]["sync_msg_2"];
					MainMenu.thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().font = get_font();
					Newpostjson.thisObject.loadingImage.SetActive (false);
					sync_cnt = 0;
				}

			}
			break;	


			case "onlinesync":
			{
					// The body goes to onlinesync_helper and sync() follows without any status
					// check.
					Newpostjson.thisObject.onlinesync_helper(www.downloadHandler.text);

					sync ();
			}
			break;


			case "datalogin":
			{
					myobject = JsonUtility.FromJson<Response>(www.downloadHandler.text);
					if (myobject.status == "1") {
						// A successful login restarts the table download from the first table with
						// the returned player id.
						download_cnt = 0;
						data_download (myobject.player_id);
					} else {
						Login.thisObject.canvas_onlinelogin
.SetActive (false);
						Login.thisObject.show_error_text (Login.thisObject.lbl_errorinvaliduserpwd, thisObject.getText("frm_login", "labels", "lbl_errorinvaliduserpwd"));
					Newpostjson.thisObject.loadingImage.SetActive (false);
				}
			}
			break;

			case "data_download":
			{
					// Read with SimpleJSON only to take player_id for the next request; the
					// counter advances once per reply, and after the last table LoginDetails runs.
					JSONNode downloaddata = JSON.Parse(www.downloadHandler.text);
					Newpostjson.thisObject.datadownload_helper(www.downloadHandler.text);
					download_cnt++;

					if (download_cnt < download_tables.Count) {
						data_download(downloaddata["player_id"]);
					} else {
						Newpostjson.thisObject.loadingImage.SetActive (false);
						Login.thisObject.canvas_onlinelogin.SetActive (false);
						Login.thisObject.LoginDetails ();
					}
			}
			break;

					}


		

		}
		else
		{
			Debug.Log("WWW Error: "+ www.error);
			Debug.Log("WWW text: "+ www.downloadHandler.text);
			Debug.Log("WWW url: "+ www.url);

			// Network failures during sync reset sync_cnt, so a retry restarts from the first
			// table.
			if (callFrom == "sync" || callFrom == "onlinesync") {
				MainMenu.thisObject.sync_popup.SetActive (true);
				MainMenu.thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().text = popup_msgs["no_internet"]["no_internet"];
				MainMenu.thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().font = get_font();
				Newpostjson.thisObject.loadingImage.SetActive (false);
				sync_cnt = 0;
			}
			else if (callFrom == "datalogin" || callFrom == "data_download") {
				// Login and download failures close the online login canvas and show the
				// no-internet message on the general canvas.
				Login.thisObject.canvas_onlinelogin.SetActive (false);
				Login.thisObject.canvas_general.SetActive (true);
				Login.thisObject.canvas_general.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["no_internet"]["no_internet"];
				Login.thisObject.canvas_general.transform.GetChild(1).GetComponent<Text>().font = get_font();
				Newpostjson.thisObject.loadingImage.SetActive (false);
			}

		}
	}



	/// <summary>
	/// Returns the comma-separated ids of this game's active, unsold family assets, skipping rows
	/// whose iddp1_asset is 5; ids 12 and 15 give "12,15", and no rows give an empty string.
	/// </summary>
	public string _net_assets(string game_id )
	{
		string querystr1= "SELECT fa.`iddp2_family_assets` asset_id FROM dp2_family_asset fa WHERE fa.`iddp3_games` = '" + game_id + "'" +  
						" AND fa.`iddp1_asset` != 5 AND fa.`is_sold` = 0 AND fa.`is_active` = 1";

		Dictionary<int,Dictionary<string, string>> dict_spn_list = SqliteManager.thisObject.getallrows (querystr1);
		string str = string.Empty;

		if (dict_spn_list.Count > 0) {

			string[] asset_list_str = new string[dict_spn_list.Count];

			for (int i = 0; i < dict_spn_list.Count; i++) {
				asset_list_str [i] = dict_spn_list[i]["asset_id"];
			}

			str = String.Join(",", asset_list_str);

		}

		return str;
	}



	/// <summary>
	/// Looks up the active language row for gbl_lang_id and loads
	/// Resources/Fonts/&lt;font_name&gt;; the as cast yields null when that resource is not a Font.
	/// Each call queries the database again.
	/// </summary>
	public Font get_font() {
		string query = "select * from dp1_languages where iddp1_languages = '" + gbl_lang_id + "' and is_active =1";
		Dictionary<string, string> dict = SqliteManager.thisObject.getrow (query);
		return Resources.Load ("Fonts/"+dict["font_name"]) as Font;
	}

	/// <summary>
	/// Doubles single quotes for use inside quoted SQL literals, so it's becomes it''s. Null comes
	/// back as null, which string concatenation then inserts as an empty string.
	/// </summary>
	private static string escape_sql(string value) {
		return value == null ? null : value.Replace ("'", "''");
	}

}
