// Stand-in for the Unity engine's built-in components and services (colliders, renderers, Animator,
// audio, camera, textures, Time, Input, Debug, Application, PlayerPrefs, UI.Button): plain versions
// written from what the game's scripts call, driven by EngineHost. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float worldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
        }
        internal bool live { get { return enabled && !destroyed && gameObject.inScene && gameObject.activeInHierarchy; } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        internal HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
        /// <summary>
        /// Triggers set here are never cleared, and GetBool only reports whether that name was ever
        /// triggered; Unity's Animator reads bool parameters from its controller and resets a
        /// trigger when a transition uses it.
        /// </summary>
        public bool GetBool(string name) { return triggers.Contains(name); }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        internal bool playing;
        internal float remaining;

        public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }
        public void Play()
        {
            playing = clip != null;
            remaining = clip == null ? 0 : clip.length;
        }
        public void Stop() { playing = false; }
        /// <summary>
        /// Pause does the same as Stop here; Unity keeps the playback position so playback can
        /// resume.
        /// </summary>
        public void Pause() { playing = false; }

        internal void Tick(float dt)
        {
            if (!playing) return;
            if (!enabled || !gameObject.activeInHierarchy) { playing = false; return; }
            if (loop) return;
            remaining -= dt;
            if (remaining <= 1e-4f) playing = false;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = (float)Screen.width / Screen.height;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in World.objects)
                    if (go.tag == "MainCamera" && go.inScene && go.activeInHierarchy && go.GetComponent<Camera>() != null)
                        return go.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
                ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1000 by 600 here, unlike Unity, which reports the real
        /// display.
        /// </summary>
        public static int width { get { return 1000; } }
        public static int height { get { return 600; } }
    }

    public class Texture2D : Object
    {
        internal Color[] pixels;
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }
        public Color GetPixel(int x, int y)
        {
            return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    block[j * blockWidth + i] = GetPixel(x + i, y + j);
            return block;
        }
        public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        /// <summary>
        /// Apply does nothing here; Unity uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture };
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class Time
    {
        public static float deltaTime { get { return World.step; } }
        public static float fixedDeltaTime { get { return World.step; } }
        public static float time { get { return (float)World.time; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get
            {
                Camera cam = Camera.main;
                if (cam == null) return new Vector3(World.pointer.x * 100, World.pointer.y * 100, 0);
                Vector3 s = cam.WorldToScreenPoint(World.pointer);
                return new Vector3(s.x, s.y, 0);
            }
        }
        /// <summary>
        /// Only button 0 is ever pressed here; any other button number always gives false.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && World.buttonNow; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && World.buttonNow && !World.buttonBefore; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Console.WriteLine(line);
            World.log.Add(line);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Always false here, unlike Unity, where it is true when running in the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static string loadedLevelName { get { return World.levelName; } }
        public static void LoadLevel(string name) { World.pendingLevel = name; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the run, unlike Unity, which saves them to disk
        /// between runs.
        /// </summary>
        internal static Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) ? (int)v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}
