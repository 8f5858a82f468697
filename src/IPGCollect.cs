/// <summary>
/// A collector of the game's own events: item and level events, item use, and the player's id.
/// </summary>
public interface IPGCollect
{
    void OnSelfItem(string _id, string _label);

    void OnSelfItemOnce(string _id, string _label);

    void OnUseItem(string _useItemName, string _useItemNum, string _getItemName, string _getItemNum);

    void UserIdInit(string _uid);
}
