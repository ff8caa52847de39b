using System.Collections.Generic;
using UnityEngine;
using System;
using Newtonsoft.Json;
using UnityEngine.UI;
using System.Linq;
using SimpleJSON;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using System.Text;

public partial class PostJSON : MonoBehaviour
{
    public string gender=string.Empty;
    public GameObject RegristerForm,loginCavas,family_basic_info_canvas,family_details_Canvas,asset_detail_canvas,main_menuCamvas,homePage;
    public string PLAYER_ID,gbl_lang_id,
        GAME_ID,game_level;
    public string adhar_no,bnk_acnt_no,bnk_name,bnk_brnch;
	public Dictionary<string,Dictionary<string,Dictionary<string,string>>> game_cntl_data=new Dictionary<string,Dictionary<string,Dictionary<string,string>>>();
	WWWForm form;
	Dictionary<string,string> headers;
    public string[] educationList;
    public string[] Assets;
    public string[] Assets_Units;
    public string[] assets_id;
    public string[] assets_short_name;
    public bool open_gamePlay_scen=false;
    public string[] years_List;
    public string[] years_ids;
    public string[] season_List;
    public string[] season_ids;
    public string transport_Cost="50";
    public string cropHarvestingMonth;
    public string[] LanguagesList;
    public string[] Languages_id;
    public string[] statesList;
    public string[] states_id;
    public int actual_count_of_familymembers;
    public int total_familyDetailsForms_filled_up;
    public string[] asset_name;
    public string[] display_asset_name;
    public string[] Plot_asset_id;
    public string[] irrigation_flags;
    public string[] Plot_areas;
    public string[] Plots_ownerships;
    public string[] num_of_piglet_each_plot;
    public string[] crop_id;
    public string[] crop_name;
    public string[] short_name;
    public string family_consumption;
    public string cost;
    public string revenue;
    public string income;
    public string NetWorth;
    public string cash;
    public string YEAR_ID;
    public string CROPI_ID;
    public string PIG_TYPE_ID;
    public string ASSET_ID;
    public string[] cp_Pig_ids;

    public string[] cp_asset_id;

    public string[] cp_pigcnt;
    public string[] weight_ratio_pig_type_id;
    public string[] weight_ratio_pig_weight_;
    public string[] medicatio_applied_pig_no, medicatio_applied_in_shed_no;

    public string CROP_PLAN_ID, year;
    public string[] Land_id;
    public string[] Land_crp_id;
    public string[] source_id;
    public string[] loan_source;

    public string[] rate_interest;
    public string[] loan_limit;
    public string loan_amount="";
    public bool cultivationStartedFlag,filledCropData=false;

    public string[] gp_faterning_id;
    public string[] gp_asset_id;
    public string[] gp_Crop_id;
    public string[] gp_asset_name;
    public string[] gp_crop_name;
    public string[] pig_count;

    public string[] actual_cost;
    public string[] actual_yield;

    public List<string>pig_name;

    public InputField[] pig_nameBox;

    public string CROP_PoP_id;

    public string[] external_attack_flag;
    public string[] external_attack_short_name;
    public string[] external_attack_param_id; 

    public string extrnal_atk_pestFlag,extrnal_atk_pestshrt_name,
        extrnal_atk_pest_atk_dieasename,extrnal_atk_pestnotification,
        extrnal_atk_rainflag,extrnal_atk_diseaseflag,
        extrnal_atk_hailstormflag,extrnal_atk_rain_fall_in_MM,
        extrnal_atk_rainnotification,extrnal_atk_rain_secs,
        extrnal_atk_sickFlag,extrnal_atk_sicknotification,
        extrnal_atk_sickPig_no,extrnal_atk_sickshed_no,
        extrnal_atk_deadFlag,extrnal_atk_deadnotification,
        extrnal_atk_deadPig_no,extrnal_atk_deadshed_no;

    public string[] extrnal_atk_left_over_pig_cnt,extrnal_atk_shedname_left_over_pigs;
    public string extrnal_atk_pig_no,extrnal_atk_shedname;

