// Stand-in for the Unity engine, not Unity's code: screen, immediate-mode GUI and UI types that src/ uses.
// Nothing is rendered; GUI keeps what was drawn in the current frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Sprite : Object { }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum ScaleMode { StretchToFill }

    public enum HorizontalWrapMode { Wrap, Overflow }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class GUI
    {
        public static readonly List<(Rect position, Texture image)> drawn = new List<(Rect, Texture)>();

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { drawn.Add((position, image)); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite overrideSprite;
    }

    public class Text : Behaviour
    {
        public string text;
        public HorizontalWrapMode horizontalOverflow;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
}

// Only so that the scripts' using lines compile.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }
}
