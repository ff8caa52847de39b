using UnityEngine;
using UnityEngine.UI;

public class PickerCell : MonoBehaviour
{
    private DatePickerLayout parent;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void cellClicked()
    {
        // The parent is looked up on every click. A cell with no DatePickerLayout above it fails
        // here.
        parent = (DatePickerLayout)GetComponentInParent(typeof(DatePickerLayout));
        parent.cellClicked(this);
    }
}
