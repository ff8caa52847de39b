/*
 * Fills the breed selection panel's buttons from server data whenever PostJSON signals that fresh
 * crop data has arrived. Update polls PostJSON.thisObject.filledCropData, clears it and calls
 * crpManager. crpManager gathers the panel's SelectCrop_button components and their Images, passes
 * the panel to RayCasting_to_Land and IntilizationOfGameObjecttoJson, then matches each server
 * short name against pig_name. Each match copies the server's id and names into a button, along
 * with local sprites and a prefab. Awake stores the instance in the static thisObject.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;


[System.Serializable]
public class CropManager : MonoBehaviour
{	public SelectCrop_button[] CropsButton_script;
	
	public Image[] cropButtons;
	
	public Sprite[] CropButtonImages_sprite;
	
	public Text[] Crop_button_Text;
	
	public Sprite[] pigs_selection_btn_nrmlImages;
	
	public Sprite[] pigs_selection_HilitedImages_sprite;
	
	public GameObject[] pig_types;
	
	public string[] pig_name;
	
	public Image Map_button;
	
	public Text Map_button_text;
	
	public GameObject pig_selection_panel;
	
	/// <summary>
	/// Assigned in Awake, so it holds whichever instance woke last.
	/// </summary>
	[System.NonSerialized] public static CropManager thisObject;
	
	public virtual void Awake()
	{
		thisObject = this;
	}
	
	public virtual void crpManager()
	{
		// Passing true includes inactive children, so hidden buttons are found too; hierarchy
		// order fixes which button gets index i.
		CropsButton_script = pig_selection_panel.GetComponentsInChildren<SelectCrop_button>(true);
		// cropButtons[i] is the Image on the same object as CropsButton_script[i].
		cropButtons = System.Array.ConvertAll(CropsButton_script, b => b.GetComponent<Image>());

		// These are plain member reads on static singletons, so a null instance there throws
		// before any button is filled.
		RayCasting_to_Land.thisGameObject.cropbuttonsPannel = pig_selection_panel;
		IntilizationOfGameObjecttoJson.thiobject.cropPannelButton = pig_selection_panel;
		IntilizationOfGameObjecttoJson.thiobject.cropPannelbutton = pig_selection_panel;
		
		// For each server breed i, finds local slot j with the same short name; button i takes
		// data from server row i and sprites and prefab from local slot j. The sprite and prefab
		// arrays need at least pig_name.Length entries.
		for (var i = 0; i < PostJSON.thisObject.crop_id.Length; i++) {
			for (var j = 0; j < pig_name.Length
			; j++) {
				if(PostJSON.thisObject.short_name[i] == pig_name[j]) {
					// durp_flag is only ever set here, never cleared, so it stays true across
					// later rebuilds.
					if (PostJSON.thisObject.short_name[i] == "DURP") {
						PostJSON.thisObject.durp_flag = true;
					}
					// Buttons are indexed by server row, so there must be at least as many buttons
					// and texts as rows in crop_id. For example, server row 0 "DURP" matching
					// pig_name[2] gives button 0 the sprites and prefab from slot 2.
					CropsButton_script[i].crop_id = PostJSON.thisObject.crop_id[i];
					CropsButton_script[i].cropName = PostJSON.thisObject.crop_name[i];
					CropsButton_script[i].crop_shrtName = PostJSON.thisObject.short_name[i];
					// A row with no matching local name leaves its button and text in whatever
					// state they already had.
					Crop_button_Text[i].enabled = true;
					Crop_button_Text[i].text = PostJSON.thisObject.crop_name[i];
					cropButtons[i].sprite = pigs_selection_btn_nrmlImages[j];
					cropButtons[i].enabled = true;
					CropsButton_script[i].crop_highlit_image =  pigs_selection_HilitedImages_sprite[j];
					CropsButton_script[i].crop_nrml_image = pigs_selection_btn_nrmlImages[j];
					CropsButton_script[i].crop = pig_types[j];
				}
			}
		}
	}
	
	public virtual void Update()
	{
		if (PostJSON.thisObject.filledCropData == true) {
			// Clearing the flag first means each time it is raised triggers exactly one rebuild.
			PostJSON.thisObject.filledCropData = false;
			crpManager() ;
		}
	}
	
	public virtual void plotStausWithCrop( string selectedPlot_, GameObject PlotSelected)
	{
		switch(selectedPlot_) {
		case "Plot_1":
			break;
		case "Plot_2":
			break;
		case "Plot_3":
			break;
		case "Plot_4":
			break;
		}	
	}
	
	public virtual void apply_nrmlImages_to_crp(string selectedPlot_)
	{
		// Names outside the four listed fall through and do nothing.
		switch(selectedPlot_) {
		case "Plot_1":
			appply_nrml_Images();
			break;
		case "Plot_2":
			appply_nrml_Images();
			break;
		case "Plot_3":
			appply_nrml_Images();
			break;
		case "Plot_4":
			appply_nrml_Images();
			break;
		}
	}
	
	public virtual void appply_nrml_Images()
	{
	}
	
	public virtual void Main(){}
}
