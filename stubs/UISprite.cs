// Stand-in for the UI plug-in: a sprite known by its name and alpha (no drawing), and the alpha
// tween, advanced by the frame step, that tells its event receiver when it has finished.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float alpha = 1;
}

public class TweenAlpha : MonoBehaviour
{
    public float from = 1;
    public float to = 1;
    public float duration = 1;
    public GameObject eventReceiver;
    public string callWhenFinished;
    float factor;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tween.duration = duration;
        tween.to = alpha;
        tween.factor = 0;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        factor = System.Math.Min(1, factor + Time.deltaTime / duration);
        GetComponent<UISprite>().alpha = from + (to - from) * factor;
        if (factor < 1) return;
        enabled = false;
        if (eventReceiver != null) eventReceiver.SendMessage(callWhenFinished);
    }
}
