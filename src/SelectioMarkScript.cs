using UnityEngine;
using UnityEngine.UI;

public class SelectioMarkScript : MonoBehaviour
{
    public static int shadeNoClicked;
    private string str;
    private int shadeNo;




    // Start is called before the first frame update
    void Start()
    {
        shadeNoClicked = 0;
        str = transform.parent.name;
        // The parent's name must end in a digit, so only shades 0–9 are possible. For example,
        // "Shade3" gives 3.
        shadeNo = int.Parse(str.Substring(str.Length - 1));
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The last clicked shade is shared by all instances through this static field.
    /// </summary>
    private void OnMouseDown()
    {
        shadeNoClicked = shadeNo;
    }
}
