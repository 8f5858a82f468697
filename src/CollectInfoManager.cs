/*
 * Every event reaches the analytics SDK through onEvent. Each named wrapper passes its event name
 * to send, followed by value names and values in turn, and send pairs them into a dictionary. The
 * lazily made instance holds no state. ClickShareBtn, PayCancel and PayFailed are instance methods
 * reached through it, and all the others are static.
 */
using System.Collections.Generic;
using TalkingData;

/// <summary>
/// The game's wrapper of the analytics SDK: each call sends one named event with its values.
/// </summary>
public class CollectInfoManager
{
    private static CollectInfoManager _instance = null;

    public static CollectInfoManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new CollectInfoManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The device's id, as the analytics SDK gives it.
    /// </summary>
    public static string deviceId { get { return TalkingDataGA.GetDeviceId(); } }

    /// <summary>
    /// Public, so callers can also send an event with a value dictionary of their own; send only
    /// builds that dictionary.
    /// </summary>
    public static void onEvent(string _eventId, Dictionary<string, string> _infos)
    {
        TalkingDataGA.OnEvent(_eventId, _infos);
    }

    /// <summary>
    /// Sends the event with its values given as name, value, name, value...
    /// </summary>
    private static void send(string _eventId, params string[] _keyValues)
    {
        // A fresh dictionary on each call, so no values carry from one event to the next.
        Dictionary<string, string> infos = new Dictionary<string, string>();
        // The i + 1 bound drops a trailing name with no value: for ("A","1","B") only A=1 is sent.
        // A repeated name keeps its last value, since the indexer overwrites.
        for (int i = 0; i + 1 < _keyValues.Length; i += 2)
        {
            infos[_keyValues[i]] = _keyValues[i + 1];
        }
        onEvent(_eventId, infos);
    }

    /// <summary>
    /// Reached as CollectInfoManager.instance.PayFailed(code); the code is sent as the single value
    /// Code.
    /// </summary>
    public void ClickShareBtn() { send("ClickShareBtn"); }
    public void PayCancel() { send("PayCancel"); }
    public void PayFailed(string _code) { send("PayFailed", "Code", _code); }

    /// <summary>
    /// Events without values send an empty dictionary.
    /// </summary>
    public static void GameLogin() { send("GameLogin"); }
    public static void EffectiveUser() { send("EffectiveUser"); }
    public static void RegisteredUser() { send("RegisteredUser"); }
    public static void QuestionClick() { send("QuestionClick"); }
    public static void Guide1Finish() { send("Guide1Finish"); }
    public static void Guide2Finish() { send("Guide2Finish"); }
    public static void Guide3Finish() { send("Guide3Finish"); }
    /// <summary>
    /// Each of these sends one value under a fixed name: BoxGet("GOLD") sends event BoxGet with
    /// BoxType=GOLD.
    /// </summary>
    public static void BoxBuySuccess(string _boxName) { send("BoxBuySuccess", "BoxName", _boxName); }
    public static void BoxGet(string _boxType) { send("BoxGet", "BoxType", _boxType); }
    public static void BoxOpen(string _boxType) { send("BoxOpen", "BoxType", _boxType); }
    public static void ItemBuy(string _itemName) { send("ItemBuy", "ItemName", _itemName); }
    public static void GoldExchange(string _coinNum) { send("GoldExchange", "CoinNum", _coinNum); }
    /// <summary>
    /// Two-value events; names alternate with their values in send's arguments, so Distance and
    /// RoleInfo arrive as two entries.
    /// </summary>
    public static void ChampionshipRunDistance(string _distance, string _roleInfo) { send("ChampionshipRunDistance", "Distance", _distance, "RoleInfo", _roleInfo); }
    public static void EndlessRunDistance(string _distance, string _roleInfo) { send("EndlessRunDistance", "Distance", _distance, "RoleInfo", _roleInfo); }
    public static void LevelComplete(string _level, string _info) { send("LevelComplete", "Level", _level, "Info", _info); }
    public static void LevelCompleteUser(string _level) { send("LevelCompleteUser", "Level", _level); }
    public static void LevelFailed(string _level, string _info) { send("LevelFailed", "Level", _level, "Info", _info); }
    public static void LevelFailedResult(string _info) { send("LevelFailedResult", "Info", _info); }
    public static void LevelReviveSuccess(string _level) { send("LevelReviveSuccess", "Level", _level); }
    public static void PK_Champion(string _room) { send("PK_Champion", "Room", _room); }
    public static void PK_Start(string _room) { send("PK_Start", "Room", _room); }
    public static void PKEnter(string _dec) { send("PKEnter", "Dec", _dec); }
    public static void PKSlot(string _wheel) { send("PKSlot", "Wheel", _wheel); }
    public static void VIPClick(string _vipLevel) { send("VIPClick", "VipLevel", _vipLevel); }
    public static void RoleBuySuccess(string _roleName) { send("RoleBuySuccess", "RoleName", _roleName); }
    public static void RoleUnlockSuccess(string _roleName) { send("RoleUnlockSuccess", "RoleName", _roleName); }
    public static void RoleChipBuySucess(string _roleName, string _chipNum) { send("RoleChipBuySucess", "RoleName", _roleName, "ChipNum", _chipNum); }
    /// <summary>
    /// The three-value event passes six arguments, so each of its names gets its value.
    /// </summary>
    public static void RoleUpgradeSuccess(string _roleName, string _roleLevel, string _costType) { send("RoleUpgradeSuccess", "RoleName", _roleName, "RoleLevel", _roleLevel, "CostType", _costType); }
    /// <summary>
    /// Value names differ per event (Code, BoxName, BoxType, Room and so on), so each event's keys
    /// are fixed in its own wrapper.
    /// </summary>
    public static void SuitBuySuccess(string _roleName, string _suitName) { send("SuitBuySuccess", "RoleName", _roleName, "SuitName", _suitName); }
}
