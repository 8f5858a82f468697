/// <summary>
/// Shows a hero just unlocked: its portrait and name.
/// </summary>
public class UnlockSuccessTip : TipBase
{
    public UILabel TitleLabel;

    public UISprite RoleIcon;

    /// <summary>
    /// _isBought: the hero came with a bought package rather than being unlocked in the game.
    /// </summary>
    public void HandRoleSucesss(int _index, string _roleName, bool _isBought)
    {
        TitleLabel.SetText(_isBought ? "购买成功" : "解锁成功");
        RoleIcon.spriteName = "Role_" + _index;
        ContentLabel.SetText(_roleName);
        Show(true);
    }

    public override void Invoke_Close()
    {
        Show(false);
        Pop.Invoke_CloseHandRoleSucesssPanel();
    }
}
