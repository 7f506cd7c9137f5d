// Stand-in for NGUI's UITweener: runs for its duration on the frame clock, then disables itself and calls onFinished.
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public delegate void OnFinished(UITweener tween);

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Style style;

    public float duration = 1f;

    public OnFinished onFinished;

    private float mTime;

    /// <summary>
    /// Nothing is animated here, unlike NGUI, which applies the tween each frame; only the finish
    /// is timed.
    /// </summary>
    void Update()
    {
        mTime += Time.deltaTime;
        if (mTime < duration || style != Style.Once)
        {
            return;
        }
        enabled = false;
        if (onFinished != null)
        {
            onFinished(this);
        }
    }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>();
        if (tween == null)
        {
            tween = go.AddComponent<T>();
        }
        tween.duration = duration;
        tween.mTime = 0f;
        tween.onFinished = null;
        tween.style = Style.Once;
        tween.enabled = true;
        return tween;
    }
}
