/*
 * Plays one sprite firework at a time. ShowEffect hides any firework still running and starts the
 * chosen sprite at frame 1. Update then moves on one frame each time FrameTime has built up, and
 * hides the sprite after FrameCount frames.
 */
using UnityEngine;

/// <summary>
/// A firework at the upper or the lower place: its sprite runs through the frames
/// "firework_1" … "firework_&lt;FrameCount&gt;", FrameTime apart, then hides.
/// </summary>
public class FireworkEffectBase : MonoBehaviour
{
    public UISprite UpEffect;
    public UISprite DownEffect;
    public int FrameCount = 5;
    public float FrameTime = 0.1f;

    private UISprite playing;
    private int frame;
    private float timer;

    void Awake()
    {
        UpEffect.gameObject.SetActive(false);
        DownEffect.gameObject.SetActive(false);
    }

    public virtual void ShowEffect(bool _isUp)
    {
        if (playing != null)
        {
            playing.gameObject.SetActive(false);
        }
        playing = _isUp ? UpEffect : DownEffect;
        frame = 1;
        timer = 0;
        playing.spriteName = "firework_" + frame;
        playing.gameObject.SetActive(true);
    }

    void Update()
    {
        // The timer runs only while a firework plays, and a frame changes at most once per Update.
        // With FrameTime 0.1 and 5 frames, frame 1 shows at 0, frame 5 at 0.4, and the sprite
        // hides at about 0.5 seconds.
        if (playing == null || (timer += Time.deltaTime) < FrameTime)
        {
            return;
        }
        timer = 0;
        if (++frame > FrameCount)
        {
            playing.gameObject.SetActive(false);
            playing = null;
            return;
        }
        playing.spriteName = "firework_" + frame;
    }
}
