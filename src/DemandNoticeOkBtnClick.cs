/*
 * Handles OK on one demand notice row: it hides just that row while demandNoticeLength exceeds the
 * row's number, otherwise it hides the whole demand notice form.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class DemandNoticeOkBtnClick : MonoBehaviour
{
    
    public static int  demandNoticeLength;
    public static int currentHitRow;

    private int rowNo;
    private string rowName;
    // Start is called before the first frame update
    void Start()
    {
        rowName = transform.parent.name;

        // Only the last character is parsed, so a parent named "Row12" gives 2.
        rowNo = int.Parse(rowName.Substring(rowName.Length - 1));

        currentHitRow = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OkayClick()
    {
        // Example: with demandNoticeLength 3, rows 1 and 2 hide only themselves and row 3 hides
        // the form.
        if (demandNoticeLength > rowNo)
        {
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            IntilizationOfGameObjecttoJson.thiobject.demandnoticeForm.SetActive(false);
        }
    }
}
