// Small working replacement for the iTween plugin (outside code that can't be had here): MoveTo,
// ScaleTo and RotateTo tween a GameObject from where it stands to the given value over "time"
// seconds, as a component on the target that advances each frame, then send "oncomplete".
// Written from what the game's scripts call, not from iTween's code.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce }

    enum Kind { Move, Scale, Rotate }

    Kind kind;
    bool isLocal;
    Vector3 from, to;
    float duration, elapsed;
    EaseType ease;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, "position", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, "scale", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, "rotation", args); }

    static void Launch(GameObject target, Kind kind, string key, Hashtable args)
    {
        iTween tween = null;
        foreach (iTween t in target.GetComponents<iTween>()) if (t.kind == kind) tween = t;
        if (tween == null) tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.isLocal = args.ContainsKey("isLocal") && (bool)args["isLocal"];
        tween.from = tween.Current();
        tween.to = (Vector3)args[key];
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        // Without "easetype" this stub eases linearly and knows only linear and easeOutBounce,
        // while iTween defaults to easeOutExpo.
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        tween.oncomplete = args["oncomplete"] as string;
        tween.elapsed = 0;
        tween.enabled = true;
        if (tween.duration <= 0) tween.Finish();
    }

    Vector3 Current()
    {
        if (kind == Kind.Scale) return transform.localScale;
        if (kind == Kind.Rotate) return isLocal ? transform.localEulerAngles : transform.eulerAngles;
        return isLocal ? transform.localPosition : transform.position;
    }

    void Apply(Vector3 value)
    {
        if (kind == Kind.Scale) transform.localScale = value;
        else if (kind == Kind.Rotate && isLocal) transform.localEulerAngles = value;
        else if (kind == Kind.Rotate) transform.eulerAngles = value;
        else if (isLocal) transform.localPosition = value;
        else transform.position = value;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= duration - 1e-4f) { Finish(); return; }
        float t = elapsed / duration;
        Apply(from + (to - from) * (ease == EaseType.easeOutBounce ? Bounce(t) : t));
    }

    void Finish()
    {
        Apply(to);
        // The finished tween is only disabled here and reused by the next call, whereas iTween
        // destroys its component when done.
        enabled = false;
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }

    static float Bounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1 / d) return n * t * t;
        if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}
