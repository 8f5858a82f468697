/*
 * Wraps Unity's PlayerPrefs behind one lazily created instance, so every saved value the game
 * reads or writes (level progress, box slots, spins, item stocks) goes through these string-keyed
 * calls.
 */
using UnityEngine;

/// <summary>
/// The player's saved values, kept through PlayerPrefs so they survive a restart.
/// </summary>
public class LocalInfoLogic
{
    private static LocalInfoLogic _pIns = null;

    public static LocalInfoLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new LocalInfoLogic();
            }
            return _pIns;
        }
    }

    private LocalInfoLogic()
    {
    }

    /// <summary>
    /// The default comes back for a key never saved, so on a fresh install "LotteryCount" reads 3.
    /// </summary>
    public int GetInt(string _key, int _defaultValue)
    {
        return PlayerPrefs.GetInt(_key, _defaultValue);
    }

    public void SetInt(string _key, int _value)
    {
        PlayerPrefs.SetInt(_key, _value);
    }

    public string GetString(string _key, string _defaultValue)
    {
        return PlayerPrefs.GetString(_key, _defaultValue);
    }

    public void SetString(string _key, string _value)
    {
        PlayerPrefs.SetString(_key, _value);
    }

    public bool HasKey(string _key)
    {
        return PlayerPrefs.HasKey(_key);
    }

    /// <summary>
    /// Wipes every key: afterwards LevelProgress reads 1 and each box slot reads empty.
    /// </summary>
    public void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
