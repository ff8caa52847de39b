using UnityEngine;
using UnityEngine.UI;

public class Policy_btn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void policy_btn()
    {
        IntilizationOfGameObjecttoJson.thiobject.Insurance_policy_canvas.SetActive(true);
    }

    /// <summary>
    /// Going back hides the policy text screen and shows the insurance form again.
    /// </summary>
    public void back_btn_policyTextsreen_to_insurance_form()
    {
        IntilizationOfGameObjecttoJson.thiobject.Insurance_policy_canvas.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.InsuranceForm.SetActive(true);
    }
}
