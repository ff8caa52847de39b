/*
 * When M is pressed, puts target into the renderer's material slot at index. The materials array
 * is copied, edited and assigned back, so the change reaches the renderer.
 */
using UnityEngine;

namespace cakeslice
{
    public class MaterialSwitcher : MonoBehaviour
    {
        public Material target;
        public int index;

        // Update is called once per frame
        public void Update()
        {
            if (Input.GetKeyDown(KeyCode.M))
            {
                Material[] materials = GetComponent<Renderer>().materials;
                materials[index] = target;
                GetComponent<Renderer>().materials = materials;
            }
        }
    }
}
