using UnityEngine;

/// <summary>
/// A character on stage, whose animation states an AnimaController runs.
/// </summary>
public class Character : MonoBehaviour
{
}
