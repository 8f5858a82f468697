/// <summary>
/// Tells that the hero is at its top level.
/// </summary>
public class MaxLevelTip : TipBase
{
    public UISprite RoleIcon;

    /// <summary>
    /// _index is the hero's place in the portrait row (its type minus one).
    /// </summary>
    public void ShowMaxLevel(int _index, string _roleName)
    {
        RoleIcon.spriteName = "Role_" + _index;
        ContentLabel.SetText(_roleName + " 已满级");
        Show(true);
    }

    public override void Invoke_Close()
    {
        Show(false);
        Pop.Invoke_CloseMaxLevel();
    }
}
