/*
 * Runs the new-game screen. Start fills the year dropdown with fin-year rows for the current
 * calendar year and the season dropdown with month names in the current language. Each list starts
 * with a "select" placeholder, so dropdown value v maps to row v−1. Ok_button checks both picks,
 * then writes a new game to SQLite and copies the player's profile family, members and assets into
 * per-game rows. It also credits cash assets, adds cycle-1 consumption and scoreboard rows,
 * publishes the ids through PostJSON and PlayerPrefs, and loads the fattening scene
 * asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class selectYearAndSeson : MonoBehaviour {
	public GameObject selectYear_season_canvas;
	public GameObject AssetsdetailsForm;
	public GameObject selectyear;
	public GameObject error_text_1;
	public GameObject selectseason;
	public GameObject error_text_2;
	public GameObject finYear;
	[HideInInspector] public string SelectYear_id;
	public string SelectSeason_id;
	/// <summary>
	/// Rows from getallrows, read as indexes 0 to Count−1, each a column-name to text map. year_arr
	/// holds year_id and year; season_arr holds month_id and month_name.
	/// </summary>
	public Dictionary<int, Dictionary<string, string>> year_arr;
	public Dictionary<int, Dictionary<string, string>> season_arr;
	public static selectYearAndSeson thisObject;
	/// <summary>
	/// Both are set true in Start and recomputed from the dropdowns on each Ok_button press.
	/// </summary>
	bool year,season;

	[Header("Labels For Multilingual")]
	public GameObject lbl_year;
	public GameObject lbl_season;
	public GameObject btn_start;
	public GameObject btn_back;
	public GameObject lbl_errselectyear;
	public GameObject lbl_errselectseason;

	List<string> options_year = new List<string>();
	List<string> options_season = new List<string>();
	void Awake(){
		thisObject = this;
	} 
	/// <summary>
	/// Runs each time the screen is shown, so the labels follow the current language.
	/// </summary>
	void OnEnable()
    {
        newGamePageLanguage();
    }

	 public void newGamePageLanguage()
    {
        PostJSON.thisObject.form_name = "frm_newgame";
        PostJSON.thisObject.language_display();
    }

	/// <summary>
	/// Doubles single quotes so the text can sit inside a '...' SQL literal, e.g. O'Neil becomes
	/// O''Neil. Null comes back as null.
	/// </summary>
	static string escape_sql(string value)
	{
		return value == null ? value : value.Replace("'", "''");
	}

	// Use this for initialization
	void Start () {
		// Matches only the fin-year rows whose year equals the device clock's four-digit year.
		string query="select iddp1_fin_yr year_id,year from dp1_fin_yr where  year = "+DateTime.Now.ToString("yyyy");
		year_arr=SqliteManager.thisObject.getallrows(query);
		// The placeholder takes index 0, which Ok_button treats as no choice made.
		options_year.Add(PostJSON.thisObject.popup_msgs["lbl_select"]["select_txt"]);
		for (int i = 0; i < year_arr.Count; i++)
		{
			options_year.Add(year_arr[i]["year"]);
			
		}
		selectyear.GetComponent<Dropdown>().ClearOptions();
		selectyear.GetComponent<Dropdown> ().AddOptions (options_year);
		// Month rows with ids above 3 come from the first select and ids below 4 from the second,
		// joined by UNION ALL with no ORDER BY. Names come from the language table for
		// gbl_lang_id.
		query="select m.iddp1_months month_id,ml.lang_text month_name from dp1_mastertable_language ml inner join dp1_months m on m.iddp1_months = ml.master_id and ml.master_table = 'months' and ml.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' and ml.is_active = 1 WHERE m.iddp1_months >3 union all select m.iddp1_months month_id,ml.lang_text month_name from dp1_mastertable_language ml inner join dp1_months m on m.iddp1_months = ml.master_id and ml.master_table = 'months' and ml.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' and ml.is_active = 1 WHERE m.iddp1_months <4 ";
		season_arr=SqliteManager.thisObject.getallrows(query);
		options_season.Add(PostJSON.thisObject.popup_msgs["lbl_select"]["select_txt"]);
		for (int i = 0; i < season_arr.Count; i++)
		{
			options_season.Add(season_arr[i]["month_name"]);
			
		}
		selectseason.GetComponent<Dropdown>().ClearOptions();
		selectseason.GetComponent<Dropdown> ().AddOptions (options_season);
		selectyear.GetComponent<Dropdown>().captionText.font=PostJSON.thisObject.get_font();
		selectseason.GetComponent<Dropdown>().captionText.font=PostJSON.thisObject.get_font();
		selectyear.GetComponent<Dropdown>().itemText.font=PostJSON.thisObject.get_font();
		selectseason.GetComponent<Dropdown>().itemText.font=PostJSON.thisObject.get_font();
		// Literal captions are set first. Setting value to 1 then picks the first real row, and
		// when that changes the value, the Dropdown redraws the caption from that option's text.
		selectyear.GetComponent<Dropdown>().captionText.text="2017";
		selectseason.GetComponent<Dropdown>().captionText.text="April";
		selectyear.GetComponent<Dropdown>().value=1;
		selectseason.GetComponent<Dropdown>().value=1;
		// onYearChange is called directly so the financial-year label matches the preselected
		// year.
		year=true;
		season=true;
		onYearChange();
	}

	/// <summary>
	/// Shows the given label in yellow, in the current language font.
	/// </summary>
	public void show_error_text(GameObject text,string msg){
		text.GetComponent<Text>().font=PostJSON.thisObject.get_font();
		text.GetComponent<Text>().enabled=true;
		text.SetActive(true);
		text.GetComponent<Text>().color = Color.yellow;
	}

	/// <summary>
	/// Errors from the last attempt are cleared first, so only this attempt's problems show.
	/// </summary>
	public void Ok_button(){
		remove_errors ();
		if (selectyear.GetComponent<Dropdown> ().value == 0) {
			show_error_text (error_text_1,"Please select year.");
			year = false;
		} else {
			year = true;
		}
		if (selectseason.GetComponent<Dropdown> ().value == 0) {
			season = false;
			show_error_text (error_text_2,"Please select season.");
		} else {
			season = true;
		}
		// Nothing is written unless both dropdowns are past the placeholder.
		if ((year == true) && (season == true)) {
			//save all the data in sqlitedb & json variable
			SelectYear_id = year_arr [selectyear.GetComponent<Dropdown> ().value - 1] ["year_id"];
			// value − 1 skips the placeholder, e.g. dropdown value 1 reads season_arr[0].
			SelectSeason_id = season_arr [selectseason.GetComponent<Dropdown> ().value - 1] ["month_id"];
			PlayerPrefs.SetString ("year_id", SelectYear_id);
			PlayerPrefs.SetString ("season_id", SelectSeason_id);
			Newpostjson.thisObject.loadingImage.SetActive (true);
			string query = "select * from dp2_players where iddp2_players = " + PostJSON.thisObject.PLAYER_ID;
			Dictionary<string, string> res = SqliteManager.thisObject.getrow (query);
			// Counts this player's games created today. With cnt 0 the name is "Game - dd/MM/yyyy
			// " and with cnt 2 it is "Game - dd/MM/yyyy  (2) ".
			string query1 = "SELECT COUNT(*) cnt FROM dp3_games WHERE iddp2_players = '" + PostJSON.thisObject.PLAYER_ID + "' AND DATE(created_date) = DATE('now','localtime')";
			Dictionary<string, string> res1 = SqliteManager.thisObject.getrow (query1);
			int cnt = int.Parse (res1 ["cnt"]);
			string gamename = "Game - " + DateTime.Now.ToString ("dd/MM/yyyy") + " " + (cnt == 0 ? string.Empty : " (" + cnt.ToString () + ") ");
			// The game starts at cycle 1, position 0, status 'new' and cash 0. Its level is copied
			// from the player's game_level.
			string qInst = "INSERT INTO dp3_games (iddp2_players, iddp1_fin_yr, iddp1_months, game_name, game_cycle, position_seconds, game_status, comment, cash_available, level, is_active, created_date, modified_date)" +
				"VALUES (" + PostJSON.thisObject.PLAYER_ID + "," + SelectYear_id + "," + SelectSeason_id + ",'" + gamename + "',1,0,'new','',0," + res ["game_level"] + ",1,'" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "');";
			int result = SqliteManager.thisObject.insertquery (qInst);
			// A result of zero or less just hides the loading image and writes nothing further.
			if (result > 0) {
				// The new game's id is read back as the highest iddp3_games in the table.
				string query2 = "select max(iddp3_games) game_id from dp3_games ";
				Dictionary<string, string> res2 = SqliteManager.thisObject.getrow (query2);
				string game_id = res2 ["game_id"]; 
				string query3 = "select * from dp2_player_profile where iddp2_players = '" + PostJSON.thisObject.PLAYER_ID + "'";
				Dictionary<string, string> playerprofile = SqliteManager.thisObject.getrow (query3);
				// Text fields go through escape_sql while numeric fields are inserted unquoted. An
				// empty aadhar_no is stored as SQL null rather than ''.
				string farmfamInst = "INSERT INTO dp2_farm_family (iddp2_players,iddp3_games,family_head,family_head_toggle,no_members,[asc],social_category,rural_urban,aadhar_no,bankaccount_no,bank_name,bank_branch,is_active,created_date,modified_date)" +
					"VALUES (" + PostJSON.thisObject.PLAYER_ID + "," + game_id + ",'" + escape_sql (playerprofile ["family_head"]) + "'," + playerprofile ["family_head_toggle"] + "," + playerprofile ["no_members"] 
										+ " ,'" + escape_sql (playerprofile ["asc"]) + "','" + escape_sql (playerprofile ["social_category"]) + "','" + escape_sql (playerprofile ["rural_urban"]) + "'," 
										+ (playerprofile ["aadhar_no"] == string.Empty ? "null" : "'" + escape_sql (playerprofile ["aadhar_no"]) + "'") + ",'" + escape_sql (playerprofile ["bankaccount_no"]) + "','" + escape_sql (playerprofile ["bank_name"]) 
										+ "','" + escape_sql (playerprofile ["bank_branch"]) + "',1,'" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "');";
				SqliteManager.thisObject.insertquery (farmfamInst);
				// The player's highest active farm-family id, read back to link the members
				// inserted below.
				string query4 = "select max(iddp2_farm_family) ff_id from dp2_farm_family where iddp2_players =" + PostJSON.thisObject.PLAYER_ID + " and is_active = 1";
				Dictionary<string, string> res4 = SqliteManager.thisObject.getrow (query4);
				string query5 = "SELECT * FROM dp2_profile_members WHERE iddp2_player_profile = '" + escape_sql (playerprofile ["iddp2_player_profile"]) + "'";
				Dictionary<int, Dictionary<string, string>> member_profile = SqliteManager.thisObject.getallrows(query5);
				// Each profile member becomes a family member of this game under the farm family
				// read above.
				if (member_profile.Count > 0) {
					string memInst = string.Empty;
					for (int i = 0; i < member_profile.Count; i++) {
						memInst = "INSERT INTO dp2_family_members (iddp2_farm_family,iddp3_games,name,age,dob,sex,iddp1_education,relation,is_active,created_date,modified_date)" +
									"VALUES (" + res4 ["ff_id"] + "," + game_id + ",'" + escape_sql (member_profile [i] ["name"]) + "'," + member_profile [i] ["age"] + ",'" + escape_sql (member_profile [i] ["dob"]) + "','" + escape_sql (member_profile [i] ["sex"]) 
									+ "'," + member_profile [i] ["iddp1_education"] + ",'" + escape_sql (member_profile [i] ["relation"]) + "',1,'" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "');";
						SqliteManager.thisObject.insertquery (memInst);
					}
				}
				// Sums the value of cash-type assets. It becomes the scoreboard's opening balance.
				double cash = 0;
				string query6 = "SELECT * FROM dp2_profile_asset WHERE iddp2_player_profile = '" + escape_sql (playerprofile ["iddp2_player_profile"]) + "' and is_active = 1  ";
				Dictionary<int, Dictionary<string, string>> asset_profile = SqliteManager.thisObject.getallrows(query6);
				if (asset_profile.Count > 0) {
					string assetInst = string.Empty;
					string assetQuery = string.Empty;
					string assetinformInst = string.Empty;
					// Each active profile asset is copied into this game with is_sold 0. Only
					// successfully inserted assets are looked up in dp1_asset.
					for (int i = 0; i < asset_profile.Count; i++) {
						assetInst = "INSERT INTO dp2_family_asset (iddp2_players,iddp3_games,iddp1_asset,asset_name,area,value,piglet_capacity,ownership,watersource,is_sold,is_active,created_date,modified_date)" +
									"VALUES ( " + PostJSON.thisObject.PLAYER_ID + "," + game_id + "," + asset_profile [i] ["iddp1_asset"] + ",'" + escape_sql (asset_profile [i] ["asset_name"]) + "','" + escape_sql (asset_profile [i] ["area"]) + "'," + asset_profile [i] ["value"] + "," + asset_profile [i] ["piglet_capacity"] + ",'" + escape_sql (asset_profile [i] ["ownership"]) + "'," + asset_profile [i] ["watersource"] + ",0,1,'" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "');";
						int result_assetInst = SqliteManager.thisObject.insertquery (assetInst);
						if (result_assetInst > 0) {
							assetQuery = "select iddp1_asset,asset,short_name,unit,display_order,is_active from dp1_asset where iddp1_asset = " + asset_profile [i] ["iddp1_asset"];
							Dictionary<string, string> res_1 = SqliteManager.thisObject.getrow (assetQuery);
							// A cash asset adds a cycle-1 credit journal row and raises
							// cash_available by its value. With cash assets of 500 and 300,
							// cash_available and cash both end at 800.
							if (res_1["short_name"] == "cash"){ //for cash type asset start game cash in current & startgame in journal
								assetinformInst = "INSERT INTO dp3_journal (iddp2_players,iddp3_games,iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date)" +
									"VALUES (" + PostJSON.thisObject.PLAYER_ID + "," + game_id + ",23609,1," + SelectYear_id + ",'credit'," + asset_profile [i] ["value"] + ",1,'" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "');";
								SqliteManager.thisObject.insertquery (assetinformInst);
								string cashUpdate = "update dp3_games set cash_available = cash_available+" + asset_profile [i] ["value"] + " where iddp3_games=" + game_id;
								SqliteManager.thisObject.insertquery (cashUpdate);
								cash +=double.Parse(asset_profile [i] ["value"]);
							}
						}

					}
				}
				// emx is the per-member consumption sum for the chosen year, the player's state
				// and the asc category.
				string query7 = "select fcs+edu_rvalue+hel_rvalue+ecc_rvalue emx from dp7_consumption  where is_active = 1 and iddp1_fin_yr = '" + SelectYear_id + "' and iddp1_state = '" + escape_sql (res["iddp1_state"]) + "' and asc_category = '"+escape_sql (playerprofile["asc"])+"'";
				Dictionary<string,string> cons = SqliteManager.thisObject.getrow(query7);
				// emx and no_members must be integer text for int.Parse, e.g. 1200 × 4 members
				// gives epx 4800.
				float epx = int.Parse (cons ["emx"]) * int.Parse (playerprofile ["no_members"]); 
				string qInst1 = "INSERT INTO dp3_player_consumption (iddp3_games,game_cycle,iddp1_fin_yr,emx,ocx,is_active,created_date,modified_date,iddp2_players)" +
								"VALUES (" + game_id + ",1," + SelectYear_id + "," + epx.ToString () + ",0,1,'" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','"+PostJSON.thisObject.PLAYER_ID+"');";
				SqliteManager.thisObject.insertquery (qInst1);

				// The cycle-1 scoreboard row opens with the cash total summed from the cash
				// assets.
				string qInst2 = "INSERT INTO dp3_main_scoreboard (iddp3_games,iddp1_fin_yr,game_cycle,opening_balance,is_active,created_date,modified_date,iddp2_players)" +
								"VALUES (" + game_id + "," + SelectYear_id + ",1," + cash.ToString () + ",1,'" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "','"+PostJSON.thisObject.PLAYER_ID+"');";
				SqliteManager.thisObject.insertquery (qInst2);

				// Runs after the asset, journal and cash rows are written. It stores
				// PostJSON._net_assets for this game on the cycle-1 scoreboard row.
				string qInst3 = "update dp3_main_scoreboard set net_assets='" + PostJSON.thisObject._net_assets (game_id) + "' where iddp3_games='" + game_id 
								+ "' and iddp1_fin_yr = '" + SelectYear_id + "' and game_cycle = '1'";
				SqliteManager.thisObject.insertquery (qInst3);
				// Publishes game, cycle and year to PostJSON and to PlayerPrefs.
				PostJSON.thisObject.GAME_ID = game_id;
				PostJSON.thisObject.GAME_CYCLE = "1";
				PostJSON.thisObject.YEAR_ID = SelectYear_id;
				PlayerPrefs.SetString ("year_id", SelectYear_id);
				PlayerPrefs.SetString ("game_id", PostJSON.thisObject.GAME_ID);
				PlayerPrefs.SetString ("gamecycle", PostJSON.thisObject.GAME_CYCLE);
				// The year text is taken from the same placeholder-shifted row as SelectYear_id.
				PostJSON.thisObject.year=year_arr[selectyear.GetComponent<Dropdown> ().value - 1]["year"];
				PlayerPrefs.SetString("YEAR",PostJSON.thisObject.year); 
				Newpostjson.thisObject.loadingImage.SetActive (false);
				// The loading image hidden just above is shown again by loadNextLevel.
				StartCoroutine(loadNextLevel());
			} else {
				Newpostjson.thisObject.loadingImage.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Loads fattening_scene asynchronously, with the loading image shown while the load runs.
	/// </summary>
	IEnumerator loadNextLevel()
	{
		Newpostjson.thisObject.loadingImage.SetActive (true);
		 AsyncOperation async = SceneManager.LoadSceneAsync("fattening_scene");
        yield return async;
		Newpostjson.thisObject.loadingImage.SetActive (false);
	}

	/// <summary>
	/// Hides both the Text components and the error objects.
	/// </summary>
	public void remove_errors(){
		error_text_1.GetComponent<Text>().enabled=false;
		error_text_1.SetActive(false);
		error_text_2.GetComponent<Text>().enabled=false;
		error_text_2.SetActive(false);
	}

	/// <summary>
	/// Writes msg into the label and shows it for half a second.
	/// </summary>
	IEnumerator delay(GameObject text,string msg){
		text.GetComponent<Text>().text=msg;
		text.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		text.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Swaps this screen back to the main menu through MainMenu's canvases.
	/// </summary>
	public void backbtn_click(){
		MainMenu.thisObject.selectYearAnsSeason_canvas.SetActive (false);
		MainMenu.thisObject.MainMenu_Canvas.SetActive (true);
	}
/// <summary>
/// Builds the financial-year text from the selected row, or only disables the label when the
/// placeholder is selected.
/// </summary>
public void onYearChange(){
	remove_errors();
	if(selectyear.GetComponent<Dropdown>().value!=0)
{
		string year_1=year_arr[selectyear.GetComponent<Dropdown>().value-1]["year"];
		finYear.GetComponent<Text>().enabled=false;
		finYear.GetComponent<Text>().font=PostJSON.thisObject.get_font();
		// The range is the from-label, year N, the to-label, then N + 1, e.g. 2017 gives 2017 and
		// 2018. year_1 must be integer text.
		finYear.GetComponent<Text>().text=PostJSON.thisObject.popup_msgs["fin_year"]["lbl_frommonth"]+year_1+PostJSON.thisObject.popup_msgs["fin_year"]["lbl_tomonth"]+(int.Parse(year_1)+1).ToString();
}
else{
	
// The Text is disabled in both branches, so the string composed above is set here without being
// drawn.
finYear.GetComponent<Text>().enabled=false;
}
}

}
