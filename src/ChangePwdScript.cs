using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Opens the change-password dialog in place of the profile dialog.
/// </summary>
public class ChangePwdScript : MonoBehaviour
{
    public GameObject changePwdDailog;
    public GameObject profileDailog;

    // Start is called before the first frame update
    void Start()
    {
        // The dialog starts hidden so only the profile is visible at first.
        changePwdDailog.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onChangePwdClick()
    {
        changePwdDailog.SetActive(true);
         profileDailog.SetActive(false);
    }
}
