// Stand-in for UnityEngine.UI's Text: it keeps its text and colour.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color;
    }
}