    public string[] insurance_pig_type_name;
    public string[] insurance_shed_name;
    public string[] insurance_premium;

    public string[] insurance_fattening_id;
    public string[] insurance_sum_insured;
    public string[] insurance_tag_name;

    public string[] LoanrRepayment_loan_id;
    public string[] LoanrRepayment_amount;
    public string[] LoanrRepayment_tenure;
    public string[] LoanrRepayment_interest;
    public string[] LoanrRepayment_outstanding_amt;
    public string[] LoanrRepayment_loanSource;
    public bool setcrpplan;

    public int position_minute_;
    public string market_type;
    public int retrive_position_hour,retrive_position_mint;
    
    public string[] cropHarvest_Year;
    public string[] cropHarvest_season;
    public string[] cropHarvest_assetname;
    public string[] cropHarvest_CropName;
    public string[] cropHarvest_month;
    public string[] cropHarvest_Quantity; 
    public string[] cropHarvest_price_per_kg;
    
    public string[] market_left_over_pig_cnt;
    public string[] market_shedname_left_over_pigs;
    public string[] marketList_pig_no,marketList_pig_type_name,fattening_id,sale_pig_no,sale_pig_shed_no;
    public string[] marketList_quantity;
    public string[] marketPrice;
    public string sold_pigs_flag;
    public string retriving_game_data_GAMESTATUS;
    
    public string[] plan_data;
    public string[] plan_data_asset_id;
    public string[] plan_data_crop_id;
    public string[] plan_data_asset_name;
    public string[] plan_data_short_name;
    public string[] plan_data_plan_id;
    public string[] cultivate_data;
    public string[] cultivate_data_asset_id;
    public string[] cultivate_data_crop_id;
    public string[] cultivate_data_asset_name;
    public string[] cultivate_data_short_name;

    public string[] message_year;
    public string[] message_season;
    public string[] msg_gamecycle;
    public string[] message_gaecycle;
    public string[] kharif_message_description;
    public string[] kharif_message_month;
    public string[] rabi_message_description;
    public string[] rabi_message_month;
    public string[] zaid_message_description;
    public string[] zaid_message_month;
    
    public string[] speed_name;
    public string[] speed_seconds;
    public string[] speed_Id;
    public bool Animation_flag;
    public bool season_completed_flag;
    public bool durp_flag;
    public Font font;
    public string GAME_CYCLE;

    public string rpt;

    public AudioSource background_sound;
    public GameObject[] arr_msg_parent;
    public GameObject[] arr_msg_heading;
    public GameObject[] arr_msg_text;
    public int sync_cnt = 0;
    public int download_cnt = 0;
    public int sync_flag = 1;
    public List<string> sync_tables, download_tables;
 
    public static PostJSON thisObject;
    public static PostJSON ThisObject
    {
        get
        {
            if (thisObject == null)
            {
                // The lazy lookup finds an existing component first. Only if none is in the scene
                // does it create a persistent object.
                thisObject = FindObjectOfType<PostJSON>();
                if (thisObject == null)
                {
                    var mannger = new GameObject();
                    mannger.name = "PostJson_Object";
                    thisObject = mannger.AddComponent<PostJSON>();
                    DontDestroyOnLoad(mannger);
                }
            }
            return thisObject;
        }
    }

    public bool once_tuto = true;
    public string form_name = string.Empty;

