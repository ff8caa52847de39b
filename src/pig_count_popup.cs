/*
 * Checks the pig count typed into the planning popup for one shed. If it lies between 1 and that
 * shed's limit, the code stores it, requests a crop plan from the server and closes the popup.
 * no_of_pig_per_shed_indx picks the shed, and the limit is the string at the same index of
 * PostJSON's num_of_piglet_each_plot. Bad input instead shows an error from popup_msgs in the font
 * from get_font. The static isPigDetailsFromInput is set false in Start and turns true after an
 * accepted entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class pig_count_popup : MonoBehaviour {
    // Start is called before the first frame update
    void Start () {
        isPigDetailsFromInput = false;
    }
    public static pig_count_popup thisObject;
    void Awake () {
        thisObject = this;
    }
    public GameObject pig_cnt_txt;
    public InputField pig_cnt;
    public Text pig_plannin_no_of_pig_text, error_text_pig_cnt_popup;
    public Text shedTxt, shedNoTxt;
    public static bool isPigDetailsFromInput;
    // Update is called once per frame
    void Update () {

    }
    public void clos_poup () {
        IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_at_planing.SetActive (false);
    }
    
    public void pig_count_input () {
        error_text_pig_cnt_popup.enabled = false;
        int n;
        // int.Parse throws if the limit string is not a whole number. With a limit of 10, "7" is
        // accepted, while "12" and "0" show errors.
        int max_pigs_per_shed = int.Parse(PostJSON.thisObject.num_of_piglet_each_plot[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx]);
		if (pig_cnt.text != string.Empty) {
			if(int.TryParse(pig_cnt.text, out n)){
				if (int.Parse (pig_cnt.text) >= 1 && int.Parse (pig_cnt.text) <= max_pigs_per_shed) {
					// The count is kept both as an int and as the typed text, at the same shed
					// index.
					IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed [IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx] = int.Parse (pig_cnt.text);
					IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str [IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx] = pig_cnt.text;
					isPigDetailsFromInput = true;    
					PostJSON.thisObject.get_CropPlan_fromServer();
					pig_plannin_no_of_pig_text.text = pig_cnt.text;
					error_text_pig_cnt_popup.enabled = false;
					error_text_pig_cnt_popup.text = string.Empty;
					clos_poup ();
					// once_tut_crop_btn lets the crop planning tutorial step run only for the
					// first accepted count. If no_btn_mesg_flag is set, it opens the guider canvas
					// and sets the dialogue counter to 4 before advancing.
					if (IntilizationOfGameObjecttoJson.once_tut_crop_btn) {
							IntilizationOfGameObjecttoJson.once_tut_crop_btn = false;
						if (dialouges.thisobject.no_btn_mesg_flag) {
							IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive (true);
							dialouges.thisobject.tutorial_mode_ = "crop_planing_tutorial";
							dialouges.cntr = 4;
							dialouges.thisobject.stop_access = true;
							dialouges.thisobject.next_btn ();
						} else {
							dialouges.thisobject.tutorial_mode_ = "crop_planing_tutorial";
						}
					}
				}else if(int.Parse (pig_cnt.text) > max_pigs_per_shed){
					error_text_pig_cnt_popup.enabled = true;
					error_text_pig_cnt_popup.font = PostJSON.thisObject.get_font();
                    // Language id "1" puts the limit after the message and "2" puts it before. Any
                    // other id leaves the earlier text in the now visible error label.
                    if(PostJSON.thisObject.gbl_lang_id == "1"){
                        error_text_pig_cnt_popup.text = PostJSON.thisObject.popup_msgs["err_msg"]["pig_less"]+max_pigs_per_shed;
                    }else if(PostJSON.thisObject.gbl_lang_id == "2"){
                        error_text_pig_cnt_popup.text = max_pigs_per_shed+PostJSON.thisObject.popup_msgs["err_msg"]["pig_less"];
                    }	
				}else if(int.Parse (pig_cnt.text) < 1){
					error_text_pig_cnt_popup.enabled = true;
					error_text_pig_cnt_popup.font = PostJSON.thisObject.get_font();
					error_text_pig_cnt_popup.text = PostJSON.thisObject.popup_msgs["err_msg"]["pig_more"];
				}
			}else{
					// Text that is not a whole number, such as "abc" or a value beyond int range,
					// shows the "pig_count" message and leaves the shed's count as it was.
					error_text_pig_cnt_popup.enabled = true;
					error_text_pig_cnt_popup.font = PostJSON.thisObject.get_font();
					error_text_pig_cnt_popup.text = PostJSON.thisObject.popup_msgs["err_msg"]["pig_count"];
			}
        } else {
            error_text_pig_cnt_popup.enabled = true;
            error_text_pig_cnt_popup.font = PostJSON.thisObject.get_font();
            error_text_pig_cnt_popup.text = PostJSON.thisObject.popup_msgs["err_msg"]["pig_count"];
        }
    }
    /// <summary>
    /// Clears the field whenever the popup is shown.
    /// </summary>
    public void OnEnable () {
        pig_cnt.text = string.Empty;
    }
}
