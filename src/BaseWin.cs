using UnityEngine;

/// <summary>
/// The base of the game's panels and windows: a script on the panel's root object.
/// </summary>
public class BaseWin : MonoBehaviour
{
}
