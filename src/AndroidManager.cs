using UnityEngine;

/// <summary>
/// Hands out the device's Java side (the player's activity), made on first use.
/// </summary>
public class AndroidManager : Singleton<AndroidManager>
{
    private IAndroid curAndroidObj;

    private AndroidManager()
    {
    }

    public IAndroid CurAndroidObj
    {
        get
        {
            if (curAndroidObj == null)
            {
                curAndroidObj = new AndroidActivity();
            }
            return curAndroidObj;
        }
    }
}

/// <summary>
/// The Unity player's activity on the device, which carries the game's billing, ad and share calls.
/// </summary>
public class AndroidActivity : IAndroid
{
    public AndroidActivity()
    {
        Content = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
    }

    public AndroidJavaObject Content { get; private set; }
}
