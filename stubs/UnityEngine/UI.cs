// Stand-in for the Unity engine's UI, which is not rebuilt here: a label's text.
namespace UnityEngine.UI;

public class Text
{
    public string text = "";
}
