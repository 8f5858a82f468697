using UnityEngine;

/// <summary>
/// The game's Java side on the device: Content is the object the native calls go to.
/// </summary>
public interface IAndroid
{
    AndroidJavaObject Content { get; }
}
