using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data;
using System.Security.Cryptography;

using Mono.Data.Sqlite;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps almost no state of its own; each public method is an entry point that other scripts or UI
/// handlers call, and each one reads its ids and helpers from PostJSON.thisObject at call time
/// rather than caching them.
/// </summary>
public class Newpostjson : MonoBehaviour
{
    /// <summary>
    /// Cleared to empty in Start and set to "profile_edit" by get_pfmedit_fromServer and
    /// familyBasicinfo_for_profile_From_server, but only when they find a stored row to load into
    /// the form.
    /// </summary>
    [HideInInspector]
    public string profile_game_flag;
    [HideInInspector]
    public string asset_screen_flag;
    public string player_name;
	/// <summary>
	/// Static handle that other scripts use to reach these methods. It is assigned in Awake, so it
	/// points to whichever instance woke most recently.
	/// </summary>
	public static Newpostjson thisObject;

    /// <summary>
    /// Fixed pool of prebuilt member rows that familymemberDetail_profile_From_server fills by
    /// index. The pool length caps how many members can be shown, because an index past the end
    /// throws.
    /// </summary>
    public GameObject[] familymember_details_row;
    /// <summary>
    /// Spinner object that several loaders hide once their query has run and the UI is filled.
    /// </summary>
    public GameObject loadingImage;

	private void Awake(){
		// Assigned in Awake rather than Start so the handle is set before other objects' Start
		// methods run and call into it.
		thisObject = this;
	}
    // Use this for initialization
    void Start()
    {
        profile_game_flag = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //game board server side methods
    public void getmarketprice_fromserver()
    {
        // Joins each active price range to its pig type for the current financial year. Each
        // returned row carries a min_price, a max_price and the pig type short_name that keys the
        // result.
        string selIddb = "SELECT p.`min_price`,p.`max_price`,pt.short_name FROM dp7_price p INNER JOIN dp1_pig_type pt ON pt.`iddp1_pig_type` = p.`iddp1_pig_type` AND p.`iddp1_fin_yr` = '" + PostJSON.thisObject.YEAR_ID + "' AND p.`is_active` = pt.`is_active` AND p.`is_active` =1";
        Dictionary<int, Dictionary<string, string>> dbquery = SqliteManager.thisObject.getallrows(selIddb);

        Dictionary<string, string> price_array = new Dictionary<string, string>();
        // Both stored prices are reset to "0" before the query result is checked. When no price
        // rows exist, the stored values then match the "0" shown in the labels.
        IntilizationOfGameObjecttoJson.thiobject.str_marketprice_1 = "0";
        IntilizationOfGameObjecttoJson.thiobject.str_marketprice_2 = "0";
        if (dbquery.Count > 0)
        {
            for (int i = 0; i < dbquery.Count; i++)
            {
                // Random.Range with int arguments excludes its upper bound, hence the +1. For
                // example, min 150 and max 160 give any whole number from 150 to 160 inclusive.
                // The result is already whole, so Mathf.Round only converts it. A repeated
                // short_name makes Dictionary.Add throw.
                price_array.Add(dbquery[i]["short_name"], Mathf.Round(UnityEngine.Random.Range(int.Parse(dbquery[i]["min_price"]), int.Parse(dbquery[i]["max_price"]) + 1)).ToString());
            }
            // The labels expect rows whose short names are exactly desi and tnd. If either row is
            // missing, the dictionary lookup throws. Each price is followed by the localized
            // per-kg suffix.
            IntilizationOfGameObjecttoJson.thiobject.market_price_txt.GetComponent<Text>().text = price_array["desi"] + PostJSON.thisObject.popup_msgs["price_list"]["per_kg"];
            IntilizationOfGameObjecttoJson.thiobject.market_price_txt2.GetComponent<Text>().text = price_array["tnd"] + PostJSON.thisObject.popup_msgs["price_list"]["per_kg"];
            IntilizationOfGameObjecttoJson.thiobject.str_marketprice_1 = price_array["desi"];
            IntilizationOfGameObjecttoJson.thiobject.str_marketprice_2 = price_array["tnd"];
        }
        else
        {
            IntilizationOfGameObjecttoJson.thiobject.market_price_txt.GetComponent<Text>().text = "0" + PostJSON.thisObject.popup_msgs["price_list"]["per_kg"];
            IntilizationOfGameObjecttoJson.thiobject.market_price_txt2.GetComponent<Text>().text = "0" + PostJSON.thisObject.popup_msgs["price_list"]["per_kg"];
        }
        // The font is applied after the if/else, so it takes effect both when prices were found
        // and when the "0" fallback was shown.
        IntilizationOfGameObjecttoJson.thiobject.market_price_txt.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        IntilizationOfGameObjecttoJson.thiobject.market_price_txt2.GetComponent<Text>().font = PostJSON.thisObject.get_font();
    }
	
	
	//asset sell/buy in gameboard screen
	
	public void getlacnt_fromserver()
    {
		//shed detection
		string shed_det = "select ifnull(count(*),0) cnt from dp2_profile_asset pa inner join dp2_player_profile pp on pp.`iddp2_player_profile` = pa.`iddp2_player_profile` and pp.`iddp2_players` = '"+PostJSON.thisObject.PLAYER_ID+"' and pa.`is_active` = 1 inner join dp1_asset a on a.`iddp1_asset` = pa.`iddp1_asset` and a.`short_name` = 'shed' group by a.`iddp1_asset`";
		// The count is grouped by asset, so a player with no active shed gets no row at all rather
		// than a row with 0. The Count check on the next line turns that empty result into 0.
		Dictionary<string, string> shed_det_query = SqliteManager.thisObject.getrow(shed_det);
		int shed_det_res = shed_det_query.Count > 0 ? int.Parse(shed_det_query["cnt"]) : 0;
		string shed = shed_det_res > 0 ? "yes" : "no";
		
		//cash detection
		string cash_det = "select ifnull(count(*),0) cnt from dp2_profile_asset pa inner join dp2_player_profile pp on pp.`iddp2_player_profile` = pa.`iddp2_player_profile` and pp.`iddp2_players` = '"+PostJSON.thisObject.PLAYER_ID+"' and pa.`is_active` = 1 inner join dp1_asset a on a.`iddp1_asset` = pa.`iddp1_asset` and a.`short_name` = 'cash' group by a.`iddp1_asset`";
		// Same grouped count as the shed check, run for the asset whose short_name is cash.
		Dictionary<string, string> cash_det_query = SqliteManager.thisObject.getrow(cash_det);
		int cash_det_res = cash_det_query.Count > 0 ? int.Parse(cash_det_query["cnt"]) : 0;
		string cash = cash_det_res > 0 ? "yes" : "no";
		
		// Only a player with both an active shed and cash gets cancel_popup with the asset_2
		// message. If either is missing, lacnt_popup shows asset_3 instead. In both popups, child
		// 1 is the message Text.
		if(shed == "yes" && cash == "yes"){
			AssetsDetails.thisObject.cancel_popup.SetActive(true);
			AssetsDetails.thisObject.cancel_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
			AssetsDetails.thisObject.cancel_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["asset_2"];
		}else{
			AssetsDetails.thisObject.lacnt_popup.SetActive(true);
			AssetsDetails.thisObject.lacnt_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
			AssetsDetails.thisObject.lacnt_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["asset_3"];
		}
	}
	
	/// <summary>
	/// Rebuilds the message table as situation1, then situation2, then message text, for the
	/// current gbl_lang_id. Calling it again after the language changes replaces the whole table
	/// rather than merging into it.
	/// </summary>
	public void get_popupmsgs(){
		PostJSON.thisObject.popup_msgs = new Dictionary<string, Dictionary<string, string>>();
		string gePopMsg = "SELECT p.situation1,p.situation2,p.`message` FROM dp1_popup_messages p WHERE p.`is_active` =1 and p.iddp1_languages='"+PostJSON.thisObject.gbl_lang_id+"'";
		Dictionary<int, Dictionary<string, string>> gePopMsg_col = SqliteManager.thisObject.getallrows(gePopMsg);
		if (gePopMsg_col.Count > 0){
			for (int i = 0; i < gePopMsg_col.Count; i++)
            {
				// Creates the inner dictionary the first time a situation1 value appears. A
				// repeated situation2 under the same situation1 makes the Add below throw.
				if(!PostJSON.thisObject.popup_msgs.ContainsKey(gePopMsg_col[i]["situation1"])){
					PostJSON.thisObject.popup_msgs.Add(gePopMsg_col[i]["situation1"],new Dictionary<string, string>());
				}
				PostJSON.thisObject.popup_msgs[gePopMsg_col[i]["situation1"]].Add(gePopMsg_col[i]["situation2"],gePopMsg_col[i]["message"]);
			}
		}
		// The loading image is hidden even when no messages were found, which leaves popup_msgs
		// empty.
		loadingImage.SetActive(false);
	}
	
	/// <summary>
	/// The order matters: _claim_settlement runs first, then the claim_ok popup is shown and
	/// loading is hidden, and only then is CropCultivation_GameBoard called to redraw the board.
	/// </summary>
	public void saveclaim(){
		PostJSON.thisObject._claim_settlement();
		IntilizationOfGameObjecttoJson.thiobject.claim_canvas_popup.SetActive(true);
		IntilizationOfGameObjecttoJson.thiobject.claim_canvas_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
		IntilizationOfGameObjecttoJson.thiobject.claim_canvas_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["plot_scene"]["claim_ok"];
		IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);
		PostJSON.thisObject.CropCultivation_GameBoard();
	}


