/*
 * Checks network reachability every frame and drives a no-connection popup from it. Carrier data
 * or local network counts as online and hides the popup and its canvas; any other state shows
 * them, but only the first time, with text from PostJSON.thisObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Mono.Data.Sqlite;

public class CheckInternet : MonoBehaviour
{
	private bool internet_is_Available;
	public GameObject internetPopUp;
	public GameObject internetCanvas;
	/// <summary>
	/// Set false on the first offline frame and never reset, so the popup appears at most once.
	/// </summary>
	private bool flag = true;
	public void Start()
	{
		internetPopUp.SetActive(false);
	}
	private void Update()
	{
		switch (Application.internetReachability)
		{
			// Hiding every online frame also closes a popup left open when the connection returns.
			case NetworkReachability.ReachableViaCarrierDataNetwork: internet_is_Available = true; internetPopUp.SetActive(false); internetCanvas.SetActive(false);
				break;
			case NetworkReachability.ReachableViaLocalAreaNetwork:  internet_is_Available = true; internetPopUp.SetActive(false); internetCanvas.SetActive(false);
				break;
			default: internet_is_Available = false;
				break;
		}
		if (!internet_is_Available)
			InternetIsNotAvailable();

	}
	private void InternetIsNotAvailable()
	{
		if (flag)
		{
			flag = false;
			internetCanvas.SetActive(true);
			internetPopUp.SetActive(true);
			// The second child's Text takes the shared font and the "con_msg" entry of
			// "internet_popup".
			internetPopUp.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.font;
			internetPopUp.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["internet_popup"]["con_msg"];
			Debug.Log("Please connect to Internet.Internet connection is not found on your device");
		}
	}

	public void internetPopUp_Ok_button()
	{
		// Because flag stays false, later offline frames won't reopen it.
		internetCanvas.SetActive(false);
		internetPopUp.SetActive(false);
	}
}
