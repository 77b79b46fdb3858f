// Stand-in for the Unity engine's UI components: they hold state only; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int resizeTextMaxSize;
    }

    public class Image : Behaviour
    {
        public RectTransform rectTransform = new RectTransform();
        public Sprite overrideSprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>What a press calls; filled by the host, as a scene's button events are.</summary>
        public Action onClick;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public GameObject selectedObject;
    }
}
