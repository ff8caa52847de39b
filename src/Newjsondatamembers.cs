using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Familybasicinfo
{
    public string player_id = PostJSON.thisObject.PLAYER_ID;
    public string no_members = Family_basic_info.thisObject.No_of_members;
    public string asc = Family_basic_info.thisObject.Asc;
    public string social_category = Family_basic_info.thisObject.SocialCategory;
    public string rural_urban = Family_basic_info.thisObject.Rural_urban;
    public string family_head = Family_basic_info.thisObject.FamilyHead;
    public string family_head_toggle = Family_basic_info.thisObject.family_head_toggle_val.ToString();
    public string aadhar_no = Family_basic_info.thisObject.aadhar_val;
    public string bankaccount_no = Family_basic_info.thisObject.bank_acc_val;
    public string bank_name = Family_basic_info.thisObject.bank_name_val;
    public string bank_branch = Family_basic_info.thisObject.bank_branch_val;
}

[System.Serializable]
public class SaveAssetDetails
{
    public string asset_id;
    public string piglet_capacity;
    public string unit;
    public string value;
    public string asset_name;
    public string ownership;
    public string watersource;
    public string profile_asset_id;
    public string player_id = PostJSON.thisObject.PLAYER_ID;
    public string game_id = PostJSON.thisObject.GAME_ID;
}

[System.Serializable]
public class SellAssetDetails
{
    public string asset_id;
    public string unit;
    public string value;
    public string asset_name;
    public string ownership;
    public string watersource;
    public string profile_asset_id;
    public string flag;
    public string player_id = PostJSON.thisObject.PLAYER_ID;
    public string game_id = PostJSON.thisObject.GAME_ID;

}
