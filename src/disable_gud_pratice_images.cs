/*
 * Hides this object a short time after imageDisable_flag is set: 2.5 seconds when Clock_'s
 * mints_in_sec_ is above 60, otherwise 1.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class disable_gud_pratice_images : MonoBehaviour
{
    public bool imageDisable_flag = false;

    // Start is called before the first frame update
    void Start()
    {

    }
    void Update()
    {
        // Clearing the flag first means each set starts just one coroutine.
        if (imageDisable_flag)
        {
            imageDisable_flag = false;
            StartCoroutine(disableImg());
        }
    }

    IEnumerator disableImg()
    {
        if (Clock_.thisGameObject.mints_in_sec_ > 60)
        {
            yield return new WaitForSeconds(2.5f);
        }
        else { yield return new WaitForSeconds(1.2f); }

        gameObject.SetActive(false);
    }
}
