using UnityEngine;

/// <summary>
/// The sound settings: the volume the panels' own sound effects play at.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager m_pIns;

    public float m_SoundVolume = 1f;

    void Awake()
    {
        m_pIns = this;
    }
}
