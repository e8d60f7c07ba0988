// Stand-in for the Unity engine's value types, assets and built-in components (Animator,
// AudioSource, SpriteMask, Canvas, UI.Text, UI.Image, UI.Button, EventSystems.EventSystem).
// They keep what the game sets, so the host can show it; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float _r, float _g, float _b, float _a = 1f)
        {
            r = _r; g = _g; b = _b; a = _a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f); } }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float _x, float _y) { x = _x; y = _y; }
        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float _x, float _y, float _z = 0f) { x = _x; y = _y; z = _z; }
        public static Vector3 zero { get { return new Vector3(0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float _x, float _y, float _width, float _height) { x = _x; y = _y; width = _width; height = _height; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object { public string text; }
    public class Material : Object { public Color color = Color.white; }

    public class SpriteMask : Component
    {
        public Material material = new Material();
    }

    public class Canvas : Component { }

    /// <summary>
    /// Remembers the triggers and bools set; the host sends a clip's events.
    /// </summary>
    public class Animator : Component
    {
        public string lastTrigger;
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string _name) { lastTrigger = _name; }
        public void SetBool(string _name, bool _value) { bools[_name] = _value; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print("music: " + (clip != null ? clip.name : "none") + (mute ? " (muted)" : ""));
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip _clip)
        {
            Engine.Print("sound: " + (_clip != null ? _clip.name : "none"));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The host says whether the pointer is over UI; nothing is hit-tested.
    /// </summary>
    public class EventSystem : Component
    {
        public static EventSystem current { get; private set; }
        public bool pointerOverUI;

        void Awake() { current = this; }

        public bool IsPointerOverGameObject() { return pointerOverUI; }

        public void SetPointerOverUI(bool _over) { pointerOverUI = _over; }
    }
}
