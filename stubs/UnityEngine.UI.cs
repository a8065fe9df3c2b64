// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems), which
// can't be had here: Graphic, Text and Image hold their values; nothing is drawn. The host clicks
// an object by calling its IPointerClickHandler.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData { }
}
