/*
 * Shows dirt building up in pig sheds month by month and clears it again. shedDirtObj holds one
 * parent per shed, in the same order as the per-shed pig counts, and each child is one dirt stage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShedDirtManager : MonoBehaviour
{
    public List<Transform> shedDirtObj = new List<Transform>();

    public static ShedDirtManager thisObj;

    private void Awake()
    {
        thisObj = this;
    }

    //Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Months above 14 change nothing. For month 3 with pigs only in shed 0, children 0-2 of
    /// shedDirtObj[0] are shown; each occupied shed needs at least monthNo children.
    /// </summary>
    public void dirtEnabler(int monthNo)
    {
        if (monthNo <= 14)
        {
            for (int j = 0; j < IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed.Length; j++)
            {
                if (IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed[j] > 0)
                {
                    for (int i = 0; i < monthNo; i++)
                    {
                        if (!shedDirtObj[j].GetChild(i).gameObject.activeSelf)
                        {
                            shedDirtObj[j].GetChild(i).gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides every dirt child in every shed, whether or not the shed holds pigs.
    /// </summary>
    public void dirtRemover()
    {
        for (int j = 0; j < shedDirtObj.Count; j++)
        {
            for (int i = 0; i < shedDirtObj[j].childCount; i++)
            {
                if (shedDirtObj[j].GetChild(i).gameObject.activeSelf)
                {
                    shedDirtObj[j].GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }
}
