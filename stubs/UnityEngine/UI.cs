// Plain stand-in for the Unity engine: the UI image and button.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour { }
}
