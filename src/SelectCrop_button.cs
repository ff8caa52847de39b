/*
 * Lets a crop button assign its crop to the plot currently selected through MapButton. select_crop
 * looks up cropName in PostJSON's crop_name list and acts only on a match. If the plot has no crop
 * mapped yet, it writes the crop id to PostJSON and to the plot's CropPlanId, shows the
 * highlighted image on the plot and opens the count popup. It then passes the crop object to
 * RayCasting_to_Land and starts the season-warning coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



[System.Serializable]
public class SelectCrop_button : MonoBehaviour
{
	[NonSerialized]
	public static bool crop_selected;
	[NonSerialized]
	public static string crnt_season;
	public Text PopUptext;
	public bool SeasonnalFlag=true;
	[NonSerialized]
	public static bool once= true;
	[NonSerialized]
	public static SelectCrop_button thisGameObject;
    public string crop_id;
    public Sprite crop_highlit_image;
    public Sprite crop_nrml_image;
	public string cropName;
	public string crop_shrtName;
	public GameObject crop;
    public Sprite selectedCrop;
    public bool excutedUpdate=false;
	// Start is called before the first frame update
	
    public virtual void Awake()
    {
		// Each instance overwrites this static field, so with several buttons it refers to
		// whichever one ran Awake last.
		thisGameObject=this;
    }	

	public virtual void Start()
    {
		
    }

    public virtual void setHighLitImage()
    {
	    GetComponent<Image>().sprite=crop_highlit_image;
    }  

	// Update is called once per frame
	public virtual void Update()
	{
		
	}

   
        
	public virtual void select_crop(GameObject crop_)
	{
		
		// Only the first entry equal to cropName is acted on; if none matches, nothing is assigned
		// and only the season check below runs.
		for(int w=0;w<PostJSON.thisObject.crop_name.Length;w++)
		{
				if(PostJSON.thisObject.crop_name[w]==this.cropName)
				{
					// When the plot's cropMapFlag is already set, the plot keeps its current crop
					// and only the selection flags below change.
					if(!MapButton.thisObject.selectedPlot.GetComponent<CropPlanId>().cropMapFlag)
					{
						PostJSON.thisObject.PIG_TYPE_ID=crop_id;
						
						MapButton.thisObject.selectedPlot.GetComponent<CropPlanId>().Plotted_crop=crop;
						MapButton.thisObject.selectedPlot.GetComponent<CropPlanId>().Mapped_crp_ID=crop_id;
						MapButton.thisObject.selectedPlot.GetComponent<CropPlanId>().selectedCropImageForThisLand.sprite=crop_highlit_image;
						MapButton.thisObject.selectedPlot.GetComponent<CropPlanId>().selectedCropImageForThisLand.enabled=true;

						IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_at_planing.SetActive(true);
					}
					crop_selected=true;
					// Because this is set before the coroutine starts, a matched crop never shows
					// the season popup; it appears only when no name matched and SeasonnalFlag was
					// already false.
					SeasonnalFlag=true;
					RayCasting_to_Land.thisGameObject.crop = crop_;		
					break;
				}
		}StartCoroutine( check_season_flag());
	}

	/// <summary>
	/// Shows the warning with the static crnt_season for 2.5 seconds, then hides it; when
	/// SeasonnalFlag is true it ends at once without touching the text.
	/// </summary>
	public virtual IEnumerator  check_season_flag()
	{
	if(!SeasonnalFlag)						
		{
			PopUptext.enabled=true;
			PopUptext.text="This is a "+crnt_season+" you cannot grow other season crop";
			yield return new WaitForSeconds(2.5f);
			PopUptext.enabled=false;
		}
	}
	
	public virtual string  getCrntSeasson()
	{
		return crnt_season;
	}
	
    	
}
