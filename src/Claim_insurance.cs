using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Holds the claim rows container and the template row used by the claim popup.
/// </summary>
public class Claim_insurance : MonoBehaviour
{
    public GameObject rows_parent;
    public Transform insurance_claim_reference_row_;

    public static Claim_insurance thisObject;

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

    public void claimInsurance()
    {

        // Claims are ignored while tutorial guidance is showing, so the tutorial cannot trigger a
        // server request.
        if (!dialouges.isGuidEnabled)
        {
            PostJSON.thisObject.Get_InsuranceClaim_details_From_server();
        }
    }


    public void saveInsurance()
    {
        PostJSON.thisObject.Get_SaveInsuranceClaim_details_From_server();
    }





}
