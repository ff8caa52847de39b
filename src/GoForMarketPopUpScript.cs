/*
 * Handles the OK press on the go-to-market popup: it hides the popup, opens the market, then sets
 * the shared tutorial mode to "cropsHarvested" on every path, clearing a static one-time flag the
 * first time through.
 */
using UnityEngine;

public class GoForMarketPopUpScript : MonoBehaviour
{
    public bool once_tuto = true;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void go_for_market_ntn_OK_btn()
    {
        IntilizationOfGameObjecttoJson.thiobject.Gor_forMarketPopUp.SetActive(false);
        Market.thisObject.market_button();
        // The static flag is shared across instances, so only the first press ever clears it; the
        // resulting tutorial mode is identical either way.
        if (IntilizationOfGameObjecttoJson.once_tut_go_for_Market == true)
        {
            IntilizationOfGameObjecttoJson.once_tut_go_for_Market = false;
            if (dialouges.thisobject.no_btn_mesg_flag == true)
            {

                dialouges.thisobject.tutorial_mode_ = "cropsHarvested";
            }
            else
            {
                dialouges.thisobject.tutorial_mode_ = "cropsHarvested";
            }

        }
        else
        {
            dialouges.thisobject.tutorial_mode_ = "cropsHarvested";
        }
    }
}
