// Stand-in for UnityEngine.UI: a Text and an Image that write each change to the console.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text
    {
        get;
        set
        {
            field = value;
            Host.Log($"{gameObject.name} text \"{value}\"");
        }
    }
}

public class Image : MonoBehaviour
{
    public Color color
    {
        get;
        set
        {
            field = value;
            Host.Log($"{gameObject.name} color {value}");
        }
    }
}
