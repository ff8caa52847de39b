/*
 * Shows the end-of-season profit dialogue. Each time the object is enabled, the text gets the
 * language font and the "profit_msg" popup message, and the OK button appears. Pressing OK hides
 * the farmer image and opens the lesson game board.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Profit_pop : MonoBehaviour
{
    private string str;
    public Text dialouge_Text;
    public GameObject ok_button;
    public static Profit_pop thisObject;

    public GameObject farmerimg;

    public string msg_ = "Wow i got profit at \n this cycle";

    private void Awake()
    {
        thisObject = this;
    }

    private void OnEnable()
    {
        dialouge_Text.font = PostJSON.thisObject.get_font();
        dialouge_Text.text = PostJSON.thisObject.popup_msgs["season_end"]["profit_msg"];
        ok_button.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Types the string one character every 0.07 s, then shows OK 0.3 s later, so a 10-character
    /// line takes about 1 s.
    /// </summary>
    IEnumerator Tell_dialouge(string dialougs)
    {
        str = null;
        for (int i = 0; i < dialougs.Length; i++)
        {
            str += dialougs[i];
            yield return new WaitForSeconds(0.07f);
            dialouge_Text.text = string.Empty + str;
        }

        yield return new WaitForSeconds(0.3f);
        ok_button.SetActive(true);
    }

    public void Ok_button()
    {
        farmerimg.SetActive(false);
        lesson_board.thisObject.lesson_gameboard_new.SetActive(true);
    }
}
