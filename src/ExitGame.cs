/*
 * Handles the exit confirmation popup. exit_btn pauses the clock and shows a translated message,
 * except while the guide is enabled. "Yes" records the clock position for the current gamestate
 * and saves the game to the server, while "No" resumes the clock and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExitGame : MonoBehaviour {
    /// <summary>
    /// These are filled by the yes handler before saving. They hold the minute, seconds and pause
    /// flag as strings, or "0", "0" and "empty" outside the fattening state.
    /// </summary>
    public  string POSTION_MINT_OF_THE_CLOCK, POSITION_SEC_OF_THE_CLOCK,stop_time_flag;
    public string gamestate;
    public GameObject exit_game_popUp;
	public static ExitGame thisobj;

        void Awake()
        {
            thisobj = this;
        }
        void Start () {
		
	}
	
	void Update () {
		
	}
    public void exit_btn()
    {
        if (!dialouges.isGuidEnabled)
        {
            if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
            {
                // The clock is paused only when its object is active, which matches the resume
                // check in exit_game_popUp_no_btn.
                Clock_.thisGameObject.stopTimeFlag = true;
            }
            thisobj.exit_game_popUp.SetActive(true);
            thisobj.exit_game_popUp.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
            thisobj.exit_game_popUp.transform.GetChild(1).GetComponent<Text>().text=PostJSON.thisObject.popup_msgs["exit_game"]["exit_msg"];
        }
    }
    public void exit_game_popUp_yes_btn()
    {
		exit_game_popUp.SetActive(false);
        if(gamestate=="fattening")
        {
            POSTION_MINT_OF_THE_CLOCK = Clock_.thisGameObject.minute.ToString();
            POSITION_SEC_OF_THE_CLOCK = Clock_.thisGameObject.seconds_.ToString();
            stop_time_flag = Clock_.thisGameObject.stopTimeFlag.ToString();
            // Stores the month counter minus one under "monthCntr".
            PlayerPrefs.SetInt("monthCntr", Clock_.thisGameObject.mnth_cntr - 1);
        }
        else if(gamestate == "planning")
        {
            POSTION_MINT_OF_THE_CLOCK = "0";
            POSITION_SEC_OF_THE_CLOCK = "0";
            stop_time_flag = "empty";

        }
        else
        {
            // Any state other than fattening or planning is rewritten to "nrml" before saving.
            gamestate = "nrml";
            POSTION_MINT_OF_THE_CLOCK = "0";
            POSITION_SEC_OF_THE_CLOCK = "0";
            stop_time_flag = "empty";

        }
        PostJSON.thisObject.save_existing_game_Onserver();
    }
    public void exit_game_popUp_no_btn()
    {
        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
        {
            Clock_.thisGameObject.stopTimeFlag = false;
        }
        exit_game_popUp.SetActive(false);
    }

}
