// Stand-in for the Unity engine's UI components (UnityEngine.UI): plain fields that the scripts set
// and the host prints.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color;
        public FontStyle fontStyle;
    }

    public class Button : Behaviour
    {
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
