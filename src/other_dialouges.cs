/*
 * Each time the object is enabled, types one of the msg lines into dialouge_Text letter by letter,
 * then hides the farmer image and shows the lesson game board. The static index picks the line;
 * with the default array it must be 0 or 1, or the lookup throws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class other_dialouges : MonoBehaviour {
    private string str;
    public string[] msg = new string[] {"Wow i got profit at \n this season", "I got affected by loss \n for this season"};
    public Text dialouge_Text;
    public static int index;
    public static other_dialouges thisObject;
    public GameObject farmerimg;
    // Start is called before the first frame update
    void Awake () {
        thisObject = this;
    }
    private void OnEnable () {
        StartCoroutine (Tell_dialouge (msg[index]));

    }

    // Update is called once per frame
    void Update () {

    }

    private IEnumerator Tell_dialouge (string dialougs) {
        str = null;
        // Each letter appears after a 0.09 s wait, so a 30-letter line takes about 2.7 s.
        for (int i = 0; i < dialougs.Length; i++) {
            str = str + dialougs[i];
            yield return new WaitForSeconds (0.09f);
            dialouge_Text.text = string.Empty + str;
        }
        farmerimg.SetActive(false);
        IntilizationOfGameObjecttoJson.thiobject.lesson_gameboard.SetActive(true);
    }
}
