using UnityEngine;

/// <summary>
/// Plays the game's sound effects (Resources/Sound/&lt;name&gt;) through its audio source.
/// </summary>
public class SoundController : MonoBehaviour
{
    public static SoundController m_pIns;

    public AudioSource SoundSource;

    void Awake()
    {
        m_pIns = this;
    }

    public AudioClip GetSoundClipByName(string _name)
    {
        return Resources.Load<AudioClip>("Sound/" + _name);
    }

    public void PlaySound(AudioClip _clip, bool _loop)
    {
        SoundSource.clip = _clip;
        SoundSource.loop = _loop;
        SoundSource.Play();
    }

    public void PlaySoundByName(string _name, bool _loop)
    {
        PlaySound(GetSoundClipByName(_name), _loop);
    }
}
