/*
 * Stops the device screen from dimming or sleeping once this object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenNaverSleepScript : MonoBehaviour
{
    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}
