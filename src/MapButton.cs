using UnityEngine;
using UnityEngine.UI;

public class MapButton : MonoBehaviour
{
    public bool MAPFLAG;
    public static MapButton thisObject;
    public Image selectedCrop;
    public string selectedCrop_id;
    public GameObject selectedPlot;
    public string plotName;
    public string CropPlanId_;
    public bool changeImage_toHighlit_Flag;
    public bool changeImage_tonrml_Flag;
    public Text map_button_Text;

    //popup for the mapping map to crop or not
    public GameObject CrpPlanPopUP;
    public bool crp_planPopUp_yesbuttonhit_flag;
    public bool crp_planPopUp_Nobuttonhit_flag;
    public GameObject MapdeletButton;
    public Text MapdeletButton_Text;

    public Text successfull_notsuccessfull_popUps;
    void Awake(){
        thisObject=this;
    } 

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void map_button()
    {
        map_button_Text.enabled=false;
        // Hides the button's label and image together; the "yes" answer brings both back.
        GetComponent<Image>().enabled=false;
    }
    public void selected_plot(string crp_pln_id)
    {
        selectedPlot.GetComponent<CropPlanId>().SetCropPlanId(crp_pln_id);
        
    }
    // all this function are assagined to the yes and NO button of the popup
    public void crpPlanPopUp_yesbutton(){
        // These flags are only set here; other scripts are expected to read and reset them.
        crp_planPopUp_yesbuttonhit_flag=true;
        map_button_Text.enabled=true;
        GetComponent<Image>().enabled=true;
        
        changeImage_tonrml_Flag=true;
        MapdeletButton.SetActive(false);
        CrpPlanPopUP.SetActive(false);

    }
    public void crpPlanPopUp_nobutton(){
        crp_planPopUp_Nobuttonhit_flag=true;
        map_button_Text.enabled=false;
        GetComponent<Image>().enabled=false;
        CrpPlanPopUP.SetActive(false);
    }
    // Called when deletd the Map from the plot
    public void deletdMapFromPlot(){
        
        MapdeletButton.SetActive(false);
        // Clears the plot: "empty" as the plan id and "-1" as the mapped crop id, with the map
        // flag off.
        selectedPlot.GetComponent<CropPlanId>().SetCropPlanId("empty");
        selectedPlot.GetComponent<CropPlanId>().cropMapFlag=false;
        selectedPlot.GetComponent<CropPlanId>().Mapped_crp_ID="-1";        
        changeImage_tonrml_Flag=true;
        
    }

}
