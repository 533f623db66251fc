/*
 * Stand-in for the Unity UI: Canvas, RawImage, Image, Text, Button and RectTransform (its rect
 * from sizeDelta), and the EventSystems namespace. Nothing is drawn: the host prints them.
 */
namespace UnityEngine
{
    public class Canvas : Behaviour { }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Rect rect { get { return new Rect(sizeDelta.x, sizeDelta.y); } }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public RectTransform rectTransform { get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); } }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}
