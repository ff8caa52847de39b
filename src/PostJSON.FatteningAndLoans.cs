/*
 * Runs the fattening start and the loan and repayment screens of the pig game against the local
 * SQLite database through SqliteManager, and refreshes the UI afterwards.
 * StartCultivationCheck_fromServer first asks _fattening_cost_estimation whether cash covers the
 * plan. On a shortfall it stores the rounded gap in loan_amount and opens the loan prompt, and
 * getLoanSourceList_fromServer later shows that amount while the game is in "planning". Otherwise
 * it writes one dp3_fattening row per planned piglet, books consumption against cash and switches
 * the board into fattening mode. saveLoanDetails_OnServer and saverepaymentData_OnServer write
 * loans and repayments, each with matching journal, cash and notification rows. The shared fields
 * GAME_ID, GAME_CYCLE, YEAR_ID and PLAYER_ID are baked into every query string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PostJSON : MonoBehaviour
{
	/// <summary>
	/// Gets its result from active plan rows for this game and cycle: cost is the sum of each row's
	/// per-pig total_cost times its no_of_piglets, and balance is cash minus eight times
	/// consumption plus that cost. Example: cash 10000, consumption 500 and one row of 10 piglets
	/// at 300 give cost 3000 and balance 10000 - (4000 + 3000) = 3000.
	/// </summary>
	public Dictionary<string, float> _fattening_cost_estimation()
	{
		// Reloads YEAR_ID from PlayerPrefs so the cost lookup below and the inserts
		// StartCultivationCheck_fromServer makes after calling this method all use the stored
		// year.
		YEAR_ID = PlayerPrefs.GetString("year_id");
		// The keys start at zero, so with no plan rows the result is cost 0 and balance = cash -
		// consumption * 8.
		Dictionary<string, float> estimate = new Dictionary<string, float>
		{
			{ "cost", 0f },
			{ "balance", 0f },
			{ "cash", 0f }
		};
		Dictionary<string, string> playerData = getplayer_model();
		float consumption = _get_consumption_details();
		float cash_available = _get_cash();
		string sql = "SELECT * FROM dp3_planning WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + GAME_CYCLE + "' AND is_active = 1";
		Dictionary<int, Dictionary<string, string>> allrows = SqliteManager.thisObject.getallrows(sql);
		float piglet_cost = 0f;
		for (int i = 0; i < allrows.Count; i++)
		{
			// The production cost is looked up per plan row by year, pig type and the player's
			// state, so rows of different pig types are priced separately.
			string sql2 = "SELECT total_cost,yield FROM dp7_production_cost WHERE iddp1_fin_yr = '" + YEAR_ID + "' AND iddp1_pig_type = '" + allrows[i]["iddp1_pig_type"] + "' AND is_active = 1  and iddp1_state = '" + playerData["iddp1_state"] + "' ";
			Dictionary<string, string> row = SqliteManager.thisObject.getrow(sql2);
			piglet_cost += float.Parse(row["total_cost"]) * float.Parse(allrows[i]["no_of_piglets"]);
		}
		estimate["balance"] = cash_available - (consumption * 8f + piglet_cost);
		estimate["cost"] = piglet_cost;
		estimate["cash"] = cash_available;
		return estimate;
	}

	/// <summary>
	/// Either asks for a loan, when the estimate shows a shortfall, or starts fattening: it creates
	/// pig rows, debits consumption, sets game_status to 'fattening' and switches the UI to the
	/// cultivation board.
	/// </summary>
	public void StartCultivationCheck_fromServer()
	{
		Dictionary<string, float> estimate = _fattening_cost_estimation();
		// Only a shortfall of at least one unit triggers the loan prompt; a balance of -0.5 still
		// takes the start branch.
		if (estimate["balance"] <= -1f)
		{
			// Example: a balance of -1234.6 stores "1235".
			loan_amount = Mathf.Round(Mathf.Abs(estimate["balance"])).ToString();
			Cultivation.thisObject.applyLoanPopUp.SetActive(value: true);
			Cultivation.thisObject.applyLoanPopUp.transform.GetChild(0).GetChild(0).GetComponent<Text>().font = get_font();
			Cultivation.thisObject.applyLoanPopUp.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = popup_msgs["plot_scene"]["take_loan"];
		}
		else
		{
			// Ordering by asset fixes the order in which pig numbers are handed out below.
			string sql = "SELECT * FROM dp3_planning WHERE iddp3_games = '" + GAME_ID + "' AND game_cycle = '" + GAME_CYCLE + "' AND is_active = 1  order by iddp2_family_asset asc ";
			Dictionary<int, Dictionary<string, string>> allrows = SqliteManager.thisObject.getallrows(sql);
			// pig_no is not reset per asset, so rows with 3 and 2 piglets get pig numbers 1-3 and
			// 4-5.
			int pig_no = 1;
			Dictionary<int, Dictionary<string, string>> plan_assets = new Dictionary<int, Dictionary<string, string>>();
			for (int i = 0; i < allrows.Count; i++)
			{
				Dictionary<string, string> plan_row = allrows[i];
				// Existing fattening rows for this asset and cycle are deactivated before new ones
				// are inserted, so running the start again leaves only the newest set active.
				string sql2 = "update dp3_fattening set is_active = 0 where  iddp3_games = '" + plan_row["iddp3_games"] + "' and game_cycle = '" + plan_row["game_cycle"] + "' and  iddp2_family_asset = '" + plan_row["iddp2_family_asset"] + "' ";
				SqliteManager.thisObject.insertquery(sql2);
				for (int j = 1; j <= int.Parse(plan_row["no_of_piglets"]); j++)
				{
					// Each new pig row starts with the literal values written here: pig_age 2,
					// weight 20, no insurance, and not dead, harvested or sold.
					string sql3 = "INSERT INTO dp3_fattening (iddp3_games,iddp1_fin_yr,game_cycle,iddp2_family_asset,iddp1_pig_type,pig_no,pig_age,insurance_opted,weight,is_dead,total_damage,is_harvested,is_sold,is_active, created_date, modified_date,iddp2_players ) VALUES ('" + plan_row["iddp3_games"] + "', '" + YEAR_ID + "','" + plan_row["game_cycle"] + "','" + plan_row["iddp2_family_asset"] + "','" + plan_row["iddp1_pig_type"] + "','" + pig_no + "','2',0,20,0,null,0,0,1,'" + getdbdate() + "','" + getdbdate() + "','" + PLAYER_ID + "');";
					SqliteManager.thisObject.insertquery(sql3);
					pig_no++;
				}
				if (!plan_assets.ContainsKey(i))
				{
					plan_assets.Add(i, new Dictionary<string, string>());
				}
				plan_assets[i].Add("asset_id", plan_row["iddp2_family_asset"]);
				plan_assets[i].Add("pig_type_id", plan_row["iddp1_pig_type"]);
			}
			// This one consumption figure is used both for the journal debit and for the
			// cash_available deduction in sql5.
			float consumption = _get_consumption_details();
			string sql4 = "INSERT INTO dp3_journal (iddp2_players,iddp3_games,iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date)VALUES (" + PLAYER_ID + "," + GAME_ID + ",98088," + GAME_CYCLE + "," + YEAR_ID + ",'debit'," + consumption + ",1,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
			SqliteManager.thisObject.insertquery(sql4);
			string sql5 = "update dp3_games set  game_status='fattening',cash_available = cash_available-" + consumption + ",modified_date='" + getdbdate() + "' where iddp3_games='" + GAME_ID + "'";
			SqliteManager.thisObject.insertquery(sql5);
			// The notification is inserted with is_read = 1 and a null month.
			string sql6 = "INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1)VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + ",null,'notification','Fattening starts for this cycle.',1,1,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','fattening');";
			SqliteManager.thisObject.insertquery(sql6);
			_upd_main_scoreboard();
			IntilizationOfGameObjecttoJson.thiobject.cultivationgameBoard.SetActive(value: true);
			IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.SetActive(value: true);
			IntilizationOfGameObjecttoJson.thiobject.SceneNameText.enabled = true;
			IntilizationOfGameObjecttoJson.thiobject.cropPannelbutton.SetActive(value: false);
			IntilizationOfGameObjecttoJson.thiobject.cropingGameboard.SetActive(value: false);
			// Flag read elsewhere in PostJSON to know that fattening has begun.
			cultivationStartedFlag = true;
			IntilizationOfGameObjecttoJson.thiobject.clock.SetActive(value: true);
			IntilizationOfGameObjecttoJson.thiobject.month_bg.SetActive(value: true);
			IntilizationOfGameObjecttoJson.thiobject.market_price_elements.SetActive(value: true);
			IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(0).GetComponent<Text>().font = get_font();
			IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = popup_msgs["market_price"]["lbl_desi"];
			IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(1).GetComponent<Text>().font = get_font();
			IntilizationOfGameObjecttoJson.thiobject.market_price_elements.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = popup_msgs["market_price"]["lbl_tnd"];
			// Unpauses the game clock once the fattening UI is in place.
			Clock_.thisGameObject.stopTimeFlag = false;
			IntilizationOfGameObjecttoJson.thiobject.ExternalAttackeObject.SetActive(value: true);
			// once_tuto is cleared on first use. Later calls take the else branch, which resets
			// the dialogue state and tutorial mode without calling next_btn.
			if (once_tuto)
			{
				once_tuto = false;
				if (dialouges.thisobject.no_btn_mesg_flag)
				{
					IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(value: true);
					dialouges.thisobject.stop_access = true;
					dialouges.cntr = -1;
					dialouges.thisobject.tutorial_mode_ = "crop_cultivation_tutorial";
					dialouges.thisobject.next_btn();
					dialouges.thisobject.maninscreenUI_btns[1].sprite = dialouges.thisobject.nrmlSprite[1];
				}
				else
				{
					dialouges.thisobject.tutorial_mode_ = "crop_cultivation_tutorial";
				}
			}
			else
			{
				dialouges.thisobject.stop_access = true;
				dialouges.cntr = -1;
				dialouges.thisobject.tutorial_mode_ = "crop_cultivation_tutorial";
				dialouges.thisobject.maninscreenUI_btns[1].sprite = dialouges.thisobject.nrmlSprite[1];
			}
			thisObject.CropCultivation_GameBoard();
		}
	}

	/// <summary>
	/// Fills the loan form with active loan sources whose names are in the current language
	/// (gbl_lang_id). Row i of loanFormRows shows source i, and source_id keeps the ids in the same
	/// order.
	/// </summary>
	public void getLoanSourceList_fromServer()
	{
		string sql = "SELECT ls.iddp2_loan_source source_id,ml.lang_text loan_source,ls.rate_interest, ls.loan_limit FROM dp2_loan_source ls inner join dp1_mastertable_language ml on ml.master_id = ls.`iddp2_loan_source` and ml.master_table = 'loan_source'  and ml.iddp1_languages = '" + gbl_lang_id + "' WHERE ls.`is_active` = 1 ";
		Dictionary<int, Dictionary<string, string>> allrows = SqliteManager.thisObject.getallrows(sql);
		// With no active sources the form is not shown at all.
		if (allrows.Count > 0)
		{
			source_id = new string[allrows.Count];
			IntilizationOfGameObjecttoJson.thiobject.loan_main_chk.GetComponent<Toggle>().isOn = false;
			// A failure here, such as more sources than loanFormRows entries or an unparsable
			// number, lands in the catch. Rows after the failing one stay unfilled, but the form
			// is still shown.
			try
			{
				for (int i = 0; i < allrows.Count; i++)
				{
					source_id[i] = allrows[i]["source_id"];
					IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].SetActive(value: true);
					IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(0).GetComponent<Toggle>().isOn = false;
					IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = allrows[i]["loan_source"];
					IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = allrows[i]["rate_interest"];
					IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = allrows[i]["loan_limit"];
					IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().font = get_font();
					// For source 7 the limit shown is what remains after this game's outstanding
					// loans from that source, never below zero. Example: limit 50000 with 20000
					// outstanding shows 30000; with 60000 outstanding it shows 0.
					if (allrows[i]["source_id"] == "7")
					{
						string sql2 = "select ifnull(sum(outstanding_amt),0) out_amt from dp3_loan where iddp3_games = '" + GAME_ID + "' and iddp2_loan_source = 7";
						Dictionary<string, string> row = SqliteManager.thisObject.getrow(sql2);
						float limit_left = float.Parse(allrows[i]["loan_limit"]) - float.Parse(row["out_amt"]);
						limit_left = ((!(limit_left < 0f)) ? limit_left : 0f);
						IntilizationOfGameObjecttoJson.thiobject.loanFormRows[i].transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = limit_left.ToString();
					}
				}
			}
			catch (Exception)
			{
			}
			// Shows the shortfall stored by StartCultivationCheck_fromServer only in the planning
			// state; any other state shows 0.
			if (ExitGame.thisobj.gamestate == "planning")
			{
				IntilizationOfGameObjecttoJson.thiobject.loanAmountDisplayText.text = string.Empty + loan_amount;
			}
			else
			{
				IntilizationOfGameObjecttoJson.thiobject.loanAmountDisplayText.text = "0";
			}
			IntilizationOfGameObjecttoJson.thiobject.loanForm.SetActive(value: true);
		}
	}

	/// <summary>
	/// Approves or refuses the loan at random. Approval writes one loan per selected source with
	/// its journal credit, cash increase and notification; refusal shows a random localized
	/// message.
	/// </summary>
	public void saveLoanDetails_OnServer()
	{
		// The integer overload of Random.Range excludes the upper bound, so this is 0 or 1 and
		// approval happens about half the time.
		if (UnityEngine.Random.Range(0, 2) == 1)
		{
			// An empty selection returns without showing any popup.
			if (TakeLoan.thisObject.loan_source_id.Length <= 0)
			{
				return;
			}
			for (int i = 0; i < TakeLoan.thisObject.loan_source_id.Length; i++)
			{
				// Empty or null slots are unselected sources; amount[i] is read at the same index.
				if (!(TakeLoan.thisObject.loan_source_id[i] == string.Empty) && TakeLoan.thisObject.loan_source_id[i] != null)
				{
					string sql = "select * from dp2_loan_source where iddp2_loan_source = '" + TakeLoan.thisObject.loan_source_id[i] + "'";
					Dictionary<string, string> row = SqliteManager.thisObject.getrow(sql);
					// Interest is the amount times rate_interest / 100 / 12, rounded. Example:
					// 12000 at 12 gives 120, so outstanding_amt is stored as 12120.
					float interest = Mathf.Round(float.Parse(TakeLoan.thisObject.amount[i]) * 1f * float.Parse(row["rate_interest"]) / 100f / 12f);
					// Tenure is written as a fixed 8 months, with month_loan_taken 1.
					string sql2 = "INSERT INTO dp3_loan (iddp3_games,iddp1_fin_yr,iddp2_loan_source,game_cycle,amount,tenure,tenure_unit,month_loan_taken,outstanding_amt,interest_amt,loan_closed,is_active,created_date,modified_date,iddp2_players)VALUES ('" + GAME_ID + "','" + YEAR_ID + "','" + TakeLoan.thisObject.loan_source_id[i] + "','" + GAME_CYCLE + "','" + TakeLoan.thisObject.amount[i] + "','8','months','1','" + (interest + float.Parse(TakeLoan.thisObject.amount[i])) + "','" + interest + "','0',1,'" + getdbdate() + "','" + getdbdate() + "','" + PLAYER_ID + "');";
					SqliteManager.thisObject.insertquery(sql2);
					string sql3 = "INSERT INTO dp3_journal (iddp2_players,iddp3_games,iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date)VALUES (" + PLAYER_ID + "," + GAME_ID + "," + row["iddp1_accounts"] + "," + GAME_CYCLE + "," + YEAR_ID + ",'credit'," + TakeLoan.thisObject.amount[i] + ",1,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
					SqliteManager.thisObject.insertquery(sql3);
					// Cash grows by the principal only; the interest exists only in
					// outstanding_amt.
					string sql4 = "update dp3_games set cash_available = cash_available+" + TakeLoan.thisObject.amount[i] + ",modified_date='" + getdbdate() + "' where iddp3_games='" + GAME_ID + "'";
					SqliteManager.thisObject.insertquery(sql4);
					string description = "Loan of Rs." + display_cur(TakeLoan.thisObject.amount[i]) + " taken from " + row["loan_source"];
					string sql5 = "INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,notify_type,description,is_read,is_active,created_date,modified_date,situation1,field_1,field_2)VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + ",'notification','" + description + "',1,1,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','loan','" + TakeLoan.thisObject.loan_source_id[i] + "','" + display_cur(TakeLoan.thisObject.amount[i]) + "');";
					SqliteManager.thisObject.insertquery(sql5);
				}
			}
			TakeLoan.thisObject.loan_successfull_PopUp.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().font = get_font();
			TakeLoan.thisObject.loan_successfull_PopUp.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = popup_msgs["plot_scene"]["loan_ok"];
			TakeLoan.thisObject.loan_successfull_PopUp.SetActive(value: true);
			// Cleared only on approval; the refusal branch leaves CultivationFlag as it was.
			Cultivation.thisObject.CultivationFlag = false;
			return;
		}
		// Needs at least one active 'loan_random' message in the current language. With none,
		// Range(0, 0) returns 0 and allrows[0] throws KeyNotFoundException.
		string sql6 = "SELECT message FROM dp1_popup_messages where situation1 = 'loan_random' AND is_active = 1 and iddp1_languages = '" + gbl_lang_id + "'";
		Dictionary<int, Dictionary<string, string>> allrows = SqliteManager.thisObject.getallrows(sql6);
		int index = UnityEngine.Random.Range(0, allrows.Count);
		string message = allrows[index]["message"];
		TakeLoan.thisObject.loan_random_popup.transform.GetChild(1).GetComponent<Text>().font = get_font();
		TakeLoan.thisObject.loan_random_popup.transform.GetChild(1).GetComponent<Text>().text = message;
		TakeLoan.thisObject.loan_random_popup.SetActive(value: true);
	}

	/// <summary>
	/// Subtracts the repayment from the stored outstanding amount, writes it back and returns it.
	/// Zero or below also sets loan_closed = 1. Example: 5000 outstanding and 6000 repaid store
	/// -1000 and close the loan.
	/// </summary>
	public float _calc_outstanding(int loan_id, float repay_amt)
	{
		string sql = "select l.outstanding_amt from dp3_loan l where l.iddp3_loan = '" + loan_id + "'";
		Dictionary<string, string> row = SqliteManager.thisObject.getrow(sql);
		float outstanding = float.Parse(row["outstanding_amt"]) - repay_amt;
		int loan_closed = ((!(outstanding <= 0f)) ? 0 : 1);
		string sql2 = "update dp3_loan set outstanding_amt=" + outstanding + ",loan_closed=" + loan_closed + " where iddp3_loan = '" + loan_id + "'";
		SqliteManager.thisObject.insertquery(sql2);
		return outstanding;
	}

	/// <summary>
	/// Groups digits as the last three, then pairs. Example: "1234567" becomes head "1234" and tail
	/// "567", giving "12,34,567". Strings of three characters or fewer, and null or empty ones,
	/// come back unchanged; non-numeric input makes double.Parse throw.
	/// </summary>
	public string display_cur(string value)
	{
		if (value != string.Empty && value != null && value.Length > 3)
		{
			double amount = double.Parse(value);
			// The sign is taken off here and put back in front of the grouped digits, so "-12345"
			// gives "-12,345".
			bool negative = ((!(amount < 0.0)) ? false : true);
			value = Math.Abs(amount).ToString();
			// A number that prints in three characters or fewer, e.g. "12.00" as "12", needs no grouping.
			if (value.Length <= 3)
			{
				return (negative ? "-" : string.Empty) + value;
			}
			string last_three = value.Substring(value.Length - 3, 3);
			string head = value.Substring(0, value.Length - 3);
			// An odd-length head gets a leading zero so it splits into pairs. Example: "123456"
			// has head "123", which becomes "0123".
			head = ((head.Length % 2 != 1) ? head : ("0" + head));
			char[] head_digits = head.ToCharArray();
			string pair = string.Empty;
			string pairs = string.Empty;
			int pair_count = 0;
			for (int i = 0; i < head_digits.Length; i++)
			{
				pair += head_digits[i];
				if ((i + 1) % 2 == 0)
				{
					// Only the first pair goes through int.Parse, which drops that padding zero:
					// "01" prints as "1", giving "1,23,456". Every pair ends with a comma, so
					// appending last_three completes the separators.
					pairs = pairs + ((pair_count == 0) ? int.Parse(pair).ToString() : pair) + ",";
					pair = string.Empty;
					pair_count++;
				}
			}
			return (negative ? "-" : string.Empty) + pairs + last_three;
		}
		return value;
	}

	/// <summary>
	/// Returns the current game's dp3_games row.
	/// </summary>
	public Dictionary<string, string> getgame_model()
	{
		string sql = "select * from dp3_games where iddp3_games = '" + GAME_ID + "'";
		return SqliteManager.thisObject.getrow(sql);
	}

	/// <summary>
	/// Same timestamp format as the inline DateTime.Now strings used in the queries.
	/// </summary>
	public string getdbdate()
	{
		return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
	}

	/// <summary>
	/// Counts open loans, successful saves and loans refused for lack of cash, then picks a popup
	/// from those counts.
	/// </summary>
	public void saverepaymentData_OnServer()
	{
		int saved = 0;
		int open_loans = 0;
		int no_cash = 0;
		for (int i = 0; i < LoanRepayment.thisObject.loan_id.Length; i++)
		{
			if (LoanRepayment.thisObject.loan_id[i] == string.Empty || LoanRepayment.thisObject.loan_id[i] == null)
			{
				continue;
			}
			string sql = "select l.loan_closed,l.iddp2_loan_source,ls.iddp1_accounts_repay from dp3_loan l inner join dp2_loan_source ls on ls.iddp2_loan_source = l.iddp2_loan_source where l.iddp3_loan = '" + LoanRepayment.thisObject.loan_id[i] + "'";
			Dictionary<string, string> row = SqliteManager.thisObject.getrow(sql);
			// Missing or closed loans are skipped and not counted in open_loans, so they do not affect
			// the success check.
			if (row.Count <= 0 || int.Parse(row["loan_closed"]) != 0)
			{
				continue;
			}
			open_loans++;
			Dictionary<string, string> game_model = getgame_model();
			// The check is strict: repaying exactly the cash on hand (1000 against 1000) counts as
			// no_cash.
			if (float.Parse(game_model["cash_available"]) > float.Parse(LoanRepayment.thisObject.repay_amt[i]))
			{
				// _calc_outstanding runs while this string is being built, so dp3_loan is updated
				// before this insert executes, whether or not the insert succeeds.
				string sql2 = "INSERT INTO dp3_repayment (iddp3_loan,iddp1_fin_yr,game_cycle,repay_amt,repay_month,outstanding_amt,is_active,created_date,modified_date,iddp2_players)VALUES (" + LoanRepayment.thisObject.loan_id[i] + "," + YEAR_ID + "," + GAME_CYCLE + "," + LoanRepayment.thisObject.repay_amt[i] + "," + IntilizationOfGameObjecttoJson.thiobject.clck_mnth + "," + _calc_outstanding(int.Parse(LoanRepayment.thisObject.loan_id[i]), float.Parse(LoanRepayment.thisObject.repay_amt[i])) + ",1,'" + getdbdate() + "','" + getdbdate() + "','" + PLAYER_ID + "');";
				int inserted = SqliteManager.thisObject.insertquery(sql2);
				// The journal debit, cash deduction and notification happen only when insertquery
				// reports at least one row.
				if (inserted > 0)
				{
					saved++;
					string sql3 = "INSERT INTO dp3_journal (iddp2_players,iddp3_games,iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date)VALUES (" + PLAYER_ID + "," + GAME_ID + "," + row["iddp1_accounts_repay"] + "," + GAME_CYCLE + "," + YEAR_ID + ",'debit'," + LoanRepayment.thisObject.repay_amt[i] + ",1,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
					SqliteManager.thisObject.insertquery(sql3);
					string sql4 = "update dp3_games set cash_available = cash_available-" + LoanRepayment.thisObject.repay_amt[i] + ",modified_date='" + getdbdate() + "' where iddp3_games='" + GAME_ID + "'";
					SqliteManager.thisObject.insertquery(sql4);
					string sql5 = "INSERT INTO dp8_notifications (iddp2_players,iddp3_games,iddp1_fin_yr,game_cycle,month,notify_type,description,is_read,is_active,created_date,modified_date,situation1,field_1)VALUES (" + PLAYER_ID + "," + GAME_ID + "," + YEAR_ID + "," + GAME_CYCLE + "," + IntilizationOfGameObjecttoJson.thiobject.clck_mnth + ",'notification','Repayment done to loan with amount Rs." + display_cur(LoanRepayment.thisObject.repay_amt[i]) + "',1,1,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','repayment','" + display_cur(LoanRepayment.thisObject.repay_amt[i]) + "');";
					SqliteManager.thisObject.insertquery(sql5);
				}
			}
			else
			{
				no_cash++;
			}
		}
		// Zero open loans also count as success, since 0 == 0. If some loans saved and one lacked
		// cash, the no-cash popup shows. A failed insert with no cash shortage shows neither
		// popup.
		if (saved == open_loans)
		{
			_upd_main_scoreboard();
			IntilizationOfGameObjecttoJson.thiobject.loanRepaymentapplied_successfully_popUp.SetActive(value: true);
			IntilizationOfGameObjecttoJson.thiobject.loanRepaymentapplied_successfully_popUp.transform.GetChild(1).GetComponent<Text>().font = get_font();
			IntilizationOfGameObjecttoJson.thiobject.loanRepaymentapplied_successfully_popUp.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["plot_scene"]["repay_ok"];
			thisObject.CropCultivation_GameBoard();
		}
		else if (no_cash > 0)
		{
			IntilizationOfGameObjecttoJson.thiobject.nocash_popup.SetActive(value: true);
			IntilizationOfGameObjecttoJson.thiobject.nocash_popup.transform.GetChild(1).GetComponent<Text>().font = get_font();
			IntilizationOfGameObjecttoJson.thiobject.nocash_popup.transform.GetChild(1).GetComponent<Text>().text = popup_msgs["cash_pop"]["no_cash"];
		}
		// The loading image is hidden on every path.
		IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(value: false);
	}

	/// <summary>
	/// Returns the cost and yield percentages for a pop, pig type and state. When the pop is
	/// monthly, the month is added as a filter and capped at 19, so "23" queries month 19 while "5"
	/// stays 5.
	/// </summary>
	private Dictionary<string, string> _cpm_iygp_query(string pig_type_id, string pop_id, string state_id, string month)
	{
		string sql = "select * from dp1_pop where iddp1_pop = '" + pop_id + "'";
		Dictionary<string, string> row = SqliteManager.thisObject.getrow(sql);
		string sql2 = "SELECT cost_percentage,yield_percentage FROM dp1_cpm_iygp WHERE iddp1_pop = '" + pop_id + "' AND iddp1_pig_type = '" + pig_type_id + "' AND is_active = 1 and iddp1_state = '" + state_id + "' ";
		if (int.Parse(row["is_monthly"]) == 1)
		{
			month = ((int.Parse(month) >= 19) ? "19" : month);
			sql2 = sql2 + " and month = '" + month + "'";
		}
		return SqliteManager.thisObject.getrow(sql2);
	}
}
