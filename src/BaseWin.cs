using UnityEngine;

/// <summary>
/// The base of the game's windows: the panels and the parts of panels that the UI root shows.
/// </summary>
public class BaseWin : MonoBehaviour
{
}