    /// <summary>
    /// Fills the family-member form in edit mode from one dp2_profile_members row. member_id is
    /// that row's key and is placed inside a quoted literal.
    /// </summary>
    public void get_pfmedit_fromServer(string member_id)
    {
        string selIddb = "SELECT pm.`iddp2_profile_members` member_id,pm.`name` member_name,pm.age,pm.`sex` gender,pm.`iddp1_education` education_id,pm.`relation`,e.`name` education FROM dp2_profile_members pm,dp1_education e WHERE pm.`iddp2_profile_members` = '" + member_id + "' AND e.`iddp1_education` = pm.`iddp1_education`";
		// Replaces the query above with one that also fetches the relation name in the current
		// language. Because all the joins are inner joins, a member whose relation has no
		// translation returns no row, and the form is then left untouched.
		selIddb = "SELECT pm.`iddp2_profile_members` member_id,pm.`name` member_name, pm.age,pm.`sex` gender,pm.`iddp1_education` education_id,pm.`relation`,e.`name` education,ml.lang_text relation_text FROM dp2_profile_members pm,dp1_education e,dp1_relations r,dp1_mastertable_language ml  WHERE pm.`iddp2_profile_members` = '" + member_id + "' AND e.`iddp1_education` = pm.`iddp1_education` and r.relation_name = pm.relation and ml.master_id = r.iddp1_relations and ml.master_table = 'relations' and ml.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"'";
        Dictionary<string, string> dbquery = SqliteManager.thisObject.getrow(selIddb);
        if (dbquery.Count > 0)
        {
            profile_game_flag = "profile_edit";

			// Edit mode shows the cancel button and moves submit to local x = -135, keeping its y
			// and z.
			familyDetails.thisObject.btn_cancel.SetActive(true);
			familyDetails.thisObject.btn_submit.transform.localPosition = new Vector3(-135,familyDetails.thisObject.btn_submit.transform.localPosition.y,familyDetails.thisObject.btn_submit.transform.localPosition.z);
			
			switch (dbquery["relation"])
            {
                // The player's own record goes to familyDetails' player fields, and fn_self_rel
                // takes over its display. The age column is what lands in player_dob.
                case "Self":
                    familyDetails.thisObject.player_dob = dbquery["age"];
                    familyDetails.thisObject.player_name = dbquery["member_name"];
                    familyDetails.thisObject.player_gender = dbquery["gender"];
					familyDetails.thisObject.fn_self_rel();
                    break;

                default:
                    familyDetails.thisObject.name.SetActive(true);
                    familyDetails.thisObject.dob.SetActive(true);
                    familyDetails.thisObject.gender_parent.SetActive(true);

                    // The toggles start at male. The switch below changes them only for exactly
                    // "Male" or "Female", so any other stored value shows as male.
                    familyDetails.thisObject.male.GetComponent<Toggle>().isOn = true;
                    familyDetails.thisObject.female.GetComponent<Toggle>().isOn = false;

                    familyDetails.thisObject.self_dob.SetActive(false);
                    familyDetails.thisObject.self_gender.SetActive(false);
                    familyDetails.thisObject.self_name.SetActive(false);

                    familyDetails.thisObject.name.GetComponent<InputField>().text = dbquery["member_name"];
                    familyDetails.thisObject.dob.GetComponent<InputField>().text = dbquery["age"];
                    switch (dbquery["gender"])
                    {
                        case "Male":
                            familyDetails.thisObject.male.GetComponent<Toggle>().isOn = true;
                            familyDetails.thisObject.female.GetComponent<Toggle>().isOn = false;
                            break;
                        case "Female":
                            familyDetails.thisObject.male.GetComponent<Toggle>().isOn = false;
                            familyDetails.thisObject.female.GetComponent<Toggle>().isOn = true;
                            break;
                    }
                    break;
            }

            // The dropdown index is taken straight from education_id, so the option order must
            // match the education ids. For example, id 3 selects the fourth option.
            familyDetails.thisObject.education.GetComponent<Dropdown>().value = int.Parse(dbquery["education_id"]);
            familyDetails.thisObject.Relation = dbquery["relation"];

            // The relation dropdown is hidden and replaced by the localized relation text. The raw
            // relation value is kept in familyDetails.Relation.
            familyDetails.thisObject.relation.SetActive(false);
            familyDetails.thisObject.relation_text_edit.SetActive(true);
            familyDetails.thisObject.relation_text_edit.GetComponent<Text>().text = dbquery["relation_text"];
			familyDetails.thisObject.relation_text_edit.GetComponent<Text>().font = PostJSON.thisObject.get_font();
			
            // Storing member_id identifies which member row the form was loaded from.
            familyDetails.thisObject.member_id = dbquery["member_id"];
        }
    }

    /// <summary>
    /// Fills the family basic-info form from the current player's active profile row, then swaps
    /// from the personal-info canvas to that form. Nothing changes if there is no row.
    /// </summary>
    public void familyBasicinfo_for_profile_From_server()
    {
        // ifnull turns missing optional fields into empty text, so the input fields below receive
        // "" rather than null.
        string selIddb = "SELECT ifnull(family_head_toggle,'') family_head_toggle,iddp2_players player_id,family_head,no_members,pp.asc,social_category,rural_urban,ifnull(aadhar_no,'') aadhar_no,ifnull(bankaccount_no,'') bankaccount_no,ifnull(bank_name,'') bank_name,ifnull(bank_branch,'') bank_branch FROM dp2_player_profile pp WHERE iddp2_players = '" + PostJSON.thisObject.PLAYER_ID + "' AND is_active = 1";
        Dictionary<string, string> dbquery = SqliteManager.thisObject.getrow(selIddb);

        if (dbquery.Count > 0)
        {
            profile_game_flag = "profile_edit";

            // Passing true includes inactive toggles, so indices 0 and 1 stay fixed. A stored "1"
            // turns on the first toggle and "0" the second; an empty value leaves both as they
            // were.
            Toggle[] toggle = persnal_info_.thisObject.f_b_i.family_head_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>(true);
            switch (dbquery["family_head_toggle"])
            {
                case "0":
                    toggle[1].isOn = true;
                    toggle[0].isOn = false;
                    break;

                case "1":
                    toggle[0].isOn = true;
                    toggle[1].isOn = false;
                    break;
            }

            // addcaste_rural is called before any dropdown value below is assigned.
            persnal_info_.thisObject.f_b_i.addcaste_rural();
            persnal_info_.thisObject.f_b_i.familyHead.GetComponent<InputField>().text = dbquery["family_head"];
            persnal_info_.thisObject.f_b_i.no_of_member.GetComponent<InputField>().text = dbquery["no_members"];

            // Index 0 is never assigned here. An unmatched category has no default case, so it
            // leaves the dropdown at whatever value it already had. The same holds for rural_urban
            // and asc below.
            switch (dbquery["social_category"])
            {
                case "Others":
                    persnal_info_.thisObject.f_b_i.socialCategory.GetComponent<Dropdown>().value = 1;
                    break;

                case "OBC":
                    persnal_info_.thisObject.f_b_i.socialCategory.GetComponent<Dropdown>().value = 2;
                    break;

                case "SC":
                    persnal_info_.thisObject.f_b_i.socialCategory.GetComponent<Dropdown>().value = 3;
                    break;

                case "ST":
                    persnal_info_.thisObject.f_b_i.socialCategory.GetComponent<Dropdown>().value = 4;
                    break;
            }
            switch (dbquery["rural_urban"])
            {
                case "Rural":
                    persnal_info_.thisObject.f_b_i.rural_urban.GetComponent<Dropdown>().value = 1;
                    break;

                case "Urban":
                    persnal_info_.thisObject.f_b_i.rural_urban.GetComponent<Dropdown>().value = 2;
                    break;

                case "Semi urban":
                    persnal_info_.thisObject.f_b_i.rural_urban.GetComponent<Dropdown>().value = 3;
                    break;
            }

            // Grades I, II and III select options 1 to 3, and the caption is set directly to the
            // per-member range. game_profile multiplies these same bounds by the member count.
            switch (dbquery["asc"])
            {
                case "I":
                    persnal_info_.thisObject.f_b_i.asc.GetComponent<Dropdown>().value = 1;
					persnal_info_.thisObject.f_b_i.asc.GetComponent<Dropdown>().captionText.text = "500-600";
                    break;
                case "II":
					persnal_info_.thisObject.f_b_i.asc.GetComponent<Dropdown>().captionText.text = "800-900";
                    persnal_info_.thisObject.f_b_i.asc.GetComponent<Dropdown>().value = 2;
                    break;
                case "III":
					persnal_info_.thisObject.f_b_i.asc.GetComponent<Dropdown>().captionText.text = "1400-1500";
                    persnal_info_.thisObject.f_b_i.asc.GetComponent<Dropdown>().value = 3;
                    break;
            }
            persnal_info_.thisObject.f_b_i.aadhar.GetComponent<InputField>().text = dbquery["aadhar_no"];
            persnal_info_.thisObject.f_b_i.bank_account.GetComponent<InputField>().text = dbquery["bankaccount_no"];
            persnal_info_.thisObject.f_b_i.bank_name.GetComponent<InputField>().text = dbquery["bank_name"];
            persnal_info_.thisObject.f_b_i.bank_branch.GetComponent<InputField>().text = dbquery["bank_branch"];

            // The form is shown and the canvas hidden only when a profile row was found.
            persnal_info_.thisObject.family_basic_info_form.SetActive(true);
            persnal_info_.thisObject.persnal_info_canvas.SetActive(false);
        }
    }

