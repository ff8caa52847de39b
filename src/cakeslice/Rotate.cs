using UnityEngine;

namespace cakeslice
{
    public class Rotate : MonoBehaviour
    {
        float timer;
        const float time = 1;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Spins 20 degrees per second about the object's own up axis, at the same rate
            // whatever the frame rate.
            transform.Rotate(Vector3.up, Time.deltaTime * 20);

            timer -= Time.deltaTime;

            if (timer < 0)
            {
                timer = time;
            }

        }
    }
}
