using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;



/// <summary>
/// Keeps the game screen in landscape.
/// </summary>
[System.Serializable]
public class ScreenResolution : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        // This fixes the orientation once at startup.
        Screen.orientation = ScreenOrientation.LandscapeLeft;


    }

    // Update is called once per frame
    void Update()
    {

        // This is set every frame and is harmless, though once would be enough.
        Screen.autorotateToLandscapeLeft = true;

    }




}
