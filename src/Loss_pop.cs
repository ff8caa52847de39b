/*
 * Shows a localized loss message with an OK button whenever the popup is enabled. OK hides the
 * farmer image and opens the new lesson game board. A coroutine can instead type out a message one
 * character at a time before showing the button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loss_pop : MonoBehaviour
{
    public string msg_="I got affected by loss \n for this cycle";
    private string str;
    public Text dialouge_Text;
    public GameObject ok_button;

    public static Loss_pop thisObject;

    public GameObject farmerimg;
    void Awake(){
        thisObject=this;
    }
    void OnEnable(){
         dialouge_Text.font=PostJSON.thisObject.get_font();
         dialouge_Text.text=PostJSON.thisObject.popup_msgs["season_end"]["loss_msg"];
         ok_button.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Builds the text one character per 0.07 s and then waits 0.3 s before showing OK, so a
    /// 10-character message takes about 1 s in all. Appending a char to a null string yields a
    /// string.
    /// </summary>
    IEnumerator Tell_dialouge(string dialougs){
        str=null;
        for(int i=0;i<dialougs.Length;i++){
           str+=dialougs[i];
           yield return new WaitForSeconds(0.07f); 
           dialouge_Text.text= string.Empty+str;
        }
        yield return new WaitForSeconds(0.3f);
        ok_button.SetActive(true);
    }
    public void Ok_button(){
        farmerimg.SetActive(false);
        lesson_board.thisObject.lesson_gameboard_new.SetActive(true);   
    }
}
