// Stand-in for the NGUI interface toolkit: the widgets, buttons, toggles and tweens that the scripts use, written
// from their calls. Nothing is drawn; each widget holds its value, and the host reads them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class DoNotObfuscateNGUI : Attribute
{
}

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = new Color(1, 1, 1);
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIButton : MonoBehaviour
{
    public string normalSprite = "";
    public List<Action> onClick = new List<Action>();

    void OnClick()
    {
        foreach (Action action in onClick.ToArray())
        {
            action();
        }
    }
}

/// <summary>A click turns it on within its group, the others of the group off; without a group it flips.</summary>
public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> active = new List<UIToggle>();

    public bool value;
    public int group;
    public List<Action> onChange = new List<Action>();

    void OnEnable()
    {
        active.Add(this);
    }

    void OnDisable()
    {
        active.Remove(this);
    }

    void OnClick()
    {
        var changed = new List<UIToggle>();
        if (group == 0)
        {
            value = !value;
            changed.Add(this);
        }
        else
        {
            foreach (UIToggle toggle in active.ToArray())
            {
                bool on = toggle == this;
                if (toggle.group == group && toggle.value != on)
                {
                    toggle.value = on;
                    changed.Add(toggle);
                }
            }
        }
        foreach (UIToggle toggle in changed)
        {
            foreach (Action action in toggle.onChange.ToArray())
            {
                action();
            }
        }
    }
}

/// <summary>Plays a value from `from` (0) to `to` (1) over duration seconds while its Update runs.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float factor;
    int direction;

    public void PlayForward()
    {
        direction = 1;
    }

    public void PlayReverse()
    {
        direction = -1;
    }

    public void ResetToBeginning()
    {
        factor = 0;
        Apply(0);
    }

    void Update()
    {
        if (direction == 0)
        {
            return;
        }
        factor = Math.Max(0, Math.Min(1, factor + direction * Time.deltaTime / duration));
        Apply(factor);
        if (factor == 0 || factor == 1)
        {
            direction = 0;
        }
    }

    protected abstract void Apply(float f);
}

public class TweenAlpha : UITweener
{
    public float from = 1;
    public float to = 1;
    public float value = 1;

    protected override void Apply(float f)
    {
        value = from + (to - from) * f;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float f)
    {
        transform.localPosition = from + (to - from) * f;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1);
    public Vector3 to = new Vector3(1, 1, 1);

    protected override void Apply(float f)
    {
        transform.localScale = from + (to - from) * f;
    }
}

public static class NGUITools
{
    /// <summary>The first active, enabled camera that sees the layer.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        foreach (Camera camera in Camera.allCameras)
        {
            if ((camera.cullingMask & (1 << layer)) != 0)
            {
                return camera;
            }
        }
        return null;
    }
}
