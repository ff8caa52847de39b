using UnityEngine;

namespace cakeslice
{
    /// <summary>
    /// K flips this object's Outline. Inside namespace cakeslice this name hides
    /// UnityEngine.UI.Toggle.
    /// </summary>
    public class Toggle : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.K))
            {
                GetComponent<Outline>().enabled = !GetComponent<Outline>().enabled;
            }
        }
    }
}
