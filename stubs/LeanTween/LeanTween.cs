// Stand-in for LeanTween: tweens of position, rotation, scale, alpha and values, and delayed calls, advanced by the host's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only these ten of LeanTween's easing types are defined. The library has many more, such as
/// easeInOutQuad, easeOutBounce and easeOutElastic.
/// </summary>
public enum LeanTweenType { linear, easeOutQuad, easeInQuad, easeInCirc, easeOutCirc, easeInOutCirc, easeOutCubic, easeInOutCubic, easeInBack, easeOutBack }

public class LTDescr
{
    internal GameObject target;
    internal float time, delay, passed;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Func<Action<float>> begin;
    Action<float> apply;
    Action onComplete;
    Action<object> onCompleteObject;
    object onCompleteParam;
    internal Action<float> onUpdateFloat;
    internal Action<Color> onUpdateColor;

    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
    public LTDescr setOnComplete(Action<object> action) { onCompleteObject = action; return this; }
    public LTDescr setOnCompleteParam(object param) { onCompleteParam = param; return this; }
    public LTDescr setOnUpdate(Action<float> action) { onUpdateFloat = action; return this; }
    public LTDescr setOnUpdate(Action<Color> action) { onUpdateColor = action; return this; }

    /// <summary>Advances by dt; true once finished. The start values are read when the delay ends.</summary>
    internal bool Advance(float dt)
    {
        passed += dt;
        if (passed < delay) return false;
        if (apply == null && begin != null) apply = begin();
        float t = time <= 0f ? 1f : Mathf.Clamp01((passed - delay) / time);
        apply?.Invoke(t >= 1f ? 1f : Ease(ease, t));
        if (t < 1f) return false;
        onComplete?.Invoke();
        onCompleteObject?.Invoke(onCompleteParam);
        return true;
    }

    static float Ease(LeanTweenType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case LeanTweenType.easeOutQuad: return 1f - (1f - t) * (1f - t);
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeInCirc: return 1f - (float)Math.Sqrt(1f - t * t);
            case LeanTweenType.easeOutCirc: return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
            case LeanTweenType.easeInOutCirc:
                return t < 0.5f ? (1f - (float)Math.Sqrt(1f - 4f * t * t)) / 2f : ((float)Math.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f) / 2f;
            case LeanTweenType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
            case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 3) / 2f;
            case LeanTweenType.easeInBack: return t * t * ((s + 1f) * t - s);
            case LeanTweenType.easeOutBack: return 1f + (t - 1f) * (t - 1f) * ((s + 1f) * (t - 1f) + s);
            default: return t;
        }
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    internal static void Reset() { tweens.Clear(); }

    /// <summary>
    /// Tweens here move only when the host's frame loop calls this with its frame time. The library
    /// advances them itself, each frame, from its own component.
    /// </summary>
    internal static void Update(float dt)
    {
        foreach (LTDescr d in tweens.ToList())
        {
            if (!tweens.Contains(d)) continue;
            if (!ReferenceEquals(d.target, null) && !d.target) { tweens.Remove(d); continue; }
            if (d.Advance(dt)) tweens.Remove(d);
        }
    }

    static LTDescr Add(GameObject target, float time, Func<Action<float>> begin)
    {
        LTDescr d = new LTDescr { target = target, time = time, begin = begin };
        tweens.Add(d);
        return d;
    }

    static Func<Action<float>> Between(Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> to)
    {
        return () =>
        {
            Vector3 from = get(), end = to(from);
            return t => set(t >= 1f ? end : Vector3.Lerp(from, end, t));
        };
    }

    static Func<Action<float>> Between(Func<float> get, Action<float> set, float to)
    {
        return () =>
        {
            float from = get();
            return t => set(t >= 1f ? to : from + (to - from) * t);
        };
    }

    public static LTDescr delayedCall(float delay, Action callback) { return Add(null, delay, null).setOnComplete(callback); }
    public static LTDescr delayedCall(float delay, Action<object> callback) { return Add(null, delay, null).setOnComplete(callback); }

    public static LTDescr value(GameObject go, float from, float to, float time)
    {
        LTDescr d = null;
        d = Add(go, time, () => t => d.onUpdateFloat?.Invoke(t >= 1f ? to : from + (to - from) * t));
        return d;
    }

    public static LTDescr value(GameObject go, Color from, Color to, float time)
    {
        LTDescr d = null;
        d = Add(go, time, () => t => d.onUpdateColor?.Invoke(t >= 1f ? to : new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t)));
        return d;
    }

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, Between(() => t.position, v => t.position = v, v => to));
    }

    public static LTDescr move(GameObject go, Transform to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, Between(() => t.position, v => t.position = v, v => to.position));
    }

    public static LTDescr move(RectTransform rt, Vector3 to, float time)
    {
        return Add(rt.gameObject, time, Between(() => rt.anchoredPosition, v => rt.anchoredPosition = v, v => to));
    }

    public static LTDescr moveX(GameObject go, float to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, Between(() => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), to));
    }

    public static LTDescr moveX(RectTransform rt, float to, float time)
    {
        return Add(rt.gameObject, time, Between(() => rt.anchoredPosition.x, x => rt.anchoredPosition = new Vector2(x, rt.anchoredPosition.y), to));
    }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, Between(() => t.localPosition, v => t.localPosition = v, v => to));
    }

    public static LTDescr moveLocalY(GameObject go, float to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, Between(() => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), to));
    }

    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, Between(() => t.localEulerAngles, v => t.localEulerAngles = v, v => to));
    }

    public static LTDescr rotateX(GameObject go, float to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, Between(() => t.localEulerAngles.x, x => t.localEulerAngles = new Vector3(x, t.localEulerAngles.y, t.localEulerAngles.z), to));
    }

    public static LTDescr rotateY(GameObject go, float to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, Between(() => t.localEulerAngles.y, y => t.localEulerAngles = new Vector3(t.localEulerAngles.x, y, t.localEulerAngles.z), to));
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, Between(() => t.localScale, v => t.localScale = v, v => to));
    }

    public static LTDescr scale(RectTransform rt, Vector3 to, float time) { return scale(rt.gameObject, to, time); }

    /// <summary>Fades the Graphic on the object.</summary>
    public static LTDescr alpha(RectTransform rt, float to, float time)
    {
        Graphic g = rt.GetComponent<Graphic>();
        return Add(rt.gameObject, time, g == null ? null : Between(() => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), to));
    }

    /// <summary>Drops the object's tweens without completing them.</summary>
    public static void cancel(GameObject go) { tweens.RemoveAll(d => ReferenceEquals(d.target, go)); }
    public static void cancel(RectTransform rt) { cancel(rt.gameObject); }
    /// <summary>
    /// The flag is ignored: every tween is dropped without its completion callback. Given true, the
    /// library calls each tween's onComplete first.
    /// </summary>
    public static void cancelAll(bool callComplete) { tweens.Clear(); }
}
