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

/// <summary>
/// Fades the music out: FadeSoundByType takes the music playing, of that clip's name or any with an
/// empty name, down to silence over FadeTime seconds, then stops it.
/// </summary>
public class SoundPlayerController : MonoBehaviour
{
    public static SoundPlayerController m_pIns;

    public const float FadeTime = 0.5f;

    private bool fading;

    void Awake()
    {
        m_pIns = this;
    }

    public void FadeSoundByType(string _type)
    {
        AudioSource music = MusicController.m_pIns.MusicSource;
        fading |= music.isPlaying && (_type == string.Empty || music.clip.name == _type);
    }

    void Update()
    {
        AudioSource music = MusicController.m_pIns.MusicSource;
        if (!fading)
            return;
        music.volume -= Time.deltaTime / FadeTime;
        if (music.volume <= 0f)
        {
            music.Stop();
            music.volume = 1f;
            fading = false;
        }
    }
}
