/*
 * Turns server-reported pig sickness and death events into scene changes and popups for up to
 * eight pig sheds. Update watches the game clock and, once for each month index from 0 to 7 while
 * GudPratice.procrument_applied is true, asks PostJSON to fetch that month's event. From index 1
 * on, it also asks Newpostjson for market prices. The handlers externalAttack_dead and
 * externalAttack_sickness read the fields PostJSON filled, find the pig in pigharvest by shed text
 * and tag number, play the alert, and pause the clock through Clock_.stopTimeFlag until an OK
 * handler or a no-match check clears it. Other methods write shed boards on Cultivation and
 * restore medicated pigs, and the static thisObject lets other scripts reach the instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using Newtonsoft.Json.Linq;

/// <summary>
/// A MonoBehaviour whose public fields are set in the Unity inspector. The handlers index
/// pigharvest, flags and rot_value and use the popups and audio source with no null checks, so all
/// of them must be assigned before these methods run.
/// </summary>
public class ExternalAttacks : MonoBehaviour
{
    public GameObject Grop_of_Pest;
    /// <summary>
    /// OnEnable sets these four back to true each time the component is enabled.
    /// </summary>
    public bool flag_1 = true;
    public bool flag_2 = true;
    public bool flag_3 = true;
    public bool flag_4 = true;
    /// <summary>
    /// Holds text "1" to "8", written only by Update right before ExternalAttack_FromServer, so it
    /// names the month of the most recent request. Until the first request it keeps whatever value
    /// it started with.
    /// </summary>
    public string month;
	/// <summary>
	/// Set in Awake. If the scene holds more than one ExternalAttacks, the one whose Awake runs
	/// last is the one kept here.
	/// </summary>
	public static ExternalAttacks thisObject;
	/// <summary>
	/// Unmuted at the start of every alert and muted again by stopPlayin_alert_sound, so it stays
	/// muted between alerts.
	/// </summary>
	public AudioSource external_attack_alert_aud_srce;
	/// <summary>
	/// Its length sets when the mute happens: length minus 3 seconds after the alert starts.
	/// </summary>
	public AudioClip alert_clip;
	/// <summary>
	/// Index n holds Shed n+1: "Shed 1" reads pigharvest[0] and "Shed 8" reads pigharvest[7], so
	/// eight entries are needed for all sheds. Each entry needs a Cropharvesting component, and
	/// each of its crops needs pig_tag and PigMovement components and at least two child objects,
	/// child 0 and child 1.
	/// </summary>
	public GameObject[] pigharvest;
	/// <summary>
	/// One entry per month index, read and cleared by Update. An entry that starts as false skips
	/// that month's requests entirely.
	/// </summary>
	public bool[] flags;

	/// <summary>
	/// Its active state also serves as a signal: externalAttack_dead and externalAttack_sickness
	/// read activeSelf after matching to decide whether the clock must resume.
	/// </summary>
	public GameObject external_attack_alert_dead_popup;
	public Text external_attack_alert_dead_popup_text;

	/// <summary>
	/// Shown by externalAttack_sickness and hidden here only by sick_popup_ok_btn.
	/// </summary>
	public GameObject external_attack_alert_sick_popup;
	public Text external_attack_alert_sick_popup_text;

	/// <summary>
	/// Angles in degrees for the dead pig's X rotation. Only the first two entries are used, each
	/// chosen with equal chance; later entries are never read.
	/// </summary>
	public int[] rot_value;

	/// <summary>
	/// HideInInspector keeps it off the inspector while it stays public and serialized. It is
	/// compared with "yes" exactly; any other value makes sheds 1 to 4 skip the dead popup.
	/// </summary>
	[HideInInspector]
	public string pigAvlbl;

	int a;
	/// <summary>
	/// Receives TryParse's number only so TryParse can act as a check; the stored value is not
	/// read, and int.Parse parses the same text again.
	/// </summary>
	int temp;

	/// <summary>
	/// Holds the last pig marked sick by externalAttack_sickness. If several pigs match, each is
	/// changed, and only the last stays referenced.
	/// </summary>
	GameObject sick_pig;
	/// <summary>
	/// Holds the last pig restored by make_pig_sickness_to_healthy.
	/// </summary>
	GameObject healthy_pig;

	/// <summary>
	/// Awake runs before any Start in the scene, so scripts that reach ExternalAttacks.thisObject
	/// from their own Start find it already set.
	/// </summary>
	private void Awake()
    {
		thisObject = this;
	}

	private void Start()
    {
        
    }
    /// <summary>
    /// The flags array is not reset here, so month events that already fired stay fired after the
    /// component is disabled and enabled again.
    /// </summary>
    private void OnEnable()
    {
        flag_1 = true;
        flag_2 = true;
        flag_3 = true;
        flag_4 = true;
    }

    /// <summary>
    /// Polled every frame. The branches form one else-if chain on curent_month, so at most one runs
    /// per frame. A branch needs procrument_applied to be true while its month is current. If it
    /// stays false for that whole month, the flag stays true, but no later month index reaches it,
    /// so that month's event is never requested. Index 0 requests only the event; indices 1 to 7
    /// also request market prices. A month index above 7 matches no branch.
    /// </summary>
    private void Update()
    {
        // Event checks run only while the clock object is shown, no season close is in progress
        // and time is not paused. A sick or dead popup sets stopTimeFlag, so no new month request
        // can start while one is on screen.
        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf && IntilizationOfGameObjecttoJson.thiobject.season_cls == false && Clock_.thisGameObject.stopTimeFlag == false)
        {
            // Each month index fires once, because its entry in flags is cleared before the
            // request. flags needs at least 8 entries (indices 0 to 7), or indexing throws once
            // curent_month reaches a missing index.
            if (Clock_.thisGameObject.curent_month == 0 && flags[0] == true && GudPratice.thisObject.procrument_applied)
            {
				// This repeats the outer procrument_applied test, so it is always true here. The
				// request is still gated on procurement having been applied.
				if (GudPratice.thisObject.procrument_applied)
				{
                    flags[0] = false;
					// month holds the 1-based month number as text, one more than curent_month.
					// For example, curent_month 0 sends "1".
					month = "1";
					// The server reply is handled outside this file. externalAttack_dead,
					// externalAttack_sickness and the board updates below read the fields it fills
					// on PostJSON.
					PostJSON.thisObject.ExternalAttack_FromServer();
				}
			}
            else if (Clock_.thisGameObject.curent_month == 1 && flags[1] == true && GudPratice.thisObject.procrument_applied)
            {
				if (GudPratice.thisObject.procrument_applied)
				{
					flags[1] = false;
					month = "2";
					PostJSON.thisObject.ExternalAttack_FromServer();
				}
                // This runs in the same frame as the event request. It sits inside the outer test,
                // which already cleared flags[1] above, so it happens once per month.
                Newpostjson.thisObject.getmarketprice_fromserver();
            }
            else if (Clock_.thisGameObject.curent_month == 2 && flags[2] == true && GudPratice.thisObject.procrument_applied)
            {
				// This and the later branches repeat the month-2 branch with the next flags index
				// and month text. For example, curent_month 2 clears flags[2] and sends "3", and
				// curent_month 7 clears flags[7] and sends "8".
				if (GudPratice.thisObject.procrument_applied)
				{
					flags[2] = false;
					month = "3";
					PostJSON.thisObject.ExternalAttack_FromServer();
				}
                Newpostjson.thisObject.getmarketprice_fromserver();
            }
            else if (Clock_.thisGameObject.curent_month == 3 && flags[3] == true && GudPratice.thisObject.procrument_applied)
            {
				if (GudPratice.thisObject.procrument_applied)
				{
					flags[3] = false;
					month = "4";
					PostJSON.thisObject.ExternalAttack_FromServer();
				}
                Newpostjson.thisObject.getmarketprice_fromserver();
            }
            else if (Clock_.thisGameObject.curent_month == 4 && flags[4] == true && GudPratice.thisObject.procrument_applied)
            {
				if (GudPratice.thisObject.procrument_applied)
				{
					flags[4] = false;
					month = "5";
					PostJSON.thisObject.ExternalAttack_FromServer();
				}
                Newpostjson.thisObject.getmarketprice_fromserver();
            }
            else if (Clock_.thisGameObject.curent_month == 5 && flags[5] == true && GudPratice.thisObject.procrument_applied)
            {
				if (GudPratice.thisObject.procrument_applied)
				{
					flags[5] = false;
					month = "6";
					PostJSON.thisObject.ExternalAttack_FromServer();
				}
                Newpostjson.thisObject.getmarketprice_fromserver();
            }
            else if (Clock_.thisGameObject.curent_month == 6 && flags[6] == true && GudPratice.thisObject.procrument_applied)
            {
				if (GudPratice.thisObject.procrument_applied)
				{
					flags[6] = false;
					month = "7";
					PostJSON.thisObject.ExternalAttack_FromServer();
				}
                Newpostjson.thisObject.getmarketprice_fromserver();
            }
            else if (Clock_.thisGameObject.curent_month == 7 && flags[7] == true && GudPratice.thisObject.procrument_applied)
            {
				if (GudPratice.thisObject.procrument_applied)
				{
					flags[7] = false;
					month = "8";
					PostJSON.thisObject.ExternalAttack_FromServer();
				}
                Newpostjson.thisObject.getmarketprice_fromserver();
            }      
        }
    }
    /// <summary>
    /// Shows a pig death reported by the server. This does nothing unless extrnal_atk_deadFlag is
    /// exactly "yes". The shed text picks the pigharvest entry: "Shed 1" uses index 0, up to "Shed
    /// 8" at index 7. Any other shed text is ignored, but the alert sound still plays; the clock
    /// runs on when no popup opens.
    /// </summary>
    public void externalAttack_dead()
    {
        // The flag is compared as exact text, so "Yes" or "YES" counts as no event, and nothing
        // below runs.
        if (PostJSON.thisObject.extrnal_atk_deadFlag == "yes")
        {        
            // The source must be unmuted first, because the mute coroutine from the previous alert
            // left it muted.
            external_attack_alert_aud_srce.mute = false;
            // PlayOneShot layers clips on the source, so a second alert that starts while the
            // first still plays sounds over it instead of replacing it.
            external_attack_alert_aud_srce.PlayOneShot(alert_clip, 1.0f);
            // The alert is muted 3 seconds before the clip ends. For example, a 5-second clip is
            // muted after 2 seconds. For clips of 3 seconds or less, the delay is zero or negative
            // and the mute happens on the next frame.
            StartCoroutine(stopPlayin_alert_sound((alert_clip.length) - 3.0f));
            // This pauses the game clock until the popup's OK handler clears the flag again, or
            // until the check after the switch finds that no popup opened.
            Clock_.thisGameObject.stopTimeFlag = true;
            // The shed text must match exactly, with a capital S and one space. "shed 1" or "Shed
            // 01" hits no case, so no loop runs and the check after the switch resumes time. The
            // same field is also used below as the key into popup_msgs["sheds"].
            switch ((PostJSON.thisObject.extrnal_atk_deadshed_no).ToString())
            {
                case "Shed 1":

                    // The loop does not stop at the first match. Every pig in the shed whose tag
                    // equals the reported number is handled, and dead_pig_obj ends up pointing at
                    // the last one.
                    for (int i = 0; i < pigharvest[0].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        // TryParse guards the int.Parse that follows. A non-numeric pig number
                        // matches no pig, so no popup appears and the clock runs on.
                        if ((int.TryParse(PostJSON.thisObject.extrnal_atk_deadPig_no, out temp)) && pigharvest[0].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no))
                        { 
                            external_attack_alert_dead_popup_text.font = PostJSON.thisObject.get_font();
                            // Language "2" builds the text from popup_msgs entries keyed by the
                            // shed text. Language "1" uses a fixed English sentence. For any other
                            // id, the popup keeps its previous text.
                            if (PostJSON.thisObject.gbl_lang_id == "2")
                            {
                                // pig_name is indexed from zero and pig numbers from one, so pig
                                // "3" shows pig_name[2]. A number larger than pig_name's length
                                // throws here.
                                external_attack_alert_dead_popup_text.text = PostJSON.thisObject.popup_msgs["sheds"][PostJSON.thisObject.extrnal_atk_deadshed_no] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_1"] + " " + PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no)-1] + " " + PostJSON.thisObject.popup_msgs["notifications"]["dead_1"];
                            }
                            else if (PostJSON.thisObject.gbl_lang_id == "1")
                            {
                                // Example: pig number "3" and shed "Shed 2" produce pig_name[2]
                                // followed by " in Shed 2 is dead.". The shed text is inserted as
                                // received.
                                external_attack_alert_dead_popup_text.text = PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no) - 1] + " in " + PostJSON.thisObject.extrnal_atk_deadshed_no + " is dead.";
                            }
                            // hide_dead_pig_object hides whatever this field points at, so it must
                            // refer to this pig before dead_popup_ok_btn starts that coroutine,
                            // either just below or when the popup is closed.
                            dead_pig_obj = pigharvest[0].GetComponent<Cropharvesting>().crops[i].gameObject;
                            // Movement is turned off so the pig stays in place.
                            dead_pig_obj.GetComponent<PigMovement>().enabled = false;
                            // Child 1 is the model shown while sick and child 0 the normal one, as
                            // externalAttack_sickness and make_pig_sickness_to_healthy set them. A
                            // pig that was sick is switched back to child 0 before being turned
                            // over.
                            if (dead_pig_obj.transform.GetChild(1).gameObject.activeSelf)
                            {
                                // If child 1 is not active, nothing is switched, so a pig that was
                                // never sick keeps its current models and is only tilted.
                                dead_pig_obj.transform.GetChild(1).gameObject.SetActive(false);
                                dead_pig_obj.transform.GetChild(0).gameObject.SetActive(true);
                            }
                            // The int overload of Random.Range excludes its upper bound, so j is 0
                            // or 1. rot_value needs at least two entries.
                            int j = UnityEngine.Random.Range(0, 2);
                            // Only the X tilt is taken from rot_value. Y is kept so the pig lies
                            // in the direction it faced, and Z is reset to 0.
                            dead_pig_obj.transform.eulerAngles = new Vector3(rot_value[j], dead_pig_obj.transform.eulerAngles.y, 0);
                            // When pigAvlbl is not "yes", no popup is shown. The OK path runs at
                            // once, which resumes the clock and hides the pig after the delay.
                            if (pigAvlbl == "yes")
                            {
                                // The clock stays paused while this popup is open.
                                // dead_popup_ok_btn resumes it and starts the timer that hides the
                                // pig.
                                external_attack_alert_dead_popup.SetActive(true);
                            }
                            else
                            {
                                // The OK handler runs before the loop ends, so by the time the
                                // check after the switch is reached, the popup is closed and the
                                // clock is already running.
                                dead_popup_ok_btn();
                            }
                        }
                    }
                    break;

                // Sheds 2 to 4 repeat the Shed 1 steps on pigharvest[1] to pigharvest[3],
                // including the localized text and the pigAvlbl test.
                case "Shed 2":
                    for (int i = 0; i < pigharvest[1].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        if ((int.TryParse(PostJSON.thisObject.extrnal_atk_deadPig_no, out temp)) && pigharvest[1].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no))
                        {
                            external_attack_alert_dead_popup_text.font = PostJSON.thisObject.get_font();
                            if (PostJSON.thisObject.gbl_lang_id == "2")
                            {
							    external_attack_alert_dead_popup_text.text = PostJSON.thisObject.popup_msgs["sheds"][PostJSON.thisObject.extrnal_atk_deadshed_no] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_1"] + " " + PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no)-1] + " " + PostJSON.thisObject.popup_msgs["notifications"]["dead_1"];
                            }
                            else if (PostJSON.thisObject.gbl_lang_id == "1")
                            {
                                external_attack_alert_dead_popup_text.text = PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no) - 1] + " in " + PostJSON.thisObject.extrnal_atk_deadshed_no + " is dead.";
                            }
							// Every shed branch writes the same dead_pig_obj field, so the pig
							// that matched last in this call is the one hide_dead_pig_object acts
							// on.
							dead_pig_obj = pigharvest[1].GetComponent<Cropharvesting>().crops[i].gameObject;
                            dead_pig_obj.GetComponent<PigMovement>().enabled = false;
                            if (dead_pig_obj.transform.GetChild(1).gameObject.activeSelf)
                            {
                                dead_pig_obj.transform.GetChild(1).gameObject.SetActive(false);
                                dead_pig_obj.transform.GetChild(0).gameObject.SetActive(true);
                            }
                            int j = UnityEngine.Random.Range(0, 2);
                            dead_pig_obj.transform.eulerAngles = new Vector3(rot_value[j], dead_pig_obj.transform.eulerAngles.y, 0);
                            if (pigAvlbl == "yes")
                            {
                                external_attack_alert_dead_popup.SetActive(true);
                            }
                            else
                            {
                                dead_popup_ok_btn();
                            }
                        }
                    }
                    break;

                case "Shed 3":
                    for (int i = 0; i < pigharvest[2].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        if ((int.TryParse(PostJSON.thisObject.extrnal_atk_deadPig_no, out temp)) && pigharvest[2].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no))
                        {
                            external_attack_alert_dead_popup_text.font = PostJSON.thisObject.get_font();
                            if (PostJSON.thisObject.gbl_lang_id == "2")
                            {
							    external_attack_alert_dead_popup_text.text = PostJSON.thisObject.popup_msgs["sheds"][PostJSON.thisObject.extrnal_atk_deadshed_no] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_1"] + " " + PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no)-1] + " " + PostJSON.thisObject.popup_msgs["notifications"]["dead_1"];
                            }
                            else if (PostJSON.thisObject.gbl_lang_id == "1")
                            {
                                external_attack_alert_dead_popup_text.text = PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no) - 1] + " in " + PostJSON.thisObject.extrnal_atk_deadshed_no + " is dead.";
                            }
							dead_pig_obj = pigharvest[2].GetComponent<Cropharvesting>().crops[i].gameObject;
                            dead_pig_obj.GetComponent<PigMovement>().enabled = false;
                            if (dead_pig_obj.transform.GetChild(1).gameObject.activeSelf)
                            {
                                dead_pig_obj.transform.GetChild(1).gameObject.SetActive(false);
                                dead_pig_obj.transform.GetChild(0).gameObject.SetActive(true);
                            }
                            int j = UnityEngine.Random.Range(0, 2);
                            dead_pig_obj.transform.eulerAngles = new Vector3(rot_value[j], dead_pig_obj.transform.eulerAngles.y, 0);
                            if (pigAvlbl == "yes")
                            {
                                external_attack_alert_dead_popup.SetActive(true);
                            }
                            else
                            {
                                dead_popup_ok_btn();
                            }
                        }
                    }
                    break;

                case "Shed 4":
                    for (int i = 0; i < pigharvest[3].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        if ((int.TryParse(PostJSON.thisObject.extrnal_atk_deadPig_no, out temp)) && pigharvest[3].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no))
                        {
                            external_attack_alert_dead_popup_text.font = PostJSON.thisObject.get_font();
                            if (PostJSON.thisObject.gbl_lang_id == "2")
                            {
							    external_attack_alert_dead_popup_text.text = PostJSON.thisObject.popup_msgs["sheds"][PostJSON.thisObject.extrnal_atk_deadshed_no] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_1"] + " " + PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no)-1] + " " + PostJSON.thisObject.popup_msgs["notifications"]["dead_1"];
                            }
                            else if (PostJSON.thisObject.gbl_lang_id == "1")
                            {
                                external_attack_alert_dead_popup_text.text = PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no) - 1] + " in " + PostJSON.thisObject.extrnal_atk_deadshed_no + " is dead.";
                            }
							dead_pig_obj = pigharvest[3].GetComponent<Cropharvesting>().crops[i].gameObject;
                            dead_pig_obj.GetComponent<PigMovement>().enabled = false;
                            if (dead_pig_obj.transform.GetChild(1).gameObject.activeSelf)
                            {
                                dead_pig_obj.transform.GetChild(1).gameObject.SetActive(false);
                                dead_pig_obj.transform.GetChild(0).gameObject.SetActive(true);
                            }
                            int j = UnityEngine.Random.Range(0, 2);
                            dead_pig_obj.transform.eulerAngles = new Vector3(rot_value[j], dead_pig_obj.transform.eulerAngles.y, 0);
                            if (pigAvlbl == "yes")
                            {
                                external_attack_alert_dead_popup.SetActive(true);
                            }
                            else
                            {
                                dead_popup_ok_btn();
                            }
                        }
                    }
                    break;

                // Sheds 5 to 8 never call dead_popup_ok_btn themselves. The pig lies tilted and
                // still, and the clock stays paused by the open popup, until that handler is
                // called.
                case "Shed 5":
                    for (int i = 0; i < pigharvest[4].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        if ((int.TryParse(PostJSON.thisObject.extrnal_atk_deadPig_no, out temp)) && pigharvest[4].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no))
                        {
                            // Sheds 5 to 8 always use fixed English text with the raw pig number,
                            // never the localized name or font. They also always show the popup,
                            // whatever pigAvlbl holds.
                            external_attack_alert_dead_popup_text.text = "Pig no." + PostJSON.thisObject.extrnal_atk_deadPig_no + " in Shed 5\nhas died\ndue to a fatal disease";
                            dead_pig_obj = pigharvest[4].GetComponent<Cropharvesting>().crops[i].gameObject;
                            dead_pig_obj.GetComponent<PigMovement>().enabled = false;
                            if (dead_pig_obj.transform.GetChild(1).gameObject.activeSelf)
                            {
                                dead_pig_obj.transform.GetChild(1).gameObject.SetActive(false);
                                dead_pig_obj.transform.GetChild(0).gameObject.SetActive(true);
                            }
                            int j = UnityEngine.Random.Range(0, 2);
                            // The tilt is picked again for each matching pig, so two matching pigs
                            // can lie at different angles.
                            dead_pig_obj.transform.eulerAngles = new Vector3(rot_value[j], dead_pig_obj.transform.eulerAngles.y, 0);
                            // With several matches, the popup is set active again each time; it
                            // stays one popup with the same text.
                            external_attack_alert_dead_popup.SetActive(true);
                        }
                    }
                    break;

                case "Shed 6":
                    for (int i = 0; i < pigharvest[5].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        if ((int.TryParse(PostJSON.thisObject.extrnal_atk_deadPig_no, out temp)) && pigharvest[5].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no))
                        {
                            external_attack_alert_dead_popup_text.text = "Pig no." + PostJSON.thisObject.extrnal_atk_deadPig_no + " in Shed 6\nhas died\ndue to a fatal disease";
                            dead_pig_obj = pigharvest[5].GetComponent<Cropharvesting>().crops[i].gameObject;
                            dead_pig_obj.GetComponent<PigMovement>().enabled = false;
                            if (dead_pig_obj.transform.GetChild(1).gameObject.activeSelf)
                            {
                                dead_pig_obj.transform.GetChild(1).gameObject.SetActive(false);
                                dead_pig_obj.transform.GetChild(0).gameObject.SetActive(true);
                            }
                            int j = UnityEngine.Random.Range(0, 2);
                            dead_pig_obj.transform.eulerAngles = new Vector3(rot_value[j], dead_pig_obj.transform.eulerAngles.y, 0);
                            external_attack_alert_dead_popup.SetActive(true);
                        }
                    }
                    break;

                case "Shed 7":
                    for (int i = 0; i < pigharvest[6].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        if ((int.TryParse(PostJSON.thisObject.extrnal_atk_deadPig_no, out temp)) && pigharvest[6].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no))
                        {
                            external_attack_alert_dead_popup_text.text = "Pig no." + PostJSON.thisObject.extrnal_atk_deadPig_no + " in Shed 7\nhas died\ndue to a fatal disease";
                            dead_pig_obj = pigharvest[6].GetComponent<Cropharvesting>().crops[i].gameObject;
                            dead_pig_obj.GetComponent<PigMovement>().enabled = false;
                            if (dead_pig_obj.transform.GetChild(1).gameObject.activeSelf)
                            {
                                dead_pig_obj.transform.GetChild(1).gameObject.SetActive(false);
                                dead_pig_obj.transform.GetChild(0).gameObject.SetActive(true);
                            }
                            int j = UnityEngine.Random.Range(0, 2);
                            dead_pig_obj.transform.eulerAngles = new Vector3(rot_value[j], dead_pig_obj.transform.eulerAngles.y, 0);
                            external_attack_alert_dead_popup.SetActive(true);
                        }
                    }
                    break;

                case "Shed 8":
                    for (int i = 0; i < pigharvest[7].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        if ((int.TryParse(PostJSON.thisObject.extrnal_atk_deadPig_no, out temp)) && pigharvest[7].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_deadPig_no))
                        {
                            // Example: pig "12" gives three lines: "Pig no.12 in Shed 8", "has
                            // died" and "due to a fatal disease".
                            external_attack_alert_dead_popup_text.text = "Pig no." + PostJSON.thisObject.extrnal_atk_deadPig_no + " in Shed 8\nhas died\ndue to a fatal disease";
                            dead_pig_obj = pigharvest[7].GetComponent<Cropharvesting>().crops[i].gameObject;
                            dead_pig_obj.GetComponent<PigMovement>().enabled = false;
                            if (dead_pig_obj.transform.GetChild(1).gameObject.activeSelf)
                            {
                                dead_pig_obj.transform.GetChild(1).gameObject.SetActive(false);
                                dead_pig_obj.transform.GetChild(0).gameObject.SetActive(true);
                            }
                            int j = UnityEngine.Random.Range(0, 2);
                            dead_pig_obj.transform.eulerAngles = new Vector3(rot_value[j], dead_pig_obj.transform.eulerAngles.y, 0);
                            external_attack_alert_dead_popup.SetActive(true);
                        }
                    }
                    break;
            }
            // When no pig or shed matched, no popup opened to clear the pause, so time resumes.
            if (!external_attack_alert_dead_popup.activeSelf)
            {
                // This checks only the dead popup, so an open sick popup does not keep time paused
                // here. When sheds 1 to 4 already ran dead_popup_ok_btn, the popup is closed, and
                // this only sets the already-false flag again.
                Clock_.thisGameObject.stopTimeFlag = false;
            }
       }
	}

	/// <summary>
	/// Called directly and presumably from the dead popup's button. It resumes time, closes the
	/// popup and removes the pig after a delay.
	/// </summary>
	public void dead_popup_ok_btn()
    {
        // Time resumes before the pig disappears, so the tilted pig stays visible for about 5 more
        // seconds of running game time.
        Clock_.thisGameObject.stopTimeFlag = false;
		external_attack_alert_dead_popup.SetActive(false);
        // The coroutine runs on this component. If this GameObject is deactivated or destroyed
        // within the 5 seconds, the coroutine stops and the pig is not hidden.
        StartCoroutine(hide_dead_pig_object());
    }

    /// <summary>
    /// After 5 seconds, this hides whatever dead_pig_obj refers to at that moment. If a second
    /// death is shown within those 5 seconds, the later pig is the one hidden.
    /// </summary>
    IEnumerator hide_dead_pig_object()
    {
        // This is scaled time, so the wait lengthens if Time.timeScale is lowered and never ends
        // while it is 0.
        yield return new WaitForSeconds(5.0f);
        // activeSelf reads only the pig's own active flag, so a pig that is already hidden is left
        // as it is.
        if (dead_pig_obj.activeSelf == true)
        {
            dead_pig_obj.SetActive(false);
        }
    }

    /// <summary>
    /// Shared state: externalAttack_dead writes it for each matching pig, and hide_dead_pig_object
    /// reads it only once its delay ends.
    /// </summary>
    GameObject dead_pig_obj;

	/// <summary>
	/// Marks a reported pig as sick. The shed mapping, the "yes" check and the paused clock follow
	/// the same rules as externalAttack_dead. Here the popup is always shown, whatever pigAvlbl
	/// holds.
	/// </summary>
	public void externalAttack_sickness()
    {
        // As with the dead flag, only the exact text "yes" starts the sick handling; any other
        // value leaves the clock and pigs untouched.
        if (PostJSON.thisObject.extrnal_atk_sickFlag == "yes")
        {
            external_attack_alert_aud_srce.mute = false;
			external_attack_alert_aud_srce.PlayOneShot(alert_clip, 1.0f);
			// Each alert starts its own mute coroutine, and none is stopped when a later alert
			// begins.
			StartCoroutine(stopPlayin_alert_sound((alert_clip.length) - 3.0f));
			// The clock pauses here and stays paused while the sick popup is open, until
			// sick_popup_ok_btn or the check after the switch resumes it.
			Clock_.thisGameObject.stopTimeFlag = true;
			switch ((PostJSON.thisObject.extrnal_atk_sickshed_no).ToString())
            {
                case "Shed 1":

                    for (int i = 0; i < pigharvest[0].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
						// The number comes from extrnal_atk_sickPig_no, a field separate from the
						// dead pig's number, so this handler never reads the dead report's pig.
						if ((int.TryParse(PostJSON.thisObject.extrnal_atk_sickPig_no, out temp)) && pigharvest[0].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no))
                        {
							external_attack_alert_sick_popup_text.font = PostJSON.thisObject.get_font();
							if (PostJSON.thisObject.gbl_lang_id == "2")
							{
								// The sick_1 and sick_2 entries frame the pig name. The dead
								// message reuses sick_1 as its opening part.
								external_attack_alert_sick_popup_text.text = PostJSON.thisObject.popup_msgs["sheds"][PostJSON.thisObject.extrnal_atk_sickshed_no] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_1"] + " " + PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no)-1] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_2"];
							}
							else if (PostJSON.thisObject.gbl_lang_id == "1")
							{
								// Example: pig "1" in "Shed 4" shows pig_name[0] followed by " in
								// Shed 4 is sick.".
								external_attack_alert_sick_popup_text.text = PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no) - 1] + " in " + PostJSON.thisObject.extrnal_atk_sickshed_no + " is sick.";
							}
							sick_pig = pigharvest[0].GetComponent<Cropharvesting>().crops[i].gameObject;
							// The pig stops moving and shows its sick model (child 1) until
							// make_pig_sickness_to_healthy switches it back.
							sick_pig.GetComponent<PigMovement>().enabled = false;
							// Child 0 is hidden and child 1 shown unconditionally, so a pig that
							// is already sick ends in the same state, and a repeated report
							// changes only the popup.
							sick_pig.transform.GetChild(0).gameObject.SetActive(false);
							sick_pig.transform.GetChild(1).gameObject.SetActive(true);
							external_attack_alert_sick_popup.SetActive(true);
						}
                    }
                    break;

                // Sheds 2 to 8 repeat these steps on pigharvest[1] to pigharvest[7]. From Shed 5
                // on, the text is fixed English with the raw number, and the font is not changed.
                case "Shed 2":
                    for (int i = 0; i < pigharvest[1].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        if ((int.TryParse(PostJSON.thisObject.extrnal_atk_sickPig_no, out temp)) && pigharvest[1].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no))
                        {
							external_attack_alert_sick_popup_text.font = PostJSON.thisObject.get_font();
							if (PostJSON.thisObject.gbl_lang_id == "2")
							{
								external_attack_alert_sick_popup_text.text = PostJSON.thisObject.popup_msgs["sheds"][PostJSON.thisObject.extrnal_atk_sickshed_no] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_1"] + " " + PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no)-1] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_2"];
							}
							else if (PostJSON.thisObject.gbl_lang_id == "1")
							{
								external_attack_alert_sick_popup_text.text = PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no) - 1] + " in " + PostJSON.thisObject.extrnal_atk_sickshed_no + " is sick.";
							}
							sick_pig = pigharvest[1].GetComponent<Cropharvesting>().crops[i].gameObject;
							sick_pig.GetComponent<PigMovement>().enabled = false;
							sick_pig.transform.GetChild(0).gameObject.SetActive(false);
							sick_pig.transform.GetChild(1).gameObject.SetActive(true);
							external_attack_alert_sick_popup.SetActive(true);
						}
                    }
                    break;

                case "Shed 3":
                    for (int i = 0; i < pigharvest[2].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
						if ((int.TryParse(PostJSON.thisObject.extrnal_atk_sickPig_no, out temp)) && pigharvest[2].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no))
                        {
							external_attack_alert_sick_popup_text.font = PostJSON.thisObject.get_font();
							if (PostJSON.thisObject.gbl_lang_id == "2")
							{
								external_attack_alert_sick_popup_text.text = PostJSON.thisObject.popup_msgs["sheds"][PostJSON.thisObject.extrnal_atk_sickshed_no] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_1"] + " " + PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no)-1] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_2"];
							}
							else if (PostJSON.thisObject.gbl_lang_id == "1")
							{
								external_attack_alert_sick_popup_text.text = PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no) - 1] + " in " + PostJSON.thisObject.extrnal_atk_sickshed_no + " is sick.";
							}
							sick_pig = pigharvest[2].GetComponent<Cropharvesting>().crops[i].gameObject;
							sick_pig.GetComponent<PigMovement>().enabled = false;
							sick_pig.transform.GetChild(0).gameObject.SetActive(false);
							sick_pig.transform.GetChild(1).gameObject.SetActive(true);
							external_attack_alert_sick_popup.SetActive(true);
						}
                    }
                    break;

                case "Shed 4":
                    for (int i = 0; i < pigharvest[3].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
						if ((int.TryParse(PostJSON.thisObject.extrnal_atk_sickPig_no, out temp)) && pigharvest[3].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no))
                        {
							external_attack_alert_sick_popup_text.font = PostJSON.thisObject.get_font();
							if (PostJSON.thisObject.gbl_lang_id == "2")
							{
								external_attack_alert_sick_popup_text.text = PostJSON.thisObject.popup_msgs["sheds"][PostJSON.thisObject.extrnal_atk_sickshed_no] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_1"] + " " + PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no)-1] + " " + PostJSON.thisObject.popup_msgs["notifications"]["sick_2"];
							}
							else if (PostJSON.thisObject.gbl_lang_id == "1")
							{
								external_attack_alert_sick_popup_text.text = PostJSON.thisObject.pig_name[int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no) - 1] + " in " + PostJSON.thisObject.extrnal_atk_sickshed_no + " is sick.";
							}
							sick_pig = pigharvest[3].GetComponent<Cropharvesting>().crops[i].gameObject;
							sick_pig.GetComponent<PigMovement>().enabled = false;
							sick_pig.transform.GetChild(0).gameObject.SetActive(false);
							sick_pig.transform.GetChild(1).gameObject.SetActive(true);
							external_attack_alert_sick_popup.SetActive(true);
						}
                    }
                    break;

                case "Shed 5":
                    for (int i = 0; i < pigharvest[4].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
						if ((int.TryParse(PostJSON.thisObject.extrnal_atk_sickPig_no, out temp)) && pigharvest[4].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no))
                        {
							// The number is shown as sent. For example, "7" gives four lines,
							// starting with "Pig no.7 in Shed 5" and ending with "prevent its
							// death".
							external_attack_alert_sick_popup_text.text = "Pig no." + PostJSON.thisObject.extrnal_atk_sickPig_no + " in Shed 5\nhas fallen sick, please\ngive medicine to\nprevent its death";
							sick_pig = pigharvest[4].GetComponent<Cropharvesting>().crops[i].gameObject;
							sick_pig.GetComponent<PigMovement>().enabled = false;
							sick_pig.transform.GetChild(0).gameObject.SetActive(false);
							sick_pig.transform.GetChild(1).gameObject.SetActive(true);
							external_attack_alert_sick_popup.SetActive(true);
						}
                    }
                    break;

                case "Shed 6":
                    for (int i = 0; i < pigharvest[5].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
						if ((int.TryParse(PostJSON.thisObject.extrnal_atk_sickPig_no, out temp)) && pigharvest[5].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no))
                        {
							external_attack_alert_sick_popup_text.text = "Pig no." + PostJSON.thisObject.extrnal_atk_sickPig_no + " in Shed 6\nhas fallen sick, please\ngive medicine to\nprevent its death";
							sick_pig = pigharvest[5].GetComponent<Cropharvesting>().crops[i].gameObject;
							sick_pig.GetComponent<PigMovement>().enabled = false;
							sick_pig.transform.GetChild(0).gameObject.SetActive(false);
							sick_pig.transform.GetChild(1).gameObject.SetActive(true);
							external_attack_alert_sick_popup.SetActive(true);
						}
                    }
                    break;

                case "Shed 7":
                    for (int i = 0; i < pigharvest[6].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
						if ((int.TryParse(PostJSON.thisObject.extrnal_atk_sickPig_no, out temp)) && pigharvest[6].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no))
                        {
							external_attack_alert_sick_popup_text.text = "Pig no." + PostJSON.thisObject.extrnal_atk_sickPig_no + " in Shed 7\nhas fallen sick, please\ngive medicine to\nprevent its death";
							sick_pig = pigharvest[6].GetComponent<Cropharvesting>().crops[i].gameObject;
                            sick_pig.GetComponent<PigMovement>().enabled = false;
                            sick_pig.transform.GetChild(0).gameObject.SetActive(false);
                            sick_pig.transform.GetChild(1).gameObject.SetActive(true);
                            external_attack_alert_sick_popup.SetActive(true);
                        }
                    }
                    break;

                case "Shed 8":
                    for (int i = 0; i < pigharvest[7].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
						if ((int.TryParse(PostJSON.thisObject.extrnal_atk_sickPig_no, out temp)) && pigharvest[7].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.extrnal_atk_sickPig_no))
                        {
							external_attack_alert_sick_popup_text.text = "Pig no." + PostJSON.thisObject.extrnal_atk_sickPig_no + " in Shed 8\nhas fallen sick, please\ngive medicine to\nprevent its death";
							sick_pig = pigharvest[7].GetComponent<Cropharvesting>().crops[i].gameObject;
                            sick_pig.GetComponent<PigMovement>().enabled = false;
                            sick_pig.transform.GetChild(0).gameObject.SetActive(false);
                            sick_pig.transform.GetChild(1).gameObject.SetActive(true);
                            external_attack_alert_sick_popup.SetActive(true);
                        }
                    }
                    break;
            }

            // With no match and no dead popup open, nothing would clear the pause, so time resumes.
            if (!external_attack_alert_sick_popup.activeSelf && !external_attack_alert_dead_popup.activeSelf)
            {
                // Unlike the dead handler, this also checks the dead popup, so an open death popup
                // keeps time paused even when no sick pig matched.
                Clock_.thisGameObject.stopTimeFlag = false;
            }
        }
	}

	/// <summary>
	/// This only resumes time and closes the popup. The pig stays sick and still.
	/// </summary>
	public void sick_popup_ok_btn()
    {
        // The pause is cleared without checking the dead popup, so time runs even if that popup is
        // still open.
        Clock_.thisGameObject.stopTimeFlag=false;
        external_attack_alert_sick_popup.SetActive(false);
    }

    /// <summary>
    /// Only mutes the source, it does not stop it. The mute stays until the next alert unmutes it.
    /// </summary>
    IEnumerator stopPlayin_alert_sound(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Muting leaves the clip playing silently to its end. If a later alert unmutes the source
        // before then, the rest of the earlier clip becomes audible again.
        external_attack_alert_aud_srce.mute = true;
    }

    /// <summary>
    /// Writes the leftover pig count for each shed named by the server. The count sits at the same
    /// list position as the shed name; the shed name picks the board text, e.g. "Shed 3" writes
    /// num_of_pig_cnt_per_sheds[2].
    /// </summary>
    public void pig_text_count_update()
    {
        // The count list is indexed with the same i, so it needs at least as many entries as the
        // name list. An empty name list leaves every board unchanged.
        for (int i = 0; i < PostJSON.thisObject.extrnal_atk_shedname_left_over_pigs.Length; ++i)
        {
            // A name outside "Shed 1" to "Shed 8" matches no case and changes no board. A name
            // listed twice writes its board twice, so the later count is the one shown.
            switch (PostJSON.thisObject.extrnal_atk_shedname_left_over_pigs[i])
            {
                case "Shed 1":
                    // The "" + prefix turns the count into text for the board.
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[0].text = "" + PostJSON.thisObject.extrnal_atk_left_over_pig_cnt[i];
                    break;

                case "Shed 2":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[1].text = "" + PostJSON.thisObject.extrnal_atk_left_over_pig_cnt[i];
                    break;

                case "Shed 3":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[2].text = "" + PostJSON.thisObject.extrnal_atk_left_over_pig_cnt[i];
                    break;

                case "Shed 4":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[3].text = "" + PostJSON.thisObject.extrnal_atk_left_over_pig_cnt[i];
                    break;

                case "Shed 5":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[4].text = "" + PostJSON.thisObject.extrnal_atk_left_over_pig_cnt[i];
                    break;

                case "Shed 6":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[5].text = "" + PostJSON.thisObject.extrnal_atk_left_over_pig_cnt[i];
                    break;

                case "Shed 7":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[6].text = "" + PostJSON.thisObject.extrnal_atk_left_over_pig_cnt[i];
                    break;

                case "Shed 8":
                    Cultivation.thisObject.num_of_pig_cnt_per_sheds[7].text = "" + PostJSON.thisObject.extrnal_atk_left_over_pig_cnt[i];
                    break;
            }     
        }
    }
	
    /// <summary>
    /// Returns medicated pigs to normal movement and the normal model. Pig numbers are not paired
    /// with sheds. Every number in medicatio_applied_pig_no is tried against every pig in every
    /// listed shed, so a matching tag in any of those sheds recovers.
    /// </summary>
    public void make_pig_sickness_to_healthy()
    {
        // The outer loop walks the sheds the server listed. An empty list, or one that names no
        // known shed, restores nothing.
        for (int j = 0; j < PostJSON.thisObject.medicatio_applied_in_shed_no.Length; ++j)
        {
            // Shed text is matched exactly, as in the event handlers. A shed listed twice is
            // processed twice, with the same result.
            switch (PostJSON.thisObject.medicatio_applied_in_shed_no[j])
            {
                case "Shed 1":
                    for (int i = 0; i < pigharvest[0].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {                    
                        // Example: sheds ["Shed 1", "Shed 2"] with numbers ["3"] restore the pig
                        // tagged 3 in Shed 1 and the pig tagged 3 in Shed 2, if both exist.
                        for (int k = 0; k < PostJSON.thisObject.medicatio_applied_pig_no.Length; ++k)
                        {
                            // int.Parse throws on a non-numeric pig number. Unlike the event
                            // handlers, this has no TryParse guard. The parse also runs again for
                            // every pig and every number.
                            if (pigharvest[0].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.medicatio_applied_pig_no[k]))
                            {
                                // A pig shown dead by externalAttack_dead also matches if its tag
                                // is listed. Its movement comes back on, but its tilt is not
                                // reset, and if it was already hidden it stays inactive, because
                                // only its component and children change.
                                healthy_pig = pigharvest[0].GetComponent<Cropharvesting>().crops[i].gameObject;
                                healthy_pig.GetComponent<PigMovement>().enabled = true;
                                // This restores the normal model and hides the sick one, the
                                // reverse of what externalAttack_sickness sets.
                                healthy_pig.transform.GetChild(0).gameObject.SetActive(true);
                                healthy_pig.transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                    }
                    break;
                case "Shed 2":
                    // Sheds 2 to 8 repeat the Shed 1 loops on pigharvest[1] to pigharvest[7].
                    for (int i = 0; i < pigharvest[1].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        for (int k = 0; k < PostJSON.thisObject.medicatio_applied_pig_no.Length; ++k)
                        {
                            if (pigharvest[1].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.medicatio_applied_pig_no[k]))
                            {
                                healthy_pig = pigharvest[1].GetComponent<Cropharvesting>().crops[i].gameObject;
                                healthy_pig.GetComponent<PigMovement>().enabled = true;
                                healthy_pig.transform.GetChild(0).gameObject.SetActive(true);
                                healthy_pig.transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                    }
                    break;

                case "Shed 3":
                    for (int i = 0; i < pigharvest[2].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        for (int k = 0; k < PostJSON.thisObject.medicatio_applied_pig_no.Length; ++k)
                        {
                            if (pigharvest[2].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.medicatio_applied_pig_no[k]))
                            {
                                healthy_pig = pigharvest[2].GetComponent<Cropharvesting>().crops[i].gameObject;
                                healthy_pig.GetComponent<PigMovement>().enabled = true;
                                healthy_pig.transform.GetChild(0).gameObject.SetActive(true);
                                healthy_pig.transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                    }
                    break;

                case "Shed 4":
                    for (int i = 0; i < pigharvest[3].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        for (int k = 0; k < PostJSON.thisObject.medicatio_applied_pig_no.Length; ++k)
                        {
                            if (pigharvest[3].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.medicatio_applied_pig_no[k]))
                            {
                                healthy_pig = pigharvest[3].GetComponent<Cropharvesting>().crops[i].gameObject;
                                healthy_pig.GetComponent<PigMovement>().enabled = true;
                                healthy_pig.transform.GetChild(0).gameObject.SetActive(true);
                                healthy_pig.transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                    }
                    break;

                case "Shed 5":
                    for (int i = 0; i < pigharvest[4].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        for (int k = 0; k < PostJSON.thisObject.medicatio_applied_pig_no.Length; ++k)
                        {
                            if (pigharvest[4].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.medicatio_applied_pig_no[k]))
                            {
                                healthy_pig = pigharvest[4].GetComponent<Cropharvesting>().crops[i].gameObject;
                                healthy_pig.GetComponent<PigMovement>().enabled = true;
                                healthy_pig.transform.GetChild(0).gameObject.SetActive(true);
                                healthy_pig.transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                    }
                    break;

                case "Shed 6":
                    for (int i = 0; i < pigharvest[5].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        for (int k = 0; k < PostJSON.thisObject.medicatio_applied_pig_no.Length; ++k)
                        {
                            if (pigharvest[5].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.medicatio_applied_pig_no[k]))
                            {
                                healthy_pig = pigharvest[5].GetComponent<Cropharvesting>().crops[i].gameObject;
                                healthy_pig.GetComponent<PigMovement>().enabled = true;
                                healthy_pig.transform.GetChild(0).gameObject.SetActive(true);
                                healthy_pig.transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                    }
                    break;

                case "Shed 7":
                    for (int i = 0; i < pigharvest[6].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        for (int k = 0; k < PostJSON.thisObject.medicatio_applied_pig_no.Length; ++k)
                        {
                            if (pigharvest[6].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.medicatio_applied_pig_no[k]))
                            {
                                healthy_pig = pigharvest[6].GetComponent<Cropharvesting>().crops[i].gameObject;
                                healthy_pig.GetComponent<PigMovement>().enabled = true;
                                healthy_pig.transform.GetChild(0).gameObject.SetActive(true);
                                healthy_pig.transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                    }
                    break;

                case "Shed 8":
                    for (int i = 0; i < pigharvest[7].GetComponent<Cropharvesting>().crops.Length; ++i)
                    {
                        for (int k = 0; k < PostJSON.thisObject.medicatio_applied_pig_no.Length; ++k)
                        {
                            if (pigharvest[7].GetComponent<Cropharvesting>().crops[i].gameObject.GetComponent<pig_tag>().pig_tag_no == int.Parse(PostJSON.thisObject.medicatio_applied_pig_no[k]))
                            {
                                healthy_pig = pigharvest[7].GetComponent<Cropharvesting>().crops[i].gameObject;
                                healthy_pig.GetComponent<PigMovement>().enabled = true;
                                healthy_pig.transform.GetChild(0).gameObject.SetActive(true);
                                healthy_pig.transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Blanks the count, weight and age boards of one shed. Only "Shed 1" to "Shed 4" are handled,
    /// and any other text leaves the boards as they are.
    /// </summary>
    public void pig_board_clear_update(string shedNo)
    {
		// Unlike pig_text_count_update, which writes new counts, this sets all three boards of the
		// shed to string.Empty, so no old count, weight or age stays visible. Cultivation's three
		// board arrays need at least four entries each.
		switch (shedNo) {
			case "Shed 1":
				Cultivation.thisObject.num_of_pig_cnt_per_sheds[0].text = string.Empty;
			Cultivation.thisObject.avg_weight_sheds[0].text = string.Empty;
			Cultivation.thisObject.pig_age_sheds[0].text = string.Empty;
			break;

			case "Shed 2":
				Cultivation.thisObject.num_of_pig_cnt_per_sheds[1].text = string.Empty;
			Cultivation.thisObject.avg_weight_sheds[1].text = string.Empty;
			Cultivation.thisObject.pig_age_sheds[1].text = string.Empty;
			break;

			// The index is the shed number minus one, so "Shed 3" clears index 2 of each board
			// array.
			case "Shed 3":
				Cultivation.thisObject.num_of_pig_cnt_per_sheds[2].text = string.Empty;
			Cultivation.thisObject.avg_weight_sheds[2].text = string.Empty;
			Cultivation.thisObject.pig_age_sheds[2].text = string.Empty;
			break;

			case "Shed 4":
				Cultivation.thisObject.num_of_pig_cnt_per_sheds[3].text = string.Empty;
			Cultivation.thisObject.avg_weight_sheds[3].text = string.Empty;
			Cultivation.thisObject.pig_age_sheds[3].text = string.Empty;
			break;
		}
	}
}
