/*
 * Holds the crop plan state of a single land plot: the plan id, with "empty" as the default, and a
 * mapped crop id, with "-1" as the default. It also holds image and object references for the
 * selected, plotted and pest-affected crop, plus two bool flags. The static thisObject points at
 * the instance that woke most recently.
 */
using UnityEngine;
using UnityEngine.UI;

public class CropPlanId : MonoBehaviour
{
   

    public string CropPlan_Id = "empty";
    public string Mapped_crp_ID = "-1";

    public static CropPlanId thisObject;
    public Image selectedCropImageForThisLand;
    public Sprite selectedCropHighlitImage_forThisLand;
    public GameObject Plotted_crop;
    public GameObject pestEffectedCrop;

    public bool cropMapFlag;
    public bool plotFlag;
    private void Awake()
    {
        thisObject = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void SetCropPlanId(string crp_pln_id)
    {
        // Overwrites the plan id without checking it.
        CropPlan_Id = crp_pln_id;

    }
}
