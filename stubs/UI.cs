// A plain stand-in for Unity's UI Image. Not the engine's UI: it keeps the fill that the scripts
// set and draws nothing.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}
