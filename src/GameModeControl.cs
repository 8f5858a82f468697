/*
 * Stores the current and previous game mode and answers one yes/no check per mode, each against
 * the current mode only. LastGameMode is only stored and read here, never compared. The private
 * constructor means the rest of the program reaches this class through
 * Singleton<GameModeControl>.Instance.
 */
using UnityEngine;

public class GameModeControl
{
    private GameModeControl()
    {
    }

    private GAME_MODE lastGameMode;
    public GAME_MODE LastGameMode
    {
        get
        {
            return lastGameMode;
        }
        set
        {
            lastGameMode = value;
        }
    }

    private GAME_MODE curGameMode;
    public GAME_MODE CurGameMode
    {
        get
        {
            return curGameMode;
        }
        set
        {
            curGameMode = value;
        }
    }

    public bool IsInRankMode()
    {
        return CurGameMode == GAME_MODE.RANK_MODE;
    }

    public bool IsInLevelMode()
    {
        return CurGameMode == GAME_MODE.LEVEL_MODE;
    }

    public bool IsInEndlessMode()
    {
        return CurGameMode == GAME_MODE.ENDLESS_MODE;
    }
    public bool IsInPKMode()
    {
        return CurGameMode == GAME_MODE.PK_MODE;
    }
    public bool IsInQinZiMode()
    {
        return CurGameMode == GAME_MODE.QINZI_MODE;
    }
}
