using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using SimpleJSON;

/// <summary>
/// This component does nothing: every Unity callback it defines is empty.
/// </summary>
[System.Serializable]
public class seasonList_forGamePlay : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {


    }

    void OnEnable()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
