using UnityEngine;
using UnityEngine.UI;

public class ChangePwdForLoginScript : MonoBehaviour {

    /// <summary>
    /// Hidden at start and shown only through onChangePwdBtnClick.
    /// </summary>
    public GameObject changePwdDailog;

    // Use this for initialization
    void Start () {

        changePwdDailog.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void onChangePwdBtnClick()
    {
        changePwdDailog.SetActive(true);
    }

}
