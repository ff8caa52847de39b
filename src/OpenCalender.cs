/*
 * Shows a calendar canvas on demand and, when it closes, copies the date held by
 * Calendar.thisObject into a date-of-birth input field. opnencalender only turns the canvas on.
 * closecalender shrinks the calendar, hides the canvas, logs the date parts and writes the
 * formatted text.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenCalender : MonoBehaviour {
    public GameObject calender_canvas;
    public GameObject dob_inputfield;
    public string day,month,year;
    // Start is called before the first frame update
    void Start () {
        
    }

    // Update is called once per frame
    void Update () {

    }

    public void opnencalender () {
        calender_canvas.SetActive (true);
    }

    public void closecalender () {
        Calendar.thisObject.Shrink ();
        calender_canvas.SetActive (false);
        print ("date picked :- " + Calendar.thisObject.SelectedDate.DayOfYear);
        print ("date picked :- " + Calendar.thisObject.SelectedDate.DayOfWeek);
        print ("month :- " + Calendar.thisObject.SelectedDate.Month);
        print ("year :- " + Calendar.thisObject.SelectedDate.Year);
        print ("day :- " + Calendar.thisObject.SelectedDate.Day);
        print ("Selected date :- " + Calendar.thisObject.SelectedDate.Day+"/"+Calendar.thisObject.SelectedDate.Month+"/"+Calendar.thisObject.SelectedDate.Year);
        // Day and month below 10 get a leading zero, while the year is written as it is. So 5
        // March 2001 becomes "05/03/2001" and 12 November 2001 stays "12/11/2001". The padded
        // values are also kept in the public day and month fields.
        if(Calendar.thisObject.SelectedDate.Day >= 1 && Calendar.thisObject.SelectedDate.Day <= 9){
            day = "0"+Calendar.thisObject.SelectedDate.Day.ToString();
        }else{
            day = Calendar.thisObject.SelectedDate.Day.ToString();
        }
        if(Calendar.thisObject.SelectedDate.Month >= 1 && Calendar.thisObject.SelectedDate.Month <= 9){
            month = "0"+Calendar.thisObject.SelectedDate.Month.ToString();
        }else{
            month = Calendar.thisObject.SelectedDate.Month.ToString();
        }

        dob_inputfield.GetComponent<InputField> ().text = string.Empty+day+"/"+month+"/"+Calendar.thisObject.SelectedDate.Year;
    }
}
