using LitJson;
using UnityEngine;

/// <summary>
/// Mail refreshes, told to the mail panel.
/// </summary>
public interface IMailRefresh
{
    void RefreshMail(bool _isShowTip);
}

/// <summary>
/// Asks the mail server for the player's mails and shows how many wait on the mail panel. With
/// _isShowTip a failed refresh is told to the player.
/// </summary>
public class RefreshMailLogic : IMailRefresh
{
    public int MailCount { get; private set; }

    public void RefreshMail(bool _isShowTip)
    {
        Singleton<ServerLogic>.Instance.GetMail(UserAccount.Instance.UID, (_reply) =>
        {
            MailCount = JsonMapper.ToObject(_reply.Split('|')[1])["mail_list"].Count;
            MailPanelLogic.m_pIns.ShowMailCount(MailCount);
        }, (_err) =>
        {
            if (_isShowTip) Debug.LogError("RefreshMail failed: " + _err);
        });
    }
}
