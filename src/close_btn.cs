using UnityEngine;
using UnityEngine.UI;

public class close_btn : MonoBehaviour
{
    public GameObject closBtn;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Hides the popup this button belongs to.
    /// </summary>
    public void clse_btn()
    {
        closBtn.SetActive(false);
       
    }

    public void claimsavepopup_ok(GameObject go)
    {
        // Goes over the table's own rows only, so the kept rows keep their cells.
        foreach (Transform row in Claim_insurance.thisObject.rows_parent.transform)
        {
            // The header and the first template row are kept; all generated claim rows are
            // destroyed.
            if (row.gameObject.name != "Row_cloums_name" && row.gameObject.name != "Row1")
            {
                Destroy(row.gameObject);
            }
        }
        // Points the row reference back at the template so the next claim list builds from it.
        IntilizationOfGameObjecttoJson.thiobject.insurance_refernce_row = Claim_insurance.thisObject.insurance_claim_reference_row_;
        go.SetActive(false);
        closBtn.SetActive(false);
    }

}
