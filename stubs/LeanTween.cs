// Stands in for LeanTween: tweens that move an object's local x or y to a value over a time,
// frame by frame, linearly, and call their completion action at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear
}

public class LTDescr
{
    internal GameObject target;
    internal bool alongY;
    internal float from, to, time, elapsed;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType ease)
    {
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr moveLocalX(GameObject target, float to, float time)
    {
        return Add(new LTDescr { target = target, from = target.transform.localPosition.x, to = to, time = time });
    }

    public static LTDescr moveLocalY(GameObject target, float to, float time)
    {
        return Add(new LTDescr { target = target, alongY = true, from = target.transform.localPosition.y, to = to, time = time });
    }

    static LTDescr Add(LTDescr tween)
    {
        tweens.Add(tween);
        return tween;
    }

    /// <summary>Moves each tween one frame on; run by the engine's frame.</summary>
    internal static void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            tween.elapsed += Time.deltaTime;
            float done = Math.Min(1, tween.elapsed / tween.time);
            Vector3 p = tween.target.transform.localPosition;
            float value = done < 1 ? tween.from + (tween.to - tween.from) * done : tween.to;
            if (tween.alongY)
                p.y = value;
            else
                p.x = value;
            tween.target.transform.localPosition = p;
            if (done < 1)
                continue;
            tweens.Remove(tween);
            tween.onComplete?.Invoke();
        }
    }
}
