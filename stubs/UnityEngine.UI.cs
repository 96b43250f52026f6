// Stand-in for Unity's UI (UnityEngine.UI), which can't be had here: the members the scripts call.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
    }
}
