/*
 * Each frame, moves the alpha of the sibling OutlineEffect's lineColor0 by one unit per second,
 * reversing at 0 and at 1, then pushes the change to its materials. pingPong starts false, so it
 * fades down first.
 */
using UnityEngine;

namespace cakeslice
{
    public class OutlineAnimation : MonoBehaviour
    {
        bool pingPong;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            Color c = GetComponent<OutlineEffect>().lineColor0;

            if (pingPong)
            {
                c.a += Time.deltaTime;

                if (c.a >= 1f)
                {
                    pingPong = false;
                }
            }
            else
            {
                c.a -= Time.deltaTime;

                if (c.a <= 0f)
                {
                    pingPong = true;
                }
            }

            // A frame's step can overshoot, as 0.98 + 0.05 = 1.03 does, so alpha is clamped back
            // into 0–1.
            c.a = Mathf.Clamp01(c.a);
            GetComponent<OutlineEffect>().lineColor0 = c;

            //DEMO ONLY
            GetComponent<OutlineEffect>().UpdateMaterialsPublicProperties();
        }
    }
}
