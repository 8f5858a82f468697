using UnityEngine;

/// <summary>
/// Controls the running hero; it plays the current model's animation.
/// </summary>
public class RoleControl : MonoBehaviour
{
    public static RoleControl m_pIns;

    [HideInInspector]
    public Animation m_animation;

    void Awake()
    {
        m_pIns = this;
    }
}