    /// <summary>
    /// Lists the current player's active family members in the prebuilt rows, with education and
    /// relation translated into the current language.
    /// </summary>
    public void familymemberDetail_profile_From_server()
    {
        string selIddb = "SELECT pm.`iddp2_profile_members` member_id,pm.age,pp.`iddp2_players` player_id,pm.`name` member_name,pm.`sex` gender,e.`name` education,pm.`relation` FROM dp2_profile_members pm INNER JOIN dp1_education e ON e.`iddp1_education` = pm.`iddp1_education` INNER JOIN dp2_player_profile pp ON pp.`iddp2_player_profile` = pm.`iddp2_player_profile` AND pp.`iddp2_players` = '" + PostJSON.thisObject.PLAYER_ID + "' AND pp.`is_active` = 1 AND pm.`is_active` = 1";
		// Replaces the query above. Two aliases of the language table translate education and
		// relation. Since all the joins are inner joins, a member lacking either translation is
		// left out.
		selIddb = "SELECT pm.`iddp2_profile_members` member_id,pm.age,pp.`iddp2_players` iddp2_players,pm.`name` member_name,pm.`sex` gender,ml1.lang_text education,ml2.lang_text relation FROM dp2_profile_members pm INNER JOIN dp1_education e ON e.`iddp1_education` = pm.`iddp1_education` INNER JOIN dp2_player_profile pp ON pp.`iddp2_player_profile` = pm.`iddp2_player_profile` AND pp.`iddp2_players` = '" + PostJSON.thisObject.PLAYER_ID + "' AND pp.`is_active` = 1 AND pm.`is_active` = 1 inner join  dp1_mastertable_language ml1 on ml1.master_id = e.iddp1_education and ml1.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"'  and ml1.master_table='education' inner join dp1_relations r on r.relation_name = pm.relation inner join dp1_mastertable_language  ml2 on ml2.master_id = r.iddp1_relations and ml2.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"'  and ml2.master_table = 'relations' ";
        Dictionary<int, Dictionary<string, string>> dbquery = SqliteManager.thisObject.getallrows(selIddb);
        if (dbquery.Count > 0)
        {
            for (int i = 0; i < dbquery.Count; i++)
            {
                // Any gender other than exactly "Male" shows the female label.
                string gender = dbquery[i]["gender"] == "Male"? PostJSON.thisObject.getText("frm_reg", "labels", "lbl_male") : PostJSON.thisObject.getText("frm_reg", "labels", "lbl_female");
                familymember_details_row[i].SetActive(true);
                // Row layout: child 0 holds the serial number and the member id, so the first
                // member shows 1. Children 1 to 5 hold name, age, gender, education and relation.
                familymember_details_row[i].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
                familymember_details_row[i].transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = dbquery[i]["member_id"];
                familymember_details_row[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["member_name"];
                familymember_details_row[i].transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["age"];
                familymember_details_row[i].transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = gender;
                familymember_details_row[i].transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["education"];
                familymember_details_row[i].transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["relation"];
				
				familymember_details_row[i].transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
				familymember_details_row[i].transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
				familymember_details_row[i].transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
				
            }

            // The canvas, the loading image and the landscape orientation are switched only when
            // at least one member exists. With none, the loading image stays up.
            persnal_info_.thisObject.family_member_detail_canvas.SetActive(true);
			loadingImage.SetActive(false);
			Screen.orientation = ScreenOrientation.LandscapeRight;
		Screen.autorotateToLandscapeRight = true;
        }
    }
	/// <summary>
	/// Rebuilds the profile asset screen. Cash rows are summed into one label, land rows go into
	/// the land pool and all other assets into the others pool, and the add-land button is shown or
	/// hidden by the land count.
	/// </summary>
	public void assetDetails_profile_From_server()
    {
        // The unit translation uses a left join, so assets without one still appear with an empty
        // unit. The area is rounded to one decimal, and rows follow the asset display_order.
        string selIddb = "SELECT pa.`iddp2_profile_asset` profile_asset_id,pa.iddp1_asset asset_id,IFNULL(pa.`asset_name`,'-') asset_name,round(pa.`area`,1) area,pa.`value`,pa.`ownership`,ifnull(pa.`watersource`,'') watersource,ml1.lang_text asset_type, a.`short_name` asset_short_name,ml2.lang_text unit FROM dp2_profile_asset pa INNER JOIN dp2_player_profile pp ON pp.`iddp2_player_profile` = pa.`iddp2_player_profile` AND pp.`iddp2_players` = '"+PostJSON.thisObject.PLAYER_ID+"' AND pp.`is_active` = 1 AND pa.`is_active` = 1 INNER JOIN dp1_asset a ON a.`iddp1_asset` = pa.`iddp1_asset` inner join dp1_mastertable_language ml1 on ml1.master_id = a.iddp1_asset and ml1.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' and ml1.master_table = 'assets' left join dp1_mastertable_language ml2 on ml2.master_id = a.iddp1_asset and ml2.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' and ml2.master_table = 'asset_units' ORDER BY a.`display_order` ASC";
        Dictionary<int, Dictionary<string, string>> dbquery = SqliteManager.thisObject.getallrows(selIddb);
        if (dbquery.Count > 0)
        {
            Screen.orientation = ScreenOrientation.LandscapeRight;
            Screen.autorotateToLandscapeRight = true;
            persnal_info_.thisObject.persnal_info_canvas.SetActive(false);
            persnal_info_.thisObject.asset_profile_canvas.SetActive(true);

            int land_cnt=0,j=0,k=0;
            float cash_amt=0;

            // Every pooled row is hidden first, so rows from an earlier call, for example before a
            // delete, do not stay visible.
            for (int c = 0; c < persnal_info_.thisObject.asset_others_rows.Length; c++)
            {
                persnal_info_.thisObject.asset_others_rows[c].SetActive(false);
            }
            for (int c = 0; c < persnal_info_.thisObject.asset_land_rows.Length; c++)
            {
                persnal_info_.thisObject.asset_land_rows[c].SetActive(false);
            }

            for (int i = 0; i < dbquery.Count; i++)
            {
                // Rows with asset id 5 are summed rather than listed. For example, rows of 2000
                // and 500 show as 2500 in the cash label.
                if(int.Parse(dbquery[i]["asset_id"])==5)
                {
                    cash_amt+= float.Parse(dbquery[i]["value"]);
                }
                else if(int.Parse(dbquery[i]["asset_id"])==1)
                {
                    land_cnt++;
					persnal_info_.thisObject.asset_land_rows[j].SetActive(true);
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
					// The land label is looked up in popup_msgs["sheds"] using the stored
					// asset_name as the key, for example "Shed 2". Every land row name therefore
					// needs a matching message entry.
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["sheds"][dbquery[i]["asset_name"]];
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = dbquery[i]["profile_asset_id"];
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["area"];
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.display_cur(dbquery[i]["value"]);
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["ownership"] == "Own" ? PostJSON.thisObject.getText("frm_asset", "labels", "lbl_own") : PostJSON.thisObject.getText("frm_asset", "labels", "lbl_rentlease");
					string watersource = dbquery[i]["watersource"];
					// A watersource of "1" shows irrigated. Any other value, including the empty
					// text from ifnull, shows non-irrigated.
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = watersource == "1"? PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_irrigated") : PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_nonirrigated");
					persnal_info_.thisObject.asset_land_rows[j].transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                    // j and k advance independently, so land and other assets each fill their own
                    // pool from the top. Each pool's length limits how many rows of its kind fit.
                    j++;
                }
                else
                {
					persnal_info_.thisObject.asset_others_rows[k].SetActive(true);
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["asset_type"];
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = dbquery[i]["profile_asset_id"];
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["asset_name"];
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["area"]+" "+dbquery[i]["unit"];
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.display_cur(dbquery[i]["value"]);
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["ownership"] == "Own" ? PostJSON.thisObject.getText("frm_asset", "labels", "lbl_own") : PostJSON.thisObject.getText("frm_asset", "labels", "lbl_rentlease");
					persnal_info_.thisObject.asset_others_rows[k].transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
					k++;
                }
            }
			
			persnal_info_.thisObject.cash_amt.GetComponent<Text>().text = PostJSON.thisObject.display_cur(cash_amt.ToString());
            // Exactly eight land rows hides the add-land button, and any other count shows it.
            // getplotname_forsell likewise stops naming new sheds after Shed 8.
            if (land_cnt == 8)
            {
                persnal_info_.thisObject.btn_add_land.SetActive(false);
            }
            else
            {
                persnal_info_.thisObject.btn_add_land.SetActive(true);
            }
			
			loadingImage.SetActive(false);
        }
    }

	/// <summary>
	/// Adds a cash asset to the player's profile and refreshes the asset screen. amt is placed
	/// unquoted into the VALUES list, so it must be numeric text.
	/// </summary>
	public void add_cash_from_profile(string amt){
		string getPlayerId = "select iddp2_player_profile player_profile_id from dp2_player_profile where iddp2_players = '"+PostJSON.thisObject.PLAYER_ID+"'";
		// Expects the player to have a profile row. The lookup is not filtered on is_active.
		Dictionary<string, string> getPlayerId_res = SqliteManager.thisObject.getrow(getPlayerId);
		
		// Inserts asset 5 named cash with area '0', ownership Own and watersource '0'. Created and
		// modified dates are both the local time in yyyy-MM-dd HH:mm:ss form.
		string InsQuery = "INSERT INTO dp2_profile_asset (iddp2_player_profile,iddp1_asset,asset_name,area,value,ownership,watersource,is_active,created_date,modified_date,iddp2_players)VALUES (" + getPlayerId_res["player_profile_id"] + ",5,'cash','0',"+amt+ ",'Own','0',1,'"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','" + PostJSON.thisObject.PLAYER_ID + "');";
		int insQuery = SqliteManager.thisObject.insertquery(InsQuery);
		if (insQuery > 0)
        {
			
			// The refresh re-sums every cash row, so the label includes the amount just added.
			thisObject.assetDetails_profile_From_server();
		}
	}
	
	
	/// <summary>
	/// Soft-deletes a profile asset by clearing is_active, then renames the remaining sheds so
	/// their numbers stay in sequence.
	/// </summary>
	public void delete_asset(string delete_asset_id)
    {
        string insquery = "update dp2_profile_asset set is_active =0,modified_date='" + PostJSON.thisObject.getdbdate() + "' where iddp2_profile_asset='" + delete_asset_id + "'";
		int insit_res = SqliteManager.thisObject.insertquery(insquery);
		if (insit_res > 0)
		{
			//Shed renaming while deletion
			string chr_res = "SELECT pa.`iddp2_profile_asset` asset_id FROM dp2_profile_asset	pa INNER JOIN dp2_player_profile pp ON pp.`iddp2_player_profile` = pa.`iddp2_player_profile` AND pp.`iddp2_players` = '" + PostJSON.thisObject.PLAYER_ID + "' AND pp.`is_active` = 1 INNER JOIN dp1_asset a ON a.`iddp1_asset` = pa.`iddp1_asset` AND a.`short_name` = 'shed' WHERE pa.`is_active` =1 ORDER BY pa.`iddp2_profile_asset`";
			// Picks the player's remaining active sheds in id order. That order decides the new
			// numbers below.
			Dictionary<int, Dictionary<string, string>> chr_res_col = SqliteManager.thisObject.getallrows(chr_res);
			for (int i = 0; i < chr_res_col.Count; i++)
			{
				// Renumbers the sheds from 1 in id order. For example, sheds 10, 11 and 12 named
				// Shed 1 to 3 become 10 = Shed 1 and 12 = Shed 2 after 11 is deleted. This keeps
				// the names contiguous for the popup_msgs["sheds"] lookups.
				insquery = "update dp2_profile_asset set asset_name='Shed "+(i+1)+"',modified_date='" + PostJSON.thisObject.getdbdate() + "' where iddp2_profile_asset='" + chr_res_col[i]["asset_id"] + "'";
				SqliteManager.thisObject.insertquery(insquery);
			}
			
			// Only the confirmation popup is shown here; the asset list is not redrawn by this
			// method.
			persnal_info_.thisObject.msg_popup_canvas.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["asset_list_2"];
			persnal_info_.thisObject.msg_popup_canvas.SetActive(true);
			
		}
    }

