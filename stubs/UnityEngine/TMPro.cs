// A stand-in for TextMesh Pro.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text;
    }
}
