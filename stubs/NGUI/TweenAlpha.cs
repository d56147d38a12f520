// Stand-in for NGUI's tweeners: TweenAlpha fades a widget's alpha over game time.
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    protected float elapsed;
    protected bool running;

    /// <summary>
    /// Plays only once forward on scaled game time, with none of the delay, loop, ping-pong or
    /// easing curve that NGUI's UITweener offers.
    /// </summary>
    private void Update()
    {
        if (!running)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float factor = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        Sample(factor);
        if (factor >= 1f)
        {
            running = false;
            enabled = false;
        }
    }

    protected virtual void Sample(float factor)
    {
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenAlpha>();
        }
        UIWidget widget = go.GetComponent<UIWidget>();
        tween.from = widget != null ? widget.alpha : 1f;
        tween.to = alpha;
        tween.duration = duration;
        tween.elapsed = 0f;
        if (duration <= 0f)
        {
            tween.Sample(1f);
            tween.running = false;
            tween.enabled = false;
        }
        else
        {
            tween.running = true;
            tween.enabled = true;
        }
        return tween;
    }

    protected override void Sample(float factor)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = Mathf.Lerp(from, to, factor);
        }
    }
}