    /// <summary>
    /// Loads one active profile asset into the asset edit form. It picks the land or others layout
    /// from the asset id, then calls main_asset_change_helper with the chosen mode.
    /// </summary>
    public void get_assetedit_fromServer(string passet_id)
    {
        // The value is rounded to a whole number for the input field. A missing watersource comes
        // back as '-'.
        string selIddb = "SELECT iddp2_profile_asset profile_asset_id,iddp1_asset asset_id,asset_name,area,round(value) value,ownership,ifnull(watersource,'-') watersource FROM dp2_profile_asset WHERE iddp2_profile_asset = '" + passet_id + "' AND is_active = 1";
        Dictionary<string, string> dbquery = SqliteManager.thisObject.getrow(selIddb);
        if (dbquery.Count > 0)
        {
            thisObject.loadingImage.SetActive(false);
            string asset_type = dbquery["asset_id"];
            // Old validation errors are cleared before the fields are refilled.
            AssetsDetails.thisObject.remove_errors();
            AssetsDetails.thisObject.profile_asset_id = dbquery["profile_asset_id"];

            string ownership = dbquery["ownership"];
            if (asset_type == "1")
            {
                // In this form, main toggle index 1 selects land and index 2 selects others, as
                // set in the two branches.
                Toggle[] toggle = AssetsDetails.thisObject.main_asset_toggles.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>(true);
                toggle[1].isOn = true;
                AssetsDetails.thisObject.rad_val = "land";
                AssetsDetails.thisObject.plot_name.GetComponent<InputField>().text = dbquery["asset_name"];
                AssetsDetails.thisObject.plot_area.GetComponent<InputField>().text = dbquery["area"];
                AssetsDetails.thisObject.plot_value.GetComponent<InputField>().text = dbquery["value"];
                string watersource = dbquery["watersource"];

                // These calls omit the includeInactive flag, so only active toggles are returned.
                // Index 0 is Own for ownership and irrigated for irrigation.
                Toggle[] toggle1 = AssetsDetails.thisObject.plot_ownership_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>();
                Toggle[] toggle2 = AssetsDetails.thisObject.plot_irrigation_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>();

                if (ownership == "Own")
                {
                    toggle1[0].isOn = true;
                }
                else
                {
                    toggle1[1].isOn = true;
                }

                // Both the '-' placeholder and "0" fall to the second toggle, which is
                // non-irrigated.
                if (watersource == "1")
                {
                    toggle2[0].isOn = true;
                }
                else
                {
                    toggle2[1].isOn = true;
                }
            }
            else
            {
                Toggle[] toggle = AssetsDetails.thisObject.main_asset_toggles.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>(true);
                toggle[2].isOn = true;
                AssetsDetails.thisObject.rad_val = "others";
                AssetsDetails.thisObject.others_asset_name.GetComponent<InputField>().text = dbquery["asset_name"];
                AssetsDetails.thisObject.others_units.GetComponent<InputField>().text = dbquery["area"];
                AssetsDetails.thisObject.others_value.GetComponent<InputField>().text = dbquery["value"];
                Toggle[] toggle1 = AssetsDetails.thisObject.others_ownership_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>();

                if (ownership == "Own")
                {
                    toggle1[0].isOn = true;
                }
                else
                {
                    toggle1[1].isOn = true;
                }

                // edit_asset_id is set before addAssets_in_List is called.
                AssetsDetails.thisObject.edit_asset_id = asset_type;
                AssetsDetails.thisObject.addAssets_in_List();
            }
            // Runs after either branch has filled its fields, with rad_val holding "land" or
            // "others".
            AssetsDetails.thisObject.main_asset_change_helper(AssetsDetails.thisObject.rad_val);
        }
    }
	
