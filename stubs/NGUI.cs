// Small replacement of the NGUI user-interface kit, not NGUI itself: the widgets and tweens that the game's
// scripts use, with only the members that they call and that the scenes wire.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f);
    public float alpha { get => color.a; set => color.a = value; }
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

/// <summary>Setting a new value calls onChange, which the scene wires; Start sets the value once more, as NGUI's does.</summary>
public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public Action onChange;
    string selected;

    public string value
    {
        get => selected;
        set
        {
            if (selected == value) return;
            selected = value;
            onChange?.Invoke();
        }
    }

    void Start()
    {
        string s = selected ?? (items.Count > 0 ? items[0] : null);
        selected = null;
        value = s;
    }
}

public static class Localization
{
    public static string language;
}

/// <summary>An enabled tween plays from `from` to `to` over its duration, then disables itself.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    protected float factor;
    int direction = 1;

    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0f : 1f;
        Sample();
    }

    public void Play(bool forward)
    {
        direction = forward ? 1 : -1;
        enabled = true;
    }

    public void PlayForward() => Play(true);

    protected void Update()
    {
        factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
        Sample();
        if (factor == (direction > 0 ? 1f : 0f)) enabled = false;
    }

    protected abstract void Sample();
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f, value = 1f;

    protected override void Sample() => value = from + (to - from) * factor;
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample() => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void Sample() => transform.localEulerAngles = Vector3.Lerp(from, to, factor);
}
