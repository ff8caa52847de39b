using UnityEngine;
using UnityEngine.UI;

public class MakeTextEmpty : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Expects to sit on a direct child of an InputField; otherwise ip is null and this throws.
        InputField  ip = transform.gameObject.transform.parent.GetComponent<InputField>();
        ip.text=string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Runs again on every enable, so a field shown again starts empty.
    /// </summary>
    void OnEnable(){
        Start();
    }
}