	/// <summary>
	/// Buys an asset during a game. It builds the entry from Playericon's choice, rejects it if the
	/// value exceeds cash_available, inserts the family asset, then adjusts game cash, the journal
	/// and the cycle's buy_assets list.
	/// </summary>
	public void sell_buy_asset(){
		SellAssetDetails sellassd = new SellAssetDetails();
        // The flag is always "from_asset_sell" here, so the scoreboard and cash-deduction block
        // below always runs after a successful insert.
        sellassd.flag = "from_asset_sell";
        switch (Playericon.thisObject.rad_val)
        {
            // Cash takes its value from AssetsDetails.cash_val, land from the plot fields, and
            // others from the chosen asset id and fields. Any other rad_val leaves the entry
            // empty.
            case "cash":
                sellassd.asset_id = "5";
                sellassd.unit = "INR";
                sellassd.value = AssetsDetails.thisObject.cash_val;
                sellassd.ownership = "Own";
                sellassd.watersource = "0";
                break;
            case "land":
                sellassd.asset_id = "1";
                sellassd.asset_name = Playericon.thisObject.txt_plot_name;
                sellassd.unit = Playericon.thisObject.plot_area_val;
                sellassd.value = Playericon.thisObject.plot_value_val;
                sellassd.ownership = Playericon.thisObject.plot_ownership_val;
                sellassd.watersource = Playericon.thisObject.plot_irrigation_val;
                break;
            case "others":
                sellassd.asset_id = Playericon.thisObject.others_asset_val;
                sellassd.asset_name = Playericon.thisObject.others_asset_name_val;
                sellassd.unit = Playericon.thisObject.others_units_val;
                sellassd.value = Playericon.thisObject.others_value_val;
                sellassd.ownership = Playericon.thisObject.others_ownership_val;
                sellassd.watersource = "0";
                break;
        }
		
		Dictionary<string, string> game_model = PostJSON.thisObject.getgame_model();
        // Compared as floats. For example, a value of 1500 against 1200 available is rejected with
        // a fixed English message rather than one from popup_msgs.
        if (float.Parse(sellassd.value) > float.Parse(game_model["cash_available"]))
        {
            IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);
            Playericon.thisObject.buy_success_popup.SetActive(true);
            Playericon.thisObject.buy_sucess_txt.GetComponent<Text>().text = "No enough cash to buy.";
        }
        else
        {
            // Name and unit go inside single-quoted literals, so their quotes are doubled. Note
            // that the unit is stored in the area column.
            string safe_asset_name = (sellassd.asset_name ?? string.Empty).Replace("'", "''");
            string safe_unit = (sellassd.unit ?? string.Empty).Replace("'", "''");
            string sql = "INSERT INTO dp2_family_asset (iddp2_players,iddp3_games,iddp1_asset,asset_name,area,value,ownership,watersource,is_sold,is_active,created_date,modified_date)VALUES ( " + PostJSON.thisObject.PLAYER_ID + "," + PostJSON.thisObject.GAME_ID + "," + sellassd.asset_id + ",'" + safe_asset_name + "','" + safe_unit + "'," + sellassd.value + ",'" + sellassd.ownership + "'," + sellassd.watersource + ",0,1,'"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"');";
			
			// insert_query returns the new row id. A value of 0 or less skips every later step,
			// including the popup and the loading-image reset.
			long lastrowid = SqliteManager.thisObject.insert_query(sql);

            if (lastrowid > 0)
            {
                string asset_id_buy = lastrowid.ToString();
                
                string selIddb = "select iddp1_asset,asset,short_name,unit,display_order,is_active from dp1_asset where iddp1_asset = " + sellassd.asset_id;
                Dictionary<string, string> query_selIddb = SqliteManager.thisObject.getrow(selIddb);
                // Looks up the bought asset's short_name. Only a cash entry gets a credit journal
                // row and an increase in cash_available.
                if (query_selIddb["short_name"] == "cash")
                {
					string insQuery = "INSERT INTO dp3_journal (iddp2_players,iddp3_games,iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date)VALUES (" + PostJSON.thisObject.PLAYER_ID + "," + PostJSON.thisObject.GAME_ID + ",23609,"+PostJSON.thisObject.GAME_CYCLE+","+PostJSON.thisObject.YEAR_ID+",'credit'," + sellassd.value + ",1,'"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"');";
					SqliteManager.thisObject.insertquery(insQuery);
					
					string val_add = "update dp3_games set cash_available = cash_available+" + sellassd.value + ",modified_date='"+PostJSON.thisObject.getdbdate()+"' where iddp3_games='" + PostJSON.thisObject.GAME_ID + "'";
					SqliteManager.thisObject.insertquery(val_add);
                }
                
                if (sellassd.flag == "from_asset_sell")
                {
					
					// cash_available is reduced by the value for every bought asset. For a cash
					// entry, both this and the earlier increase apply: 1000 bought adds 1000 and
					// then subtracts 1000.
					string val_add = "update dp3_games set cash_available = cash_available-" + sellassd.value + ",modified_date='"+PostJSON.thisObject.getdbdate()+"' where iddp3_games='" + PostJSON.thisObject.GAME_ID + "'";
					SqliteManager.thisObject.insertquery(val_add);
			
                    string selIddb1 = "SELECT buy_assets FROM `dp3_main_scoreboard` WHERE iddp3_games = '" + PostJSON.thisObject.GAME_ID + "' AND game_cycle = '" + PostJSON.thisObject.GAME_CYCLE + "' AND is_active = 1";
                    Dictionary<string, string> query_selIddb1 = SqliteManager.thisObject.getrow(selIddb1);

                    string buy_assets = asset_id_buy;

                    if (query_selIddb1.Count > 0)
                    {
                        // The new id is appended to the comma list, so "12,15" plus 20 gives
                        // "12,15,20". An empty or null list becomes just "20".
                        if (query_selIddb1["buy_assets"] != string.Empty && query_selIddb1["buy_assets"] != null)
                        {
                            buy_assets = query_selIddb1["buy_assets"] + "," + asset_id_buy;
                        }
                        else
                        {
                            buy_assets = asset_id_buy;
                        }
                    }

                    // Updates the row for the current game and cycle. If no scoreboard row exists,
                    // the update changes nothing.
                    string inQuery1 = "update dp3_main_scoreboard set buy_assets='" + buy_assets + "' where iddp3_games='" + PostJSON.thisObject.GAME_ID + "'  and game_cycle = '" + PostJSON.thisObject.GAME_CYCLE + "'";
                    SqliteManager.thisObject.insertquery(inQuery1);
                }
                
                IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);
                Playericon.thisObject.buy_success_popup.SetActive(true);
                Playericon.thisObject.buy_sucess_txt.GetComponent<Text>().font = PostJSON.thisObject.get_font();
                Playericon.thisObject.buy_sucess_txt.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["sell_asset"]["buy_success"];
                // The game clock is resumed only when a Clock_ instance exists.
                if (Clock_.thisGameObject!=null)
                {
                    Clock_.thisGameObject.stopTimeFlag = false;
                }
            }
        }
	}

    /// <summary>
    /// Marks a family asset sold, credits sell_value to the journal and game cash, appends the id
    /// to the cycle's sold_assets list, renumbers the remaining sheds and shows the sell popup.
    /// </summary>
    public void sellasset(string asset_id, string sell_value)
    {
        // The number of rows changed by this update decides whether the journal credit and cash
        // increase run.
        string inQuery = "update dp2_family_asset set is_sold=1,modified_date='" + PostJSON.thisObject.getdbdate() + "' where iddp2_family_assets='" + asset_id + "'";
        int inQuery_res = SqliteManager.thisObject.insertquery(inQuery);

        if (inQuery_res > 0)
		{
			// Both the credit row and the cash increase place sell_value unquoted, so it must be
			// numeric text.
			string insQuery = "INSERT INTO dp3_journal (iddp2_players,iddp3_games,iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date)VALUES (" + PostJSON.thisObject.PLAYER_ID + "," + PostJSON.thisObject.GAME_ID + ",23345,"+PostJSON.thisObject.GAME_CYCLE+","+PostJSON.thisObject.YEAR_ID+",'credit'," + sell_value + ",1,'"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"' );";
			SqliteManager.thisObject.insertquery(insQuery);
			
			string val_add = "update dp3_games set cash_available = cash_available+" + sell_value + ",modified_date='"+PostJSON.thisObject.getdbdate()+"' where iddp3_games='" + PostJSON.thisObject.GAME_ID + "'";
			SqliteManager.thisObject.insertquery(val_add);
		}

        // The scoreboard and renaming steps run even when the sold-flag update changed no row.
        string selIddb = "SELECT sold_assets FROM `dp3_main_scoreboard` WHERE iddp3_games = '" + PostJSON.thisObject.GAME_ID + "' AND game_cycle = '" + PostJSON.thisObject.GAME_CYCLE + "' AND is_active = 1";

        Dictionary<string, string> query_selIddb = SqliteManager.thisObject.getrow(selIddb);

        string sold_assets = asset_id;

        if (query_selIddb.Count > 0)
        {
            if (query_selIddb["sold_assets"] != string.Empty && query_selIddb["sold_assets"] != null)
            {
                // The id is appended to the comma list, for example "4" plus 9 gives "4,9". An
                // empty or null list becomes just the id.
                sold_assets = query_selIddb["sold_assets"] + "," + asset_id;
            }
            else
            {
                sold_assets = asset_id;
            }
        }

        string inQuery1 = "update dp3_main_scoreboard set sold_assets='" + sold_assets + "' where iddp3_games='" + PostJSON.thisObject.GAME_ID + "' and game_cycle = '" + PostJSON.thisObject.GAME_CYCLE + "'";
        SqliteManager.thisObject.insertquery(inQuery1);
		
		
		//Shed renaming while deletion
		string chr_res = "SELECT pa.`iddp2_family_assets` asset_id FROM dp2_family_asset	pa INNER JOIN dp1_asset a ON a.`iddp1_asset` = pa.`iddp1_asset` AND a.`short_name` = 'shed' WHERE pa.`is_active` =1 and pa.is_sold = 0 and pa.iddp3_games = '" + PostJSON.thisObject.GAME_ID + "' ORDER BY pa.`iddp2_family_assets`";
		// Active, unsold sheds of the current game in id order are renumbered from Shed 1, in the
		// same way delete_asset renumbers profile sheds.
		Dictionary<int, Dictionary<string, string>> chr_res_col = SqliteManager.thisObject.getallrows(chr_res);
		for (int i = 0; i < chr_res_col.Count; i++)
		{
			inQuery = "update dp2_family_asset set asset_name='Shed "+(i+1)+"',modified_date='" + PostJSON.thisObject.getdbdate() + "' where iddp2_family_assets='" + chr_res_col[i]["asset_id"] + "'";
			SqliteManager.thisObject.insertquery(inQuery);
		}
		
		
		IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);
        Playericon.thisObject.sell_success_popup.SetActive(true);
        Playericon.thisObject.sell_success_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        Playericon.thisObject.sell_success_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["buy_sell"]["sell_success"];
    }

    /// <summary>
    /// Draws the sell table from the current game's unsold non-cash assets and switches the panel
    /// to sell mode, showing cash_available.
    /// </summary>
    public void assetDetails_family_From_server()
    {
        Dictionary<string, string> game_model = PostJSON.thisObject.getgame_model();
        string cash_available = game_model["cash_available"];
        
        string selIddb = "SELECT pa.`iddp2_family_assets` profile_asset_id,pa.iddp1_asset asset_id,IFNULL(pa.`asset_name`,'-') asset_name,ROUND(pa.`area`,1) AREA,pa.`value`,pa.`ownership`,IFNULL(pa.`watersource`,'') watersource,ml.lang_text asset_type,a.`short_name` asset_short_name,a.`unit` FROM dp2_family_asset pa INNER JOIN dp1_asset a ON a.`iddp1_asset` = pa.`iddp1_asset`  inner join dp1_mastertable_language ml on ml.master_id = a.iddp1_asset and ml.master_table = 'assets' and ml.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"'  WHERE pa.`iddp2_players` = '" + PostJSON.thisObject.PLAYER_ID + "' AND pa.`iddp3_games` = '" + PostJSON.thisObject.GAME_ID + "' AND pa.`is_sold` = 0 AND pa.`iddp1_asset` != 5 ORDER BY a.`display_order`,pa.iddp2_family_assets ASC";
        Dictionary<int, Dictionary<string, string>> dbquery = SqliteManager.thisObject.getallrows(selIddb);
        
        //myscrollrowview loop
        GameObject[] gb_cl2_rows = GameObject.FindGameObjectsWithTag("gb_c2_row");
        // Earlier rows tagged gb_c2_row are destroyed, and game_profile tags its family rows the
        // same way. Destroy takes effect at the end of the frame, and new rows made below are not
        // in this array.
        for (int i = 0; i < gb_cl2_rows.Length; i++)
        {
            Destroy(gb_cl2_rows[i]);
        }

        float row_spacing = 0;
        if (dbquery.Count > 0)
        {
            for (int i = 0; i < dbquery.Count; i++)
            {
                GameObject myrow = Instantiate(Playericon.thisObject.sell_table_row);
				myrow.tag = "gb_c2_row";
                myrow.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["asset_type"];
				
				myrow.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
				
                myrow.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = dbquery[i]["asset_name"];
				
				
				myrow.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.display_cur(dbquery[i]["value"]);
				
				// Child 4 of each row carries the family asset id.
				myrow.transform.GetChild(4).GetComponent<Text>().text = dbquery[i]["profile_asset_id"];
				
                // Each row starts at the template's world position minus the spacing so far: row 0
                // at y, row 1 at y - 60, row 2 at y - 120. SetParent keeps that world position,
                // and the scale is then reset to 1.
                myrow.GetComponent<RectTransform>().position = new Vector3(Playericon.thisObject.sell_table_row.GetComponent<RectTransform>().position.x, Playericon.thisObject.sell_table_row.GetComponent<RectTransform>().position.y - row_spacing, Playericon.thisObject.sell_table_row.GetComponent<RectTransform>().position.z);
                myrow.GetComponent<RectTransform>().SetParent(Playericon.thisObject.sell_table_parent.transform);
                myrow.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                myrow.SetActive(true);
                row_spacing += 60;
            }
        }

        // The panels switch even when there are no rows, leaving an empty sell table.
        Playericon.thisObject.sell_elements.SetActive(true);
        Playericon.thisObject.sell_table_elements.SetActive(true);
        Playericon.thisObject.buy_elements.SetActive(false);
        Playericon.thisObject.sell_display_elements.SetActive(false);
        Playericon.thisObject.cash_available.GetComponent<Text>().text = PostJSON.thisObject.display_cur(cash_available);
        IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);
    }

    /// <summary>
    /// Suggests the next shed name for a purchase and shows the current cash.
    /// </summary>
    public void getplotname_forsell()
    {
        // Counts active, unsold sheds in the current game. The count is grouped, so zero sheds
        // return no row.
        string selIddb = "select ifnull(count(*),0) cnt from dp2_family_asset pa inner join dp1_asset a on a.`iddp1_asset` = pa.`iddp1_asset` and a.`short_name` = 'shed' and pa.is_active =1 and pa.is_sold =0 and pa.iddp3_games = '"+PostJSON.thisObject.GAME_ID+"' group by a.`iddp1_asset`";
		Dictionary<string, string> dbquery = SqliteManager.thisObject.getrow(selIddb);

        int land_count = dbquery.Count > 0 ? int.Parse(dbquery["cnt"]) : 0;
        int p_id = land_count + 1;
        // Names run from Shed 1 to Shed 8. With 3 sheds the suggestion is Shed 4; with 8 sheds
        // p_id is 9, so the field is left empty.
        string plotname = p_id<9 ? "Shed " + p_id.ToString() : string.Empty;

        Dictionary<string, string> game_model = PostJSON.thisObject.getgame_model();
        string cash_available = PostJSON.thisObject.display_cur(game_model["cash_available"]);

        Playericon.thisObject.sell_plot_name.GetComponent<InputField>().text = plotname;        
        IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);
        Playericon.thisObject.cash_available.GetComponent<Text>().text = cash_available;
    }

    /// <summary>
    /// Shows one unsold family asset in the sell-detail panel and clears any earlier sell input.
    /// </summary>
    public void getfadetailsbyid(string asset_id)
    {
        // The unit translation is an inner join here, so an asset without one returns no row. In
        // that case nothing changes and the loading image stays up. A missing watersource becomes
        // 'NA'.
        string selIddb = "SELECT fa.`iddp2_family_assets` family_asset_id,fa.`asset_name`,fa.`area`,fa.`value`,fa.`ownership`,ifnull(fa.`watersource`,'NA') watersource,ml1.lang_text asset_type,ml2.lang_text unit FROM `dp2_family_asset` fa INNER JOIN dp1_asset a ON a.`iddp1_asset` = fa.`iddp1_asset`  inner join dp1_mastertable_language ml1 on ml1.master_id = a.`iddp1_asset` and ml1.master_table = 'assets' and ml1.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"'  inner join dp1_mastertable_language ml2 on ml2.master_id = a.`iddp1_asset` and ml2.master_table = 'asset_units' and ml2.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' WHERE fa.iddp2_family_assets = '" + asset_id + "' AND fa.is_sold = 0 and fa.is_active = 1 ";
        Dictionary<string, string> dbquery = SqliteManager.thisObject.getrow(selIddb);
        if (dbquery.Count > 0)
        {
            Playericon.thisObject.sell_table_elements.SetActive(false);
            Playericon.thisObject.sell_display_elements.SetActive(true);
            Playericon.thisObject.sad_family_asset_id.GetComponent<Text>().text = dbquery["family_asset_id"];
            Playericon.thisObject.sad_asset_name.GetComponent<Text>().text = dbquery["asset_name"];
            Playericon.thisObject.sad_asset_type.GetComponent<Text>().text = dbquery["asset_type"];
            Playericon.thisObject.sad_asset_type.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            Playericon.thisObject.sad_area.GetComponent<Text>().text = dbquery["area"];
            Playericon.thisObject.sad_unit_text.GetComponent<Text>().text = dbquery["unit"];
            Playericon.thisObject.sad_unit_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            Playericon.thisObject.sad_value.GetComponent<Text>().text = PostJSON.thisObject.display_cur(dbquery["value"]);
            Playericon.thisObject.sad_ownership.GetComponent<Text>().text = dbquery["ownership"] == "Own" ? PostJSON.thisObject.getText("frm_asset", "labels", "lbl_own") : PostJSON.thisObject.getText("frm_asset", "labels", "lbl_rentlease");
            Playericon.thisObject.sad_ownership.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            string watersource = dbquery["watersource"];
            // 'NA' is kept as literal text. "1" shows irrigated, and any other value shows
            // non-irrigated.
            string water_st = watersource == "NA" ? "NA" : watersource == "1"? PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_irrigated") : PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_nonirrigated");
            
            Playericon.thisObject.sad_irrigation.GetComponent<Text>().text = water_st;
            Playericon.thisObject.sad_irrigation.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            // This method only hides the irrigation row; it never shows it again.
            if (water_st == "NA")
            {
                Playericon.thisObject.sad_irrigation_parent.SetActive(false);
            }

            // The error text and the sell-value input are reset on every load.
            Playericon.thisObject.sad_sell_err_txt.SetActive(false);
            Playericon.thisObject.sad_sell_value.GetComponent<InputField>().text = string.Empty;
            IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);
        }
    }
	
	/// <summary>
	/// Moves the current game to the next financial year and stores the new year id and label in
	/// PostJSON and PlayerPrefs, with the clock paused throughout.
	/// </summary>
	public void year_increment(){
		Clock_.thisGameObject.stopTimeFlag = true;
		string updquery = "update dp3_games set iddp1_fin_yr=iddp1_fin_yr+1,modified_date='"+PostJSON.thisObject.getdbdate()+"' where iddp3_games = '"+PostJSON.thisObject.GAME_ID+"'";
		SqliteManager.thisObject.insertquery(updquery);

        // The game model is read after the update, so YEAR_ID receives the incremented value.
        Dictionary<string, string> game_model = PostJSON.thisObject.getgame_model();
        PostJSON.thisObject.YEAR_ID = game_model["iddp1_fin_yr"];
		
		
		PlayerPrefs.SetString("year_id",PostJSON.thisObject.YEAR_ID);
		
		string year_det = "select * from dp1_fin_yr where iddp1_fin_yr = '"+PostJSON.thisObject.YEAR_ID+"'";
		Dictionary<string, string> year_det_ins = SqliteManager.thisObject.getrow(year_det);
		// Expects a dp1_fin_yr row for the new id; its year column becomes the displayed year.
		PostJSON.thisObject.year = year_det_ins["year"];
		PlayerPrefs.SetString("YEAR",PostJSON.thisObject.year);
		
		Clock_.thisGameObject.stopTimeFlag = false;
	}
	
	
	//village notice board
	
	public void game_profile(){
		
		// Reads the player's farm family for the current game, with caste and rural_urban
		// translated. The inner joins return no row if a translation is missing, and the lookups
		// below assume a row exists.
		string selIddb = "SELECT p.`name` player_name,pp.`family_head`,pp.`no_members`,pp.`asc`,ml1.lang_text social_category,ml2.lang_text rural_urban,pp.`aadhar_no`,pp.`bankaccount_no`,pp.`bank_branch`,pp.`bank_name` FROM dp2_farm_family pp INNER JOIN dp2_players p ON p.iddp2_players = pp.`iddp2_players` AND pp.`iddp2_players` = '" + PostJSON.thisObject.PLAYER_ID + "' AND pp.`is_active` = 1 and pp.iddp3_games = '"+PostJSON.thisObject.GAME_ID+"' inner join dp1_caste c on c.caste_name = pp.social_category inner join dp1_mastertable_language ml1 on ml1.master_id = c.iddp1_caste and ml1.master_table = 'caste' and ml1.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' inner join dp1_rural_urban ru on ru.ru_name = pp.rural_urban inner join dp1_mastertable_language ml2 on ml2.master_id = ru.iddp1_rural_urban and ml2.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' and ml2.master_table = 'rural_urban'";
        Dictionary<string, string> dbquery = SqliteManager.thisObject.getrow(selIddb);

        // Members are filtered by game but not by player.
        string selFamMembers = "SELECT fm.`name` member_name,fm.`age`,fm.`sex` gender,ml1.lang_text education,ml2.lang_text relation FROM `dp2_family_members` fm INNER JOIN dp1_education e ON e.`iddp1_education` = fm.`iddp1_education` inner join dp1_mastertable_language ml1 on ml1.master_id = e.iddp1_education and ml1.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' and ml1.master_table='education' inner join dp1_relations r on r.relation_name = fm.relation inner join dp1_mastertable_language ml2 on ml2.master_id = r.iddp1_relations and ml2.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' and ml2.master_table = 'relations' WHERE fm.iddp3_games = '" + PostJSON.thisObject.GAME_ID + "' and fm.is_active = 1 ";
        Dictionary<int, Dictionary<string, string>> dbquery_fMem = SqliteManager.thisObject.getallrows(selFamMembers);


        // Same asset list as the sell table, plus piglet capacity and the unit translated by inner
        // join.
        string selIddb_ast = "SELECT pa.`iddp2_family_assets` profile_asset_id,pa.iddp1_asset asset_id,IFNULL(pa.`asset_name`,'-') asset_name,ROUND(pa.`area`,1) area,pa.`value`,pa.`ownership`,IFNULL(pa.`watersource`,'') watersource,ml1.lang_text asset_type,a.`short_name` asset_short_name,ml2.lang_text unit,pa.piglet_capacity FROM dp2_family_asset pa INNER JOIN dp1_asset a ON a.`iddp1_asset` = pa.`iddp1_asset` inner join dp1_mastertable_language ml1 on ml1.master_id = a.iddp1_asset and ml1.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' and ml1.master_table = 'assets' inner join dp1_mastertable_language ml2 on ml2.master_id = a.iddp1_asset and ml2.iddp1_languages = '"+PostJSON.thisObject.gbl_lang_id+"' and ml2.master_table = 'asset_units' WHERE pa.`iddp2_players` = '" + PostJSON.thisObject.PLAYER_ID + "' AND pa.`iddp3_games` = '" + PostJSON.thisObject.GAME_ID + "' AND pa.`is_sold` = 0 AND pa.`iddp1_asset` != 5 ORDER BY a.`display_order`,pa.iddp2_family_assets ASC";
        Dictionary<int, Dictionary<string, string>> dbquery_ast = SqliteManager.thisObject.getallrows(selIddb_ast);
		
		// Clears the active profile elements before new content is filled in.
		Playericon.thisObject.remove_active_ele();
		
		Playericon.thisObject.pro_cnt_1.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = dbquery["player_name"];
		Playericon.thisObject.pro_cnt_1.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = dbquery["family_head"];
		Playericon.thisObject.pro_cnt_1.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = dbquery["no_members"];
		string asc_scale = dbquery["asc"];
		string no_members = dbquery["no_members"];
		int amt_mini=0;
		int amt_maxi=0;
		int total_mem = int.Parse(no_members);
		// The budget range scales with family size. For example, 4 members at grade II gives 3200
		// - 3600. An unknown grade leaves both bounds 0, so "0 - 0" is shown.
		switch (asc_scale)
		{
			case "I":
				amt_mini = total_mem*500;
				amt_maxi = total_mem*600;
				break;
			case "II":
				amt_mini = total_mem*800;
				amt_maxi = total_mem*900;
				break;
			case "III":
				amt_mini = total_mem*1400;
				amt_maxi = total_mem*1500;
				break;
		}
		Playericon.thisObject.pro_cnt_1.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = amt_mini.ToString()+" - "+amt_maxi.ToString();
		Playericon.thisObject.pro_cnt_1.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = dbquery["social_category"];
		Playericon.thisObject.pro_cnt_1.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
		Playericon.thisObject.pro_cnt_2.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = dbquery["rural_urban"];
		Playericon.thisObject.pro_cnt_2.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
		Playericon.thisObject.pro_cnt_2.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = dbquery["aadhar_no"];
		Playericon.thisObject.pro_cnt_2.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = dbquery["bankaccount_no"];
		Playericon.thisObject.pro_cnt_2.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = dbquery["bank_branch"];
		Playericon.thisObject.pro_cnt_2.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = dbquery["bank_name"];
		
		// Family rows are placed 100 units apart below the template, in the same way the sell
		// table uses 60.
		float row_spacing = 0;
		for (int i = 0; i < dbquery_fMem.Count; i++)
        {
			string gender = dbquery_fMem[i]["gender"] == "Male" ? PostJSON.thisObject.getText("frm_reg", "labels", "lbl_male") : PostJSON.thisObject.getText("frm_reg", "labels", "lbl_female");
            GameObject myrow = Instantiate(Playericon.thisObject.family_cnt_row);
			
            myrow.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = dbquery_fMem[i]["member_name"];
            myrow.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = dbquery_fMem[i]["age"];
            myrow.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = gender;
            myrow.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            myrow.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = dbquery_fMem[i]["relation"];
			myrow.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            myrow.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = dbquery_fMem[i]["education"];
			myrow.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            
			myrow.tag = "gb_c2_row";
            myrow.GetComponent<RectTransform>().position = new Vector3(Playericon.thisObject.family_cnt_row.GetComponent<RectTransform>().position.x, Playericon.thisObject.family_cnt_row.GetComponent<RectTransform>().position.y - row_spacing, Playericon.thisObject.family_cnt_row.GetComponent<RectTransform>().position.z);
            myrow.GetComponent<RectTransform>().SetParent(Playericon.thisObject.family_cnt_parent.transform);
            myrow.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            myrow.SetActive(true);
            row_spacing += 100;
		}
		
		// The spacing restarts at 0 because the asset rows stack below their own template.
		row_spacing = 0;
		for (int i = 0; i < dbquery_ast.Count; i++)
        {
			string asset_type = dbquery_ast[i]["asset_type"];
			string watersource = dbquery_ast[i]["watersource"];
			string watersource_txt = "-";
			// Only land rows (asset id 1) get irrigation text: "0" shows non-irrigated, "1"
			// irrigated, anything else "-". All other assets show "-".
			if(dbquery_ast[i]["asset_id"]=="1"){
				switch (watersource)
				{
					case "0":
						watersource_txt = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_nonirrigated");
						break;
					case "1":
						watersource_txt = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_irrigated");
						break;
					default :
						watersource_txt = "-";
						break;
				}	
			}
            GameObject myrow = Instantiate(Playericon.thisObject.asset_cnt_row);
			
            myrow.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = asset_type;
			myrow.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            myrow.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = dbquery_ast[i]["asset_name"];
            myrow.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = dbquery_ast[i]["area"]+ " " + dbquery_ast[i]["unit"];
            myrow.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            myrow.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.display_cur(dbquery_ast[i]["value"]);
            myrow.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = dbquery_ast[i]["piglet_capacity"];
            myrow.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = dbquery_ast[i]["ownership"] == "Own" ? PostJSON.thisObject.getText("frm_asset", "labels", "lbl_own") : PostJSON.thisObject.getText("frm_asset", "labels", "lbl_rentlease");
			myrow.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            myrow.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().text = watersource_txt;
			myrow.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.get_font();
			
			// Asset rows use the tag gb_c3_row, not gb_c2_row, so assetDetails_family_From_server
			// does not remove them.
			myrow.tag = "gb_c3_row";
			
            myrow.GetComponent<RectTransform>().position = new Vector3(Playericon.thisObject.asset_cnt_row.GetComponent<RectTransform>().position.x, Playericon.thisObject.asset_cnt_row.GetComponent<RectTransform>().position.y - row_spacing, Playericon.thisObject.asset_cnt_row.GetComponent<RectTransform>().position.z);
            myrow.GetComponent<RectTransform>().SetParent(Playericon.thisObject.asset_cnt_parent.transform);
            myrow.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            myrow.SetActive(true);
            row_spacing += 100;
		}
		
		// Opens the first profile tab by passing its button, its content and index 0.
		Playericon.thisObject.ls_helper1(Playericon.thisObject.profile_buttons.transform.GetChild(0).gameObject,Playericon.thisObject.profile_contents.transform.GetChild(0).gameObject,0);
		IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(false);
	}
	
	public void forgotpwd(){
		// Quotes are doubled because both values are placed inside single-quoted literals below.
		string safe_username = (Forgotpwd.thisObject.username_str ?? string.Empty).Replace("'", "''");
		string safe_email = (Forgotpwd.thisObject.email_str ?? string.Empty).Replace("'", "''");
		// The aggregate always returns one row: 0 when no active player matches both username and
		// email, otherwise that player's id.
		string username_det = "SELECT case when COUNT(iddp2_players) =0 then 0 else iddp2_players end id FROM dp2_players WHERE is_active = 1 and username='" + safe_username + "' AND email = '" + safe_email + "';";
        Dictionary<string, string> username_det_query = SqliteManager.thisObject.getrow(username_det);
        int id = username_det_query.Count > 0 ? int.Parse(username_det_query["id"]) : 0;
        if (id > 0)
        {
			// Four bytes from the system cryptographic generator supply the random number.
			byte[] rnd_bytes = new byte[4];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(rnd_bytes);
			}
			// The unsigned value modulo 888889 falls between 0 and 888888. Adding 111111 gives a
			// password from 111111 to 999999, which always has six digits.
			int r_pwd = 111111 + (int)(BitConverter.ToUInt32(rnd_bytes, 0) % 888889);
			// The stored password is the Base64 text of the UTF-8 digits, not the digits
			// themselves.
			string pwd = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(r_pwd.ToString()));
			string fp_query = "update dp2_players set password='"+pwd+"',modified_date='"+PostJSON.thisObject.getdbdate()+"' where iddp2_players='"+id.ToString()+"'";
            int fp_query_res = SqliteManager.thisObject.insertquery(fp_query);
			if (fp_query_res > 0)
            {
                Forgotpwd.thisObject.clear_fields();
                Forgotpwd.thisObject.succ_popup.SetActive(true);
				
				// The popup shows the plain six-digit number.
				Forgotpwd.thisObject.popup_txt.GetComponent<Text>().text = "Congrats your new password is "+r_pwd.ToString()+".";

            }
            else
            {
                // The same error text appears whether no player matched or the update changed no
                // row.
                Forgotpwd.thisObject.global_err_txt.SetActive(true);
            }
        }
        else
        {
            Forgotpwd.thisObject.global_err_txt.SetActive(true);
        }
	}
	
	//Expense
	public void calcexpense(){
		// Each shed age label shows curent_month plus 3 with the localized months suffix. For
		// example, month 2 shows "5" followed by the suffix.
		for (int i = 0; i < Cultivation.thisObject.pig_age_sheds.Length; i++)
		{
			Cultivation.thisObject.pig_age_sheds[i].font = PostJSON.thisObject.get_font();
			Cultivation.thisObject.pig_age_sheds[i].text = (Clock_.thisGameObject.curent_month + 3f).ToString()+PostJSON.thisObject.popup_msgs["months"]["months"];
		}
		
		// The state comes from the player model; the consumption grade and member count come from
		// the farm family row for this game.
		Dictionary<string, string> player_model = PostJSON.thisObject.getplayer_model();
		string asc_selector = "select * from dp2_farm_family where iddp2_players='"+PostJSON.thisObject.PLAYER_ID+"' and iddp3_games = '"+PostJSON.thisObject.GAME_ID+"' and is_active = 1";
		Dictionary<string, string> asc_selector_col = SqliteManager.thisObject.getrow(asc_selector);
		
		float emx = 0;
		
		// emx is the per-member sum of four consumption columns for the year, state and grade. For
		// example, a sum of 1200 for 5 members gives 6000.
		string emx_det = "select fcs+edu_rvalue+hel_rvalue+ecc_rvalue emx from dp7_consumption "+
						" where is_active = 1 and iddp1_fin_yr = '"+PostJSON.thisObject.YEAR_ID+"' and iddp1_state = '"+player_model["iddp1_state"]+"' and asc_category = '"+asc_selector_col["asc"]+"'";
		Dictionary<string, string> emx_det_query = SqliteManager.thisObject.getrow(emx_det);
		if (emx_det_query.Count > 0)
		{
			// Without a matching consumption row, emx stays 0, so the two updates below add and
			// subtract nothing.
			emx = float.Parse(emx_det_query["emx"])*float.Parse(asc_selector_col["no_members"]);
		}
		
		// The expense is added to the cycle's consumption total and then subtracted from the
		// game's cash.
		string emx_dp3_det = "update dp3_player_consumption set emx=emx+"+emx+" where is_active = 1 and iddp3_games = '" + PostJSON.thisObject.GAME_ID + "' and game_cycle = '" + PostJSON.thisObject.GAME_CYCLE + "'";
		SqliteManager.thisObject.insertquery(emx_dp3_det);
		
		string emx_det_game = "update dp3_games set cash_available=cash_available-"+emx+" where iddp3_games = '"+PostJSON.thisObject.GAME_ID+"'";
		SqliteManager.thisObject.insertquery(emx_det_game);

        //Interest Calculator
        string loan_det = "SELECT l.iddp3_loan,l.iddp1_fin_yr,l.`amount` loan_amt,ls.`rate_interest` FROM dp3_loan l INNER JOIN dp2_loan_source ls ON ls.`iddp2_loan_source` = l.`iddp2_loan_source` WHERE l.iddp3_games = '" + PostJSON.thisObject.GAME_ID + "' AND l.outstanding_amt>0 AND l.loan_closed = 0 AND l.is_active = 1";
		// Selects the game's loans that are still open and have an outstanding amount above 0.
		Dictionary<int, Dictionary<string, string>> loan_det_query = SqliteManager.thisObject.getallrows(loan_det);
		if (loan_det_query.Count > 0)
        {
			for (int i = 0; i < loan_det_query.Count; i++)
            {
				// Every open loan's month counter goes up by 1, and this happens before
				// _interest_calculator is called.
				string loan_det_q = "update dp3_loan set month_loan_taken=month_loan_taken+1 where iddp3_loan = '"+loan_det_query[i]["iddp3_loan"]+"'";
				SqliteManager.thisObject.insertquery(loan_det_q);
            }
		}

        PostJSON.thisObject._interest_calculator();
	}
	
	/// <summary>
	/// Loads a server download shaped as data: a list of entries with table_name and table_data
	/// rows, inserting each row into the local table of that name.
	/// </summary>
	public void datadownload_helper(string json_text){
		var obj1 = SimpleJSON.JSON.Parse(json_text);
		if(obj1["data"].Count>0){
			for (int i = 0; i < obj1["data"].Count; i++)
			{
				if(obj1["data"][i]["table_data"].Count>0){
					string table_name = obj1["data"][i]["table_name"]; 
					string pragma_det = "PRAGMA table_info("+SqlText(table_name)+");";
					Dictionary<int, Dictionary<string, string>> pragma_det_col = SqliteManager.thisObject.getallrows(pragma_det);
					// Both arrays are sized once per table and reused for every row. Each slot is
					// overwritten on every pass, so no value carries over.
					string[] col_name = new string[pragma_det_col.Count];
					string[] col_val = new string[pragma_det_col.Count];
					
					for (int j = 0; j < obj1["data"][i]["table_data"].Count; j++)
					{
						for (int k = 0; k < pragma_det_col.Count; k++)
						{
							col_name[k] = pragma_det_col[k]["name"];
							// Each column takes the JSON field of the same name, quoted as text.
							col_val[k] = SqlText(obj1["data"][i]["table_data"][j][pragma_det_col[k]["name"]]);
							// For these six tables, the key column is filled from the row's
							// local_* field instead of the server id.
							if(table_name == "dp2_player_profile" && col_name[k] == "iddp2_player_profile"){
								col_val[k] = SqlText(obj1["data"][i]["table_data"][j]["local_profile_id"]); 
							}else if(table_name == "dp3_games" && col_name[k] == "iddp3_games"){
								col_val[k] = SqlText(obj1["data"][i]["table_data"][j]["local_game_id"]); 
							}else if(table_name == "dp2_farm_family" && col_name[k] == "iddp2_farm_family"){
								col_val[k] = SqlText(obj1["data"][i]["table_data"][j]["local_farm_family"]); 
							}else if(table_name == "dp2_family_asset" && col_name[k] == "iddp2_family_assets"){
								col_val[k] = SqlText(obj1["data"][i]["table_data"][j]["local_family_asset"]); 
							}else if(table_name == "dp3_loan" && col_name[k] == "iddp3_loan"){
                                col_val[k] = SqlText(obj1["data"][i]["table_data"][j]["local_loan_id"]);
                            }else if(table_name == "dp3_fattening" && col_name[k] == "iddp3_fattening"){
                                col_val[k] = SqlText(obj1["data"][i]["table_data"][j]["local_fattening_id"]);
                            }
							
							// is_sync is forced to 1, unquoted, on every downloaded row.
							if(pragma_det_col[k]["name"]=="is_sync"){
								col_val[k] = "1";
							}
							
							// transaction is an SQL keyword, so that column name is bracketed.
							if(pragma_det_col[k]["name"]=="transaction"){
								col_name[k] = "[transaction]";
							}
							
							
						}
						string col_name_join = string.Join(",",col_name);
						string col_val_join = string.Join(",",col_val);
						// INSERT OR IGNORE skips any row whose key or unique value already exists
						// locally, leaving the local row unchanged.
						string insQuery = "INSERT or ignore INTO "+SqlName(table_name)+" ("+col_name_join+")VALUES ("+col_val_join+");";
						SqliteManager.thisObject.insertquery(insQuery);
					}
				}
				
				
			}
		}
	}
	
	/// <summary>
	/// Applies a server sync reply. created_data rows are inserted like a download, modified_data
	/// rows update by primary key, and finally the sync time is recorded.
	/// </summary>
	public void onlinesync_helper(string json_text){
		var obj1 = SimpleJSON.JSON.Parse(json_text);
		//created array
		if(obj1["created_data"].Count>0){
			for (int i = 0; i < obj1["created_data"].Count; i++)
			{
				if(obj1["created_data"][i]["table_data"].Count>0){
					// Reads the column list in the same way datadownload_helper does.
					string pragma_det = "PRAGMA table_info("+SqlText(obj1["created_data"][i]["table_name"])+");";
					Dictionary<int, Dictionary<string, string>> pragma_det_col = SqliteManager.thisObject.getallrows(pragma_det);
					string[] col_name = new string[pragma_det_col.Count];
					string[] col_val = new string[pragma_det_col.Count];
					
					for (int j = 0; j < obj1["created_data"][i]["table_data"].Count; j++)
					{
						for (int k = 0; k < pragma_det_col.Count; k++)
						{
							col_name[k] = pragma_det_col[k]["name"];
							// Unlike datadownload_helper, this path does not remap keys or set
							// is_sync; values are stored as the server sent them.
							col_val[k] = SqlText(obj1["created_data"][i]["table_data"][j][pragma_det_col[k]["name"]]);
							if(pragma_det_col[k]["name"]=="transaction"){
								col_name[k] = "[transaction]";
							}
						}
						string col_name_join = string.Join(",",col_name);
						string col_val_join = string.Join(",",col_val);
						
						string insQuery = "INSERT or ignore INTO "+SqlName(obj1["created_data"][i]["table_name"])+" ("+col_name_join+")VALUES ("+col_val_join+");";
						SqliteManager.thisObject.insertquery(insQuery);
					}
				}
			}
		}
		
		//modified array
		if(obj1["modified_data"].Count>0){
			for (int i = 0; i < obj1["modified_data"].Count; i++)
			{
				if(obj1["modified_data"][i]["table_data"].Count>0){
					string pragma_det = "PRAGMA table_info("+SqlText(obj1["modified_data"][i]["table_name"])+");";
					Dictionary<int, Dictionary<string, string>> pragma_det_col = SqliteManager.thisObject.getallrows(pragma_det);
					string update_id="";
					// One slot fewer than the column count, so the array is sized for tables with
					// exactly one primary-key column.
					string[] col_val = new string[pragma_det_col.Count-1];
					for (int j = 0; j < obj1["modified_data"][i]["table_data"].Count; j++)
					{
						int col_cnt=0;
						for (int k = 0; k < pragma_det_col.Count; k++)
						{
							// A pk of "0" marks a non-key column. For example, columns id (pk),
							// name and amount produce "name='a',amount='5'", with id used in the
							// where clause.
							if(pragma_det_col[k]["pk"]=="0"){
								col_val[col_cnt] = (pragma_det_col[k]["name"]=="transaction" ? "[transaction]" : pragma_det_col[k]["name"])+"="+SqlText(obj1["modified_data"][i]["table_data"][j][pragma_det_col[k]["name"]]);
								col_cnt++;
							}else{
								update_id  = pragma_det_col[k]["name"];
							}
						}
						string col_val_join = string.Join(",",col_val);
						
						// The key column name is inserted as stored; only its value is quoted.
						// update_id holds the last key column found.
						string insQuery = " update "+SqlName(obj1["modified_data"][i]["table_name"])+" set "+col_val_join+" where "+update_id+"="+SqlText(obj1["modified_data"][i]["table_data"][j][update_id])+";";
						
						SqliteManager.thisObject.insertquery(insQuery);
					}
				}
			}
		}
		
		
		// Runs after both lists are applied and sets online_scn on every dp1_scn row.
		SqliteManager.thisObject.insertquery("update dp1_scn set online_scn = '"+PostJSON.thisObject.getdbdate()+"'");
	}

	/// <summary>
	/// Wraps a value as a single-quoted SQL literal with inner quotes doubled, so it's becomes
	/// 'it''s'. Null becomes an empty quoted literal.
	/// </summary>
	private static string SqlText(string value)
	{
		return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
	}

	/// <summary>
	/// Wraps a table name in double quotes, doubling any inner double quote. Null becomes an empty
	/// quoted name.
	/// </summary>
	private static string SqlName(string name)
	{
		return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
	}

}
