/// <summary>
/// Entering the mail panel from another panel.
/// </summary>
public interface IMail
{
    void EnterMail(bool _isShowTip, PANEL_NAME _lastPanel);
}

/// <summary>
/// Brings in the mail panel, whose return goes back to the panel it was entered from, and
/// refreshes the mails; with _isShowTip a failed refresh is told.
/// </summary>
public class EnterMailLogic : IMail
{
    private readonly IMailRefresh mailRefresh = new RefreshMailLogic();

    public void EnterMail(bool _isShowTip, PANEL_NAME _lastPanel)
    {
        UILogic.m_pIns.BringIn(PANEL_NAME.MAIL_PANEL);
        UILogic.m_pIns.PushPanel(_lastPanel);
        mailRefresh.RefreshMail(_isShowTip);
    }
}
