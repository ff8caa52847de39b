/*
 * Settings screen that stores its choices in PlayerPrefs. Sound, video and tutorial are kept as
 * 0/1 ints, and game speed comes from PostJSON's speed_name and speed_seconds arrays, indexed by
 * the same dropdown value. The video and tutorial buttons flip private flags and swap sprites.
 * back_btn reads the three checkboxes and the speed dropdown, writes every value, then returns to
 * the main menu. Awake sets the static thisgameobject, and OnEnable reapplies the current language
 * each time the screen opens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class settings : MonoBehaviour {
    public GameObject settingCanvas;
    public GameObject main_menuCanvas;

    public Image sound_On_off_btn;
    public Image vedio_On_off_btn;
    public Image tut_on_of_btn;

    public Sprite soundOnSprite;
    public Sprite soundOffSprite;
    public Sprite vedioOnSprite;
    public Sprite vedioOffsprite;
    public Sprite tutorial_on_sprtie;
    public Sprite tutorial_off_sprtie;
    public GameObject timedropdown;


    public GameObject chk_sound;
    public GameObject chk_video;
    public GameObject chk_tutorial;

    public GameObject rad_btns;

    public static settings thisgameobject;
    public AudioSource background_sound;

    /// <summary>
    /// Both flags start true and are not loaded from PlayerPrefs, so the first press on a fresh
    /// screen always stores 0.
    /// </summary>
    bool vedioPlay_off_on = true;
    bool tutorial_off_on = true;
    [Header("Labels For Multilingual")]
    public GameObject lbl_sound;
    public GameObject lbl_sound_onoff;
    public GameObject lbl_clockconf;
    public GameObject lbl_videos;
    public GameObject lbl_video_onoff;
    public GameObject lbl_tutorial;
    public GameObject lbl_tutorial_onoff;
    public GameObject btn_save;
    public GameObject lbl_settings;

    List<string> time_options = new List<string>();
    void Awake()
    {
        thisgameobject = this;
    }
    // Use this for initialization
    void Start () {
		
	}

    void OnEnable()
    {
        settingsPageLanguage();
    }

    public void settingsPageLanguage()
    {
        PostJSON.thisObject.form_name = "frm_settings";
        PostJSON.thisObject.language_display();
    }

    public void sound_on_off_btn()
    {

        // Writes off and mutes first, then overrides with on only if the checkbox is ticked, so
        // exactly one state is stored.
        PlayerPrefs.SetInt("sound_on_off", 0);
        background_sound.mute = true;
        if (chk_sound.GetComponent<Toggle>().isOn)
        {
            PlayerPrefs.SetInt("sound_on_off", 1);
            background_sound.mute = false;
        }
    }
    /// <summary>
    /// Toggles the speed dropdown. Each opening rebuilds its options from speed_name, clearing the
    /// list first so entries are not repeated.
    /// </summary>
    public void time()
    {
        if (!timedropdown.activeSelf)
        {

            timedropdown.SetActive(true);
            time_options.Clear();
            for (int i = 0; i < PostJSON.thisObject.speed_name.Length; i++)
            {
                time_options.Add(PostJSON.thisObject.speed_name[i]);
            }
            timedropdown.GetComponent<Dropdown>().ClearOptions();
            timedropdown.GetComponent<Dropdown>().AddOptions(time_options);
        }
        else if (timedropdown.activeSelf)
        {

            timedropdown.SetActive(false);
        }
    }
	public void selected_time()
	{
		// The dropdown value indexes speed_seconds, so it needs an entry at every speed_name
		// position, e.g. value 2 stores speed_seconds[2].
		PlayerPrefs.SetString ("selectedTime", PostJSON.thisObject.speed_seconds[timedropdown.GetComponent<Dropdown>().value]);
		PlayerPrefs.SetInt("timesettings_done", 1);
	}
	public void vedio_on_off_btn()
    {
        if (vedioPlay_off_on)
        {
            vedioPlay_off_on = false;
            PlayerPrefs.SetInt("vedio_on_off", 0);

            vedio_On_off_btn.sprite = vedioOffsprite;
        }
        else
        {
            vedioPlay_off_on = true;
            PlayerPrefs.SetInt("vedio_on_off", 1);

            vedio_On_off_btn.sprite = vedioOnSprite;
        }
        // Records that the video setting has been changed at least once, whichever way it was set.
        PlayerPrefs.SetInt("vedio_settings", 1);
    }

	
	 public void tutorial_on_off_btn()
    {
        if (tutorial_off_on)
        {
            tutorial_off_on = false;
			PlayerPrefs.SetInt("tutorial_on_off", 0);

            tut_on_of_btn.sprite = tutorial_off_sprtie;
        }
        else
        {
            tutorial_off_on = true;
			PlayerPrefs.SetInt("tutorial_on_off", 1);

            tut_on_of_btn.sprite = tutorial_on_sprtie;
        }
    }
    public void back_btn()
    {
        // All three speed keys come from one dropdown value. time_val needs that speed_seconds
        // entry to be integer text for int.Parse.
        PlayerPrefs.SetString("time_disp_val", PostJSON.thisObject.speed_name[timedropdown.GetComponent<Dropdown>().value]);
        PlayerPrefs.SetString("selectedTime", PostJSON.thisObject.speed_seconds[timedropdown.GetComponent<Dropdown>().value]);
        PlayerPrefs.SetInt("time_val", int.Parse(PostJSON.thisObject.speed_seconds[timedropdown.GetComponent<Dropdown>().value]));
        PlayerPrefs.SetInt("timesettings_done", 1);

        PlayerPrefs.SetInt("sound_on_off", 0);
        background_sound.mute = true;
        if (chk_sound.GetComponent<Toggle>().isOn)
        {
            PlayerPrefs.SetInt("sound_on_off", 1);
            background_sound.mute = false;
        }
        // Video and tutorial follow the sound pattern, defaulting to 0 and set to 1 only when
        // their checkbox is ticked.
        PlayerPrefs.SetInt("vedio_on_off", 0);
		if (chk_video.GetComponent<Toggle>().isOn)
        {
            PlayerPrefs.SetInt("vedio_on_off", 1);
        }
		PlayerPrefs.SetInt ("tutorial_on_off", 0);
		if(chk_tutorial.GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("tutorial_on_off",1);
		}
        // Hides this canvas only after every preference is written.
        settingCanvas.SetActive(false);
        main_menuCanvas.SetActive(true);
    }
}
