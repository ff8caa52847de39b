/*
 * Shows or hides whichever board is in use, together with the shared plot selection list, each
 * time the down arrow is clicked. Crop planning is checked first and cultivation only if planning
 * has not started. Each board keeps its own visibility flag. If neither mode is active, the click
 * does nothing.
 */
using UnityEngine;

public class DownArrowbutton : MonoBehaviour {

	public GameObject cropPlanningBoard_bg;
	public GameObject cultivationBoard_bg;

	public static DownArrowbutton thisObject;
	/// <summary>
	/// True means the board is shown, so the first click in each mode hides it.
	/// </summary>
	bool cropPlan_board_flag_1=true;
	bool cultivate_board_flag_1=true;


	void Awake ()
	{thisObject = this;}




	void Start () {
	
	}
	

	void Update () {
	
	}

	public void downArrow_btn_clk ()
	{
		if(CropPlanning.thisObject.start_crop_Planing)
		{if(cropPlan_board_flag_1)
			{cropPlan_board_flag_1=false;
				cropPlanningBoard_bg.gameObject.SetActive (false);
				IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.gameObject.SetActive(false);
				
			}
			else if(!cropPlan_board_flag_1)
			{cropPlan_board_flag_1=true;
				
				cropPlanningBoard_bg.gameObject.SetActive (true);
				IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.gameObject.SetActive(true);
				
			}
		}
		else if(Cultivation.thisObject.CultivationFlag)
		{if(cultivate_board_flag_1)
			{cultivate_board_flag_1=false;
				cultivationBoard_bg.gameObject.SetActive (false);
				IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.gameObject.SetActive(false);
			}
			else if(!cultivate_board_flag_1)
			{cultivate_board_flag_1=true;
				
				cultivationBoard_bg.gameObject.SetActive (true);
				IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.gameObject.SetActive(true);
				
			}
		}
	}
}
