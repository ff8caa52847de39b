/*
 * Turns on the tutorial buttons and starts or resumes the guide. Start enables the buttons unless
 * a retrieved game is flagged in PlayerPrefs. tutorial_button runs only while the guide is off. It
 * marks the guide on, then picks a branch from dialouges.tutorial_mode_ or the retrieved game
 * status. Each branch shows the guider canvas and sets dialouges.cntr before calling next_btn, or
 * before playing a fixed prompt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Tutorial_btn : MonoBehaviour
{
	public static Tutorial_btn thisObject;
	public List<GameObject> BtnObj;
	public bool guider_enbal_flag = true;
	public bool once = true;
	void Awake()
	{
		thisObject = this;
	}

	// Start is called before the first frame update
	void Start()
	{
		// GetInt returns 0 when the key is missing, so a first run also enables the buttons.
		if (PlayerPrefs.GetInt("retriveGame") == 0)
		{
			ButtonEnabler();
		}
	}
	

	// Update is called once per frame
	void Update()
	{

	}
	public void tutorial_button()
	{

		if (dialouges.isGuidEnabled == false)
		{
			

			ButtonEnabler();
			dialouges.isGuidEnabled = true;
			dialouges.thisobject.cls_btn.SetActive(true);
			if (dialouges.thisobject.tutorial_mode_ == "buttons_des" || PostJSON.thisObject.retriving_game_data_GAMESTATUS == "new")
			{
				IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(true);
				dialouges.thisobject.stop_access = true;
				// A counter of 0 becomes -1 and a positive one steps back by one; a negative
				// counter stays as it is. For example, 5 becomes 4 before next_btn.
				if (dialouges.cntr == 0)
				{
					dialouges.cntr = -1;
				}
				else if (dialouges.cntr > 0)
				{
					dialouges.cntr--;
				}
				dialouges.thisobject.next_btn();
			}
			else if (dialouges.thisobject.tutorial_mode_ == "crop_planing_tutorial" || PostJSON.thisObject.retriving_game_data_GAMESTATUS == "planning")
			{
				// Once crop planning is saved as "yes", the cultivation prompt plays and the mode
				// moves on to crop_cultivation_tutorial with the counter at -1.
				if (PlayerPrefs.GetString("cropPlaning") == "yes")
				{
					IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(true);
					dialouges.thisobject.dialouge_Text.text = " ";
					StartCoroutine(dialouges.thisobject.Tell_dialouge("Now click on Cultivation button \nto start cultivation \n click ok to continue",true));
					dialouges.cntr = -1;
					dialouges.thisobject.tutorial_mode_ = "crop_cultivation_tutorial";
				}
				else if (CropPlanning.thisObject.start_crop_Planing)
				{
					IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(true);
					dialouges.thisobject.stop_access = true;
					
					// With once true the counter steps back one before next_btn; otherwise it
					// steps forward one.
					if (once)
					{
						dialouges.cntr = dialouges.cntr - 1;
					}
					else
					{
						dialouges.cntr = dialouges.cntr + 1;
					}
					dialouges.thisobject.next_btn();
				}
				else
				{
					
					IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(true);
					dialouges.thisobject.tutorial_mode_ = "buttons_des";
					// If planning has not started, the guide falls back to the button descriptions
					// at counter 8.
					dialouges.cntr = 8;
					dialouges.thisobject.stop_access = true;
					dialouges.thisobject.next_btn();
				}
			}
			else if (dialouges.thisobject.tutorial_mode_ == "crop_cultivation_tutorial" || PostJSON.thisObject.retriving_game_data_GAMESTATUS == "fattening")
			{
				IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(true);
					dialouges.thisobject.stop_access = true;
				
					// The cultivation branch always moves the counter forward one.
					dialouges.cntr = dialouges.cntr + 1;
				
				dialouges.thisobject.next_btn();
			}
			else if (dialouges.thisobject.tutorial_mode_ == "cropsHarvested")
			{
				IntilizationOfGameObjecttoJson.thiobject.guider_canvas.SetActive(true);
				dialouges.thisobject.stop_access = true;
				dialouges.thisobject.next_btn();
			}
		}
	}
	void ButtonEnabler()
	{
		for (int i = 0; i < BtnObj.Count; i++)
		{
			BtnObj[i].SetActive(true);
		}
	}
}
