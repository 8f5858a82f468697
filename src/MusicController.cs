using UnityEngine;

/// <summary>
/// Plays the background music (Resources/Music/&lt;index&gt;) through its audio source, looped.
/// </summary>
public class MusicController : MonoBehaviour
{
    public static MusicController m_pIns;

    public AudioSource MusicSource;

    void Awake()
    {
        m_pIns = this;
    }

    public void PlayMusicByIndex(int _index)
    {
        MusicSource.clip = Resources.Load<AudioClip>("Music/" + _index);
        MusicSource.loop = true;
        MusicSource.Play();
    }
}
