// Plain stand-in for the missing third-party outline effect (cakeslice.Outline, OutlineEffect), which
// draws outlines around selected objects: nothing is drawn; the values the game sets are kept.
using UnityEngine;

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
        public int color;
        public bool eraseRenderer;
    }

    public class OutlineEffect : MonoBehaviour
    {
        public static OutlineEffect Instance { get; private set; }
        public Color lineColor0 = Color.red, lineColor1 = Color.green, lineColor2 = Color.blue;
        public float lineThickness = 1.25f, lineIntensity = 0.5f, fillAmount = 0.2f;
        void Awake() { Instance = this; }
        public void UpdateMaterialsPublicProperties() { }
    }
}
