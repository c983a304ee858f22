// Stand-in for the Unity engine: Canvas, CanvasGroup, Sprite, Texture2D, Material, UnityEngine.UI, events and EventSystems.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }

    public class Texture2D : Object
    {
        /// <summary>
        /// Width and height are ignored in this stub, unlike Unity, which allocates a texture of
        /// that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    /// <summary>A blank placeholder sprite: only its rectangle.</summary>
    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        /// <summary>
        /// Texture and pivot are dropped here and only the rectangle is kept, whereas a Unity
        /// sprite keeps both and exposes them as texture and pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { rect = rect }; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Material() { }
        public Material(Material source) { offsets = new Dictionary<string, Vector2>(source.offsets); }
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) { listeners.Add(call); }
        public void Invoke() { foreach (Action call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Material material { get; set; } = new Material();
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.UIElements
{
    /// <summary>Marker: the scripts import this namespace and use none of its types.</summary>
    internal static class UIElementsMarker { }
}
