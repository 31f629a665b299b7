// Stand-in for the Unity engine's UI (UnityEngine.UI) and TextMesh Pro (TMPro): the members
// the game's scripts call. Not Unity's code.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }
}

namespace TMPro
{
    public class TMP_InputField : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        /// <summary>
        /// No onValueChanged on set, unlike TextMesh Pro.
        /// </summary>
        public int value;
    }
}
