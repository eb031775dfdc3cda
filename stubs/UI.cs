// Stand-in for the engine's UI components (UnityEngine.UI) that the scripts in src/ set and read;
// nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = Color.white;

        /// <summary>Kept in 0..1, as the engine does.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = System.Math.Clamp(value, 0f, 1f); }
        }
    }
}
