/// <summary>
/// The player's switches: music, sound and the tutorial.
/// </summary>
public class SimpleGameConfigBase
{
    public SimpleGameConfigBase(bool _musicState, bool _soundState, bool _tutorialState)
    {
        MusicState = _musicState;
        SoundState = _soundState;
        TutorialState = _tutorialState;
    }

    public bool MusicState { get; private set; }

    public bool SoundState { get; private set; }

    public bool TutorialState { get; private set; }
}