    public Dictionary<string, Dictionary<string, string>> popup_msgs = new Dictionary<string, Dictionary<string, string>>();
    void Awake()
    {
        // The first instance survives scene loads, and later copies destroy themselves, so
        // thisObject always points to the one kept.
        if (thisObject == null)
        {
            thisObject = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void Start()
    {
        sync_tables = new List<string>()
        { "dp8_notifications", "dp2_player_profile","dp2_profile_members", "dp2_profile_asset"
               , "dp3_games", "dp2_farm_family", "dp2_family_members", "dp2_family_asset"
               , "dp3_fattening", "dp3_external_attacks", "dp3_forgot_pwd"
               , "dp3_insurance", "dp3_journal","dp3_loan", "dp3_player_consumption"
               , "dp3_player_pop", "dp3_production_store", "dp3_repayment","dp3_planning", "dp3_main_scoreboard"
               ,"dp2_players"
        };
        download_tables = new List<string>()
        {"dp8_notifications", "dp2_players","dp2_player_profile","dp2_profile_members", "dp2_profile_asset"
               , "dp3_games", "dp2_farm_family", "dp2_family_members", "dp2_family_asset"
               , "dp3_fattening", "dp3_external_attacks", "dp3_forgot_pwd"
               , "dp3_insurance", "dp3_journal", "dp3_loan", "dp3_player_consumption"
               , "dp3_player_pop", "dp3_production_store", "dp3_repayment","dp3_planning", "dp3_main_scoreboard"
        };
        sync_cnt = 0;
        download_cnt = 0;
        sync_flag = 1;
        filledCropData=false;
        // Each stored session value falls back to the field's current value when the key is
        // missing.
        PLAYER_ID = PlayerPrefs.GetString("player_id", PLAYER_ID);
        GAME_ID = PlayerPrefs.GetString("game_id", GAME_ID);
        YEAR_ID = PlayerPrefs.GetString("year_id", YEAR_ID);
        year = PlayerPrefs.GetString("YEAR", year);
        GAME_CYCLE = PlayerPrefs.GetString("gamecycle", GAME_CYCLE);
        if(SceneManager.GetActiveScene().name=="loginScene")
        {
            if(!PlayerPrefs.HasKey("lang_id"))
                PlayerPrefs.SetString("lang_id","1");
            if(!PlayerPrefs.HasKey("sound_on_off"))
                PlayerPrefs.SetInt("sound_on_off",1);
            if(!PlayerPrefs.HasKey("vedio_on_off"))
                PlayerPrefs.SetInt("vedio_on_off",1);
            if(!PlayerPrefs.HasKey("market_price_type"))
                PlayerPrefs.SetString("market_price_type","tnd");
            // This unconditionally forces the language to 1 on the login scene, overriding the
            // default set above.
            PlayerPrefs.SetString("lang_id","1");
            gbl_lang_id = PlayerPrefs.GetString("lang_id");
            font = get_font();
            homePage.SetActive(true);
            // The login canvas opens directly only when all four onboarding flags are 1; otherwise
            // the home page stays visible.
            if(PlayerPrefs.GetInt("regriste_id")==1 && PlayerPrefs.GetInt("login_id")==1 && PlayerPrefs.GetInt("family_basic_info_id")==1 && PlayerPrefs.GetInt("family_details_id")==1)
            {
                homePage.SetActive(false);
            RegristerForm.SetActive(false);
            loginCavas.SetActive(true);
            family_basic_info_canvas.SetActive(false);
            family_details_Canvas.SetActive(false);
            asset_detail_canvas.SetActive(false);
            open_gamePlay_scen=true;
            // A stored sound_on_off of 1 (sound on in the settings) unmutes the music and any other value mutes it.
            if(PlayerPrefs.GetInt("sound_on_off")==1)
            {
                background_sound.mute=false;
            }
            else
            {
                background_sound.mute=true;
            }
            }
            Newpostjson.thisObject.loadingImage.SetActive(true);
            Newpostjson.thisObject.get_popupmsgs();

        }
        else
        {
        }
    }
    
    public void Post_AssetsDetail_jsonTo_server()
    {
        string url= "http://www.farmportal.example/pashupalan/api/saveassetdetails";
        // The emptiness check guards against a blank URL before any request is built.
        bool isValid = String.IsNullOrEmpty(url);
        if (isValid)
        {
            Debug.LogWarning("BaseUrl value not specified. Post abandoned.");
            return;
        }

        form = new WWWForm();
        headers = form.headers;
        headers["Content-Type"] = "application/json";
        headers["Accept"] = "application/json";

        SaveAssetDetails assetslist=new SaveAssetDetails();
        
        // JsonUtility serialises only Unity-serialisable fields of SaveAssetDetails, so a new,
        // default instance is what gets sent.
        string json =JsonUtility.ToJson(assetslist);
        byte[] jsonToSend = new UTF8Encoding().GetBytes(json);
        UnityWebRequest www = UnityWebRequest.Put(url, jsonToSend);
        StartCoroutine(WaitForRequest(www, "PostAsetsDetails"));
    }
    public Dictionary<string,string> getplayer_model()
    {
        string command_string="select * from dp2_players where iddp2_players = '"+ PLAYER_ID + "'";
        return SqliteManager.thisObject.getrow(command_string);
    }
    public void _upd_main_scoreboard()
    {
        Dictionary<string,string> game_model=getgame_model();
        string command_string="SELECT ifnull(ROUND(emx),0) emx FROM dp3_player_consumption cp " +
        " WHERE cp.`iddp3_games` = '" + GAME_ID + "' AND cp.`game_cycle` = '" + GAME_CYCLE + "' AND cp.`is_active` = 1 ";
        Dictionary<string,string> cmp=SqliteManager.thisObject.getrow(command_string);
        // getrow appears to return an empty dictionary when no row matches, so the key is filled
        // with "0" here; the float.Parse of emx further down depends on it.
        cmp["emx"]=cmp.Count>0?cmp["emx"]:"0";
        command_string="SELECT ROUND(case when COUNT(*) =0 then 0 else SUM(cost) end) pop_cost FROM dp3_player_pop cp  WHERE cp.`iddp3_games` = '"+ GAME_ID +"' AND cp.`game_cycle` = '"+ GAME_CYCLE + "' AND cp.`is_active` = 1";
        Dictionary<string,string> pop_cost=SqliteManager.thisObject.getrow(command_string);
        command_string="SELECT case when COUNT(*) =0 then 0 else ROUND(SUM(ifnull(cp.`premium`,0))) end pr_amt, case when COUNT(*) =0 then 0 else ROUND(SUM(ifnull(cp.`claim_amount`,0))) end cl_amt FROM dp3_insurance cp  WHERE cp.`iddp3_games` = '"+ GAME_ID + "' AND cp.`game_cycle` = '"+ GAME_CYCLE + "' AND cp.`is_active` = 1";
        Dictionary<string,string> ins_cost=SqliteManager.thisObject.getrow(command_string);

        command_string="SELECT case when COUNT(*) =0 then 0 else ROUND(SUM(ifnull(cp.`claim_amount`,0))) end cl_amt FROM dp3_insurance cp  WHERE cp.`iddp3_games` = '"+ GAME_ID +"'   AND cp.`game_cycle` = '"+ GAME_CYCLE + "' AND cp.`is_active` = 1 and cp.is_claimed =1 ";
        Dictionary<string,string> insc_cost=SqliteManager.thisObject.getrow(command_string);
        
        command_string="SELECT case when COUNT(*) =0 then 0 else ROUND(SUM(cp.`price_per_kg`*cp.`quantity_kg`)) end rev_amt FROM dp3_production_store cp  WHERE cp.`iddp3_games` = '"+ GAME_ID + "' AND cp.`game_cycle` = '"+ GAME_CYCLE + "' AND cp.`is_active` = 1 AND cp.[transaction] = 'outflow'";
        Dictionary<string,string> store_cost=SqliteManager.thisObject.getrow(command_string);

        // Each SUM is wrapped in COUNT checks, so a cycle with no loans still returns 0 for every
        // column. This matters because out_amt is parsed below without any fallback.
        command_string="SELECT ROUND(case when COUNT(*)=0 then 0 else SUM(cp.`amount`) end) loan_amt,ROUND(case when COUNT(*)=0 then 0 else SUM(cp.`outstanding_amt`) end) out_amt,ROUND(case when COUNT(*)=0 then 0 else SUM(cp.`interest_amt`) end) int_amt FROM dp3_loan cp  WHERE cp.`iddp3_games` = '"+ GAME_ID +"' AND cp.`game_cycle` = '"+ GAME_CYCLE + "' AND cp.`is_active` = 1 ";
        Dictionary<string,string> loan_cost=SqliteManager.thisObject.getrow(command_string);
        loan_cost["loan_amt"]=loan_cost.Count>0?loan_cost["loan_amt"]:"0";
        
        // Repayments are joined to loans so that only loans of this game count. The filter uses
        // the repayment's game_cycle, not the loan's cycle.
        command_string = "SELECT ifnull(ROUND(SUM(r.`repay_amt`)),0) repay_amt FROM dp3_repayment r INNER JOIN dp3_loan l ON l.`iddp3_loan` = r.`iddp3_loan` AND l.`iddp3_games` = '"+ GAME_ID + "' WHERE r.`is_active` = 1 AND r.`game_cycle` = '"+ GAME_CYCLE + "' ";
        Dictionary<string,string> repay_cost=SqliteManager.thisObject.getrow(command_string);
        repay_cost["repay_amt"]=repay_cost.Count>0?repay_cost["repay_amt"]:"0";
        
        command_string = "SELECT ROUND(opening_balance) opening_balance FROM dp3_main_scoreboard WHERE iddp3_games = '"+ GAME_ID + "' AND game_cycle = '"+ GAME_CYCLE + "' AND  is_active = 1";
        Dictionary<string,string> open_bal=SqliteManager.thisObject.getrow(command_string);
        open_bal["opening_balance"]=open_bal.Count>0?open_bal["opening_balance"]:"0";
        command_string="SELECT SUM(fa.area) tot_area,ifnull(SUM(fa.`value`),0) tot_value FROM dp2_family_asset fa INNER JOIN dp1_asset a ON a.`iddp1_asset` = fa.`iddp1_asset` WHERE fa.iddp2_players = '"+ PLAYER_ID + "' AND fa.`iddp3_games` = '"+ GAME_ID + "' AND fa.`is_active` = 1 and fa.is_sold=0 AND fa.ownership = 'Own'";
        Dictionary<string,string> fa=SqliteManager.thisObject.getrow(command_string);
        // Expense covers consumption, fattening cost and insurance premiums for this game cycle.
        // Credit covers sales revenue plus only the claims already paid out (is_claimed = 1).
        // Example: emx 200, pop 1000, premium 100 gives expense 1300; sales 2000 plus claims 300
        // gives credit 2300.
        float expense=float.Parse(cmp["emx"])+float.Parse(pop_cost["pop_cost"])+float.Parse(ins_cost["pr_amt"]);
        float credit=float.Parse(store_cost["rev_amt"])+float.Parse(insc_cost["cl_amt"]);
        
        // nice is the cycle's operating surplus: credit minus expense. Loans and repayments are
        // left out of it.
        float nice=credit-expense;
        
        // Net worth adds this cycle's surplus and the value of owned, unsold family assets to the
        // opening balance, then takes off the outstanding loan. Example: 5000 + 1000 - 2000 +
        // 10000 = 14000. If no owned asset matches, tot_value is 0.
        float net=float.Parse(open_bal["opening_balance"])+nice-float.Parse(loan_cost["out_amt"])+float.Parse(fa["tot_value"]);
        // Closing cash adds the loans taken this cycle to the opening balance and takes off
        // repayments, unlike net worth. Example: 5000 + 2000 + 2300 - 500 - 1300 = 7500.
        float closing_bal=float.Parse(open_bal["opening_balance"])+float.Parse(loan_cost["loan_amt"])+credit-float.Parse(repay_cost["repay_amt"])-expense;
        
        // Only the active scoreboard row for this game and cycle is updated. If that row does not
        // exist yet, nothing is written. cash copies cash_available from the game record, not
        // closing_bal. income here is sales minus fattening cost only.
        command_string="UPDATE dp3_main_scoreboard SET cash = "+ game_model["cash_available"] + " ,fattening_cost="+ pop_cost["pop_cost"] + " ,nice ="+nice+" ,networth= "+ net +",income="+(float.Parse(store_cost["rev_amt"])-float.Parse(pop_cost["pop_cost"]))+",loan_interest= "+ loan_cost["int_amt"]+",ins_prm="+ ins_cost["pr_amt"] +" ,consumption="+cmp["emx"]+",claim="+ insc_cost["cl_amt"]+",loan="+loan_cost["loan_amt"]+" ,sales="+store_cost["rev_amt"]+",repayment="+repay_cost["repay_amt"]+" ,revenue="+credit+" , closing_balance="+ closing_bal+",modified_date='"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"' WHERE iddp3_games = '"+GAME_ID+"'  AND game_cycle = '"+GAME_CYCLE+"' AND  is_active = 1";
   
        SqliteManager.thisObject.insertquery(command_string);
        
    }
    public void _interest_calculator()
    {
        // Interest is recomputed for every open loan of the game in every cycle, not only for
        // loans taken this cycle. Closed loans and loans with nothing outstanding are skipped.
        string commands_string="SELECT l.iddp3_loan,l.iddp1_fin_yr,l.game_cycle,l.`amount` loan_amt,ls.`rate_interest`,l.month_loan_taken FROM " +
" dp3_loan l INNER JOIN dp2_loan_source ls ON ls.`iddp2_loan_source` = l.`iddp2_loan_source` " +
" WHERE l.iddp3_games = '"+GAME_ID+"' AND l.outstanding_amt>0 AND l.loan_closed = 0 AND l.is_active = 1";
        Dictionary<int,Dictionary<string,string>> db=SqliteManager.thisObject.getallrows(commands_string);
        if(db.Count>0)
            for(int i=0;i<db.Count;i++)
            {
                Dictionary<string,string> row=db[i];
                int t=int.Parse(row["month_loan_taken"]);
                // This is simple interest on the original amount for month_loan_taken months at an
                // annual rate. Example: 10000 at 12% for 6 months gives 10000*6*12/100/12 = 600.
                float int_amt=Mathf.Round(float.Parse(row["loan_amt"])*(t)*float.Parse(row["rate_interest"])/100/12);
                string commands_string1="SELECT IFNULL(SUM(repay_amt),0) repay_amt FROM dp3_repayment WHERE iddp3_loan = '"+row["iddp3_loan"]+"' AND is_active = 1";
                Dictionary<string,string> row1=SqliteManager.thisObject.getrow(commands_string1);
                float repay=float.Parse(row1["repay_amt"]);
                // Outstanding is rebuilt from the original amount plus the full interest, minus
                // every active repayment. This makes the step idempotent: running it twice writes
                // the same values.
                float new_outstanding=float.Parse(row["loan_amt"])+int_amt-repay;
                
                string command_string="update dp3_loan set interest_amt ="+int_amt+",outstanding_amt="+new_outstanding+",modified_date='"+getdbdate()+"' where iddp3_loan='"+row["iddp3_loan"]+"'";
                SqliteManager.thisObject.insertquery(command_string);
            }

    }
    public void _claim_settlement()
    {
        // Only claims that have been calculated (claim_amount set) and are not yet paid are picked
        // up. Marking each one is_claimed = 1 below stops a second payout on the next run.
        string commands_string="SELECT * FROM dp3_insurance WHERE is_active = 1 AND iddp2_players = '"+PLAYER_ID+"' AND iddp3_games = '"+GAME_ID+"'   AND claim_amount IS not NULL and is_claimed = 0 ";
        
        Dictionary<int,Dictionary<string,string>> db=SqliteManager.thisObject.getallrows(commands_string);
        if(db.Count>0)
        {
        for(int i=0;i<db.Count;i++)
        {
            Dictionary<string,string> row=db[i];
            // Each payout is credited to the journal under account id 75948, and the same amount
            // is added to the game's cash. The ids and the amount are inserted unquoted, so they
            // must be numeric strings.
            string command_string3="INSERT INTO dp3_journal (iddp2_players,iddp3_games, "+
        "iddp1_accounts,game_cycle,iddp1_fin_yr,transaction_type,amount,is_active,created_date,modified_date) "+
        "VALUES ("+PLAYER_ID+","+GAME_ID+",75948,"+GAME_CYCLE+","+YEAR_ID+",'credit',"+row["claim_amount"]+",1,'"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"');";
            SqliteManager.thisObject.insertquery(command_string3);
            commands_string="update dp3_games set cash_available = cash_available+"+row["claim_amount"]+",modified_date='"+getdbdate()+"' where iddp3_games='"+GAME_ID+"'";
            SqliteManager.thisObject.insertquery(commands_string);
            
            // This flag must be set after the cash credit. If the loop stops between the two
            // writes, the next run would pay the claim again.
            commands_string="update dp3_insurance set is_claimed=1,claim_month=8,modified_date='"+getdbdate()+"' where iddp3_insurance='"+row["iddp3_insurance"]+"'";
            SqliteManager.thisObject.insertquery(commands_string);

        }
        // The scoreboard is refreshed once, after all claims are paid, so that its claim total
        // includes them. When there are no pending claims it is not touched.
        _upd_main_scoreboard();
        }
    }
    private float _get_pig_price(string year_id,string pig_type_id)
    {
        string commands_string="SELECT rand_price FROM dp7_price WHERE iddp1_fin_yr = '"+year_id+"' AND iddp1_pig_type = '"+pig_type_id+"'   AND is_active = 1";
        Dictionary<string,string> db=SqliteManager.thisObject.getrow(commands_string);
        // Only one price row is read per year and pig type. If no active price row exists, the key
        // lookup throws.
        return float.Parse(db["rand_price"]);
    }
    void _claim_calculation(){
        // Only pigs marked dead that have an active policy with no claim yet for this cycle are
        // picked up. Filling claim_amount below takes them out of later runs.
        string commands_string="SELECT i.*,cs.weight,cs.iddp1_pig_type FROM dp3_insurance i INNER JOIN dp3_fattening cs ON " +
        " cs.iddp3_fattening = i.iddp3_fattening and cs.iddp3_games = i.iddp3_games and cs.is_dead = 1 " +
        "WHERE i.`claim_amount` IS NULL AND i.`iddp3_games` = '"+GAME_ID+"' AND i.`game_cycle` = '"+GAME_CYCLE+"' AND i.`is_active` = 1";
        
        Dictionary<int,Dictionary<string,string>> db=SqliteManager.thisObject.getallrows(commands_string);
        if(db.Count>0)
        for(int i=0;i<db.Count;i++)
        {
            Dictionary<string,string> row=db[i];
            float pig_price=_get_pig_price(YEAR_ID,row["iddp1_pig_type"]);
            // The claim is dead weight times that year's price, rounded, and never more than
            // sum_insured. Example: 80 kg at 150 gives 12000, capped to 10000 if that is the sum
            // insured.
            float claim=Mathf.Round(float.Parse(row["weight"])*pig_price);
            string commands_string2="select * from dp3_insurance where iddp3_insurance = '"+row["iddp3_insurance"]+"'";
            Dictionary<string,string> insRow=SqliteManager.thisObject.getrow(commands_string2);
            claim=claim>float.Parse(insRow["sum_insured"])?float.Parse(insRow["sum_insured"]):claim;
            string commands_string1="update dp3_insurance set claim_amount="+claim+",damage_month=8,modified_date='"+getdbdate()+"',damage=0 where iddp3_insurance='"+row["iddp3_insurance"]+"'";
            SqliteManager.thisObject.insertquery(commands_string1);
        }

    }
    public void CropHarvestingDetail_From_server()
    {
        // Claims are calculated first so that the scoreboard reads the current premiums. Claims
        // only count toward it once _claim_settlement pays them.
        _claim_calculation();
        _upd_main_scoreboard();

    }

}
