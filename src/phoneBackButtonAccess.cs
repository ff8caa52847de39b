using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Routes the phone back button, which Unity reports as Escape, to the exit prompt.
/// </summary>
public class phoneBackButtonAccess : MonoBehaviour {
    public GameObject ExitGame_popUp;
    public GameObject exitPopUp_canvas;
    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitGame.thisobj.exit_btn();
        }
    }

    /// <summary>
    /// Both popups are hidden before quitting, and Application.Quit does nothing inside the editor.
    /// </summary>
    public void exit_popUp_yesbtn () {
        exitPopUp_canvas.SetActive (false);
		ExitGame_popUp.SetActive(false);
		Application.Quit();
	}

	public void exit_popUp_nobtn () {
        exitPopUp_canvas.SetActive (false);
		ExitGame_popUp.SetActive(false);
	}
}
