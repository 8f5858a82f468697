// Stand-in for the NGUI widgets the game uses: labels and sprites (what the text renderer shows),
// the grid that lays its active children out in a column, the scroll view and bars, the text
// input, and the tweens that run over frames and then call their onFinished delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    public Vector2 localSize { get { return new Vector2(width, height); } }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>Snaps the widget to whole pixels: scale one, position rounded (no art sizes it here).</summary>
    public void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localScale = Vector3.one;
        transform.localPosition = new Vector3((float)System.Math.Round(p.x), (float)System.Math.Round(p.y), (float)System.Math.Round(p.z));
    }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UIBasicSprite : UIWidget
{
    public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite
{
    public string spriteName = "";
    public UIAtlas atlas;
}

/// <summary>The texture a sprite's art is cut from.</summary>
public class UIAtlas : MonoBehaviour { }

public class UIGrid : MonoBehaviour
{
    public float cellHeight = 100f;
    public bool repositionNow;

    void LateUpdate()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>Lays the active children out in a column, one cell apart.</summary>
    public void Reposition()
    {
        int row = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf) continue;
            child.localPosition = new Vector3(0f, -cellHeight * row++, 0f);
        }
    }
}

public class UIProgressBar : UIWidget
{
    public float value;
}

public class UIScrollBar : UIProgressBar { }

public class UIScrollView : MonoBehaviour
{
    public UIScrollBar verticalScrollBar;

    /// <summary>Scrolls back to the top of the content.</summary>
    public void ResetPosition()
    {
        transform.localPosition = Vector3.zero;
        if (verticalScrollBar != null) verticalScrollBar.value = 0f;
    }
}

public class UIInput : MonoBehaviour
{
    public string value = "";

    /// <summary>Text typed in, as from a keyboard.</summary>
    public void Insert(string text) { value += text; }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public void Execute() { callback?.Invoke(); }

    /// <summary>Replaces the list's delegates with this one.</summary>
    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray()) del.Execute();
    }
}

/// <summary>Runs its tween factor from 0 to 1 (forward) or back (reverse) over its duration.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float tweenFactor;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    int direction;

    public void PlayForward() { Play(1); }

    public void PlayReverse() { Play(-1); }

    void Play(int dir)
    {
        direction = dir;
        enabled = true;
    }

    void Update()
    {
        if (direction == 0) return;
        tweenFactor += direction * Time.deltaTime / (duration > 0f ? duration : Time.deltaTime);
        bool finished = direction > 0 ? tweenFactor >= 1f : tweenFactor <= 0f;
        if (finished) tweenFactor = direction > 0 ? 1f : 0f;
        OnUpdate(tweenFactor);
        if (!finished) return;
        direction = 0;
        EventDelegate.Execute(onFinished);
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localPosition = from + factor * (to - from); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = from + factor * (to - from); }
}
