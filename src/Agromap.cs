/*
 * Keeps one scene-wide instance that handles picking an agricultural zone on a map canvas and sets
 * which screen orientation is allowed. Start maps each map image's object name to itself.
 * map_click records the clicked button's name as the zone on Register's shared instance, shows it
 * in Register's label, hides the map canvas and re-enables every map image. back_click hides the
 * map without choosing a zone and switches change_to_potrait on, which Update then reapplies every
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Agromap : MonoBehaviour
{
    #region Singlton
    public static Agromap thisObject;
    /// <summary>
    /// Each Awake overwrites thisObject, so if several instances exist, the one that wakes last is
    /// the one other code reaches.
    /// </summary>
    private void Awake()
    {
        thisObject = this;
    }
    #endregion

    public GameObject[] map_images;
    public GameObject lbl_state_name;
    public Dictionary<string, string> zone_names;
    public bool change_to_potrait;

    void Start()
    {
        // Each map button's name is its zone's name.
        zone_names = new Dictionary<string, string>();
        foreach (GameObject m in map_images) zone_names[m.name] = m.name;
        if (!change_to_potrait)
        {
            Screen.autorotateToLandscapeRight = true;
        }
        else
        {
            Screen.autorotateToPortrait = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!change_to_potrait)
        {
            Screen.autorotateToLandscapeRight = true;
        }
        else
        {
            Screen.autorotateToPortrait = true;
        }
    }
    public void back_click()
    {   
        Register.thisObject.canvas_map.SetActive(false);

        for (int i = 0; i < thisObject.map_images.Length; i++)
        {
            thisObject.map_images[i].SetActive(true);
        }
       
        // Turning landscape off here matters because Update only ever sets flags to true and would
        // never clear it.
        Screen.autorotateToLandscapeRight = false;
        change_to_potrait = true;
    }
    public void map_click(GameObject btn)
    {
        Register.thisObject.agro_zone = btn.name;
        // This lookup throws KeyNotFoundException for a button whose name was not among map_images
        // when Start ran.
        Register.thisObject.lbl_zone_name.GetComponent<Text>().text = zone_names[btn.name];
        Register.thisObject.canvas_map.SetActive(false);
        for (int i = 0; i < thisObject.map_images.Length; i++)
        {
            thisObject.map_images[i].SetActive(true);
        }
    }
}
