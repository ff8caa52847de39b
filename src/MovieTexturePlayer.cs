/*
 * Hands control back to the game once a video ends. On mobile it forces landscape, plays the named
 * ".mp4" full screen through Unity's Handheld API, then a coroutine waits one frame, hides this
 * object and passes the caller tag to IntilizationOfGameObjecttoJson.video_mobile. On desktop,
 * Wait_till_vedio_plays waits a given number of seconds and does the same through video_desktop.
 * Awake stores the instance in the static thisObject.
 */
using TeldaVel.MoviePlayer.Utility;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class MovieTexturePlayer : MonoBehaviour {
    public AudioSource audioSource;
    public static MovieTexturePlayer thisObject;
    public string priviosVedioname;
    public bool playOnStart = true;

    public FullScreenMovieControlMode controlMod = FullScreenMovieControlMode.Hidden;

    public FullScreenMovieScalingMode scalingMod = FullScreenMovieScalingMode.Fill;

    public void Awake()
    {
        thisObject = this;
    }

    /// <summary>
    /// Puts up the blocking image and hides the cultivation board and the plot selection list.
    /// </summary>
    public void Play_vedio(bool audioplay, string callfrm)
    {
        IntilizationOfGameObjecttoJson.thiobject.block_image.SetActive(true);
        DownArrowbutton.thisObject.cultivationBoard_bg.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.plotSelectioList.gameObject.SetActive(false);
    }

    public void Play_vedio_inMobile(string  vedioFilename, string call_frm_)
	{
        Screen.orientation = ScreenOrientation.Landscape;
        // The ".mp4" extension is appended here, so callers pass the bare file name.
        Handheld.PlayFullScreenMovie(vedioFilename + ".mp4", Color.black, controlMod, scalingMod);
        StartCoroutine (Wait_till_vedio_plays_completely_in_mobile (call_frm_));
	}


    public IEnumerator Wait_till_vedio_plays_completely_in_mobile(string call_frm_)
	{
		yield return new WaitForEndOfFrame ();
		// Deactivating this object stops any later coroutine steps, but the rest of this step
		// still runs. If anything throws, its message is shown in the test popup instead.
		try{
             this.gameObject.SetActive(false);
            IntilizationOfGameObjecttoJson.thiobject.video_mobile(call_frm_);
		}
        catch (System.Exception a)
        {
            IntilizationOfGameObjecttoJson.thiobject.test_popup.SetActive(true);
            IntilizationOfGameObjecttoJson.thiobject.test_popup_text.GetComponent<Text>().text = a.Message;
        }
	}

    public IEnumerator Wait_till_vedio_plays(float wait_till, string call_frm_)
    {
        // wait_till is in seconds. The blocking image stays up until that wait has passed.
        yield return new WaitForSeconds(wait_till);
        this.gameObject.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.block_image.SetActive(false);  
		IntilizationOfGameObjecttoJson.thiobject.video_desktop (call_frm_);
    }
}
