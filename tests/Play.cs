using UnityEngine;

// The engine stand-in is static: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scene objects in code, as a scene would hold them, and plays the pointer.</summary>
public static class Play
{
    /// <summary>A GameObject at (x, y), under parent if given, with a trigger circle if radius > 0.</summary>
    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, float radius = 0, string tag = "Untagged")
    {
        var go = new GameObject(name);
        go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y);
        if (radius > 0) go.AddComponent<CircleCollider2D>().radius = radius;
        return go;
    }

    /// <summary>An inactive object, as a hidden step or hint stands in a scene.</summary>
    public static GameObject Hidden(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, 0, 0, parent);
        go.SetActive(false);
        return go;
    }

    public static Camera MainCamera()
    {
        GameObject go = Obj("Main Camera", 0, 0);
        go.transform.position = new Vector3(0, 0, -10);
        go.tag = "MainCamera";
        return go.AddComponent<Camera>();
    }

    /// <summary>The AudioManager with its three sources, as the Loading scene holds it.</summary>
    public static AudioManager Audio()
    {
        GameObject go = Obj("AudioManager");
        AudioManager audio = go.AddComponent<AudioManager>();
        audio.bgSource = go.AddComponent<AudioSource>();
        audio.effectSource = go.AddComponent<AudioSource>();
        audio.musicSource = go.AddComponent<AudioSource>();
        return audio;
    }

    public static AudioClip Clip(string name, float seconds = 1)
    {
        return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    }

    public static void Press(float x, float y) { EngineHost.Pointer(x, y, true); EngineHost.Step(); }

    /// <summary>Moves the held pointer to (x, y) over the given frames.</summary>
    public static void DragTo(float x, float y, int frames = 5)
    {
        Vector3 from = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        for (int i = 1; i <= frames; i++)
        {
            EngineHost.Pointer(from.x + (x - from.x) * i / frames, from.y + (y - from.y) * i / frames, true);
            EngineHost.Step();
        }
    }

    public static void Release()
    {
        Vector3 at = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        EngineHost.Pointer(at.x, at.y, false);
        EngineHost.Step();
    }

    public static void Tap(float x, float y) { Press(x, y); Release(); }

    public static void Drag(float fromX, float fromY, float toX, float toY)
    {
        Press(fromX, fromY);
        DragTo(toX, toY);
        Release();
    }
}
