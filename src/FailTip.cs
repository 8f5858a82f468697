using System;

/// <summary>
/// A two-button tip: a title, a message, and for each button its text, a hint below it and what
/// it does. A click closes the tip, and the full-box warning given with it, before its action.
/// </summary>
public class FailTip : TipBase
{
    public UILabel TitleLabel;

    public UILabel Btn1Label;

    public UILabel Btn2Label;

    public UILabel Btn1TipLabel;

    public UILabel Btn2TipLabel;

    private Action btn1CallBack;

    private Action btn2CallBack;

    private FullBoxWarningTip fullBoxWarningTip;

    public void InitContent(string _tip, string _content, string _btn1Content, string _btn2Content, string _btn1Tip, string _btn2Tip,
        Action _btn1CallBack, Action _btn2CallBack, FullBoxWarningTip _fullBoxWarningTip)
    {
        TitleLabel.SetText(_tip);
        ContentLabel.SetText(_content);
        Btn1Label.SetText(_btn1Content);
        Btn2Label.SetText(_btn2Content);
        Btn1TipLabel.SetText(_btn1Tip);
        Btn2TipLabel.SetText(_btn2Tip);
        btn1CallBack = _btn1CallBack;
        btn2CallBack = _btn2CallBack;
        fullBoxWarningTip = _fullBoxWarningTip;
    }

    public void Invoke_Btn1()
    {
        click(btn1CallBack);
    }

    public void Invoke_Btn2()
    {
        click(btn2CallBack);
    }

    private void click(Action _callBack)
    {
        base.Invoke_Close();
        if (fullBoxWarningTip != null)
        {
            fullBoxWarningTip.Show(false);
        }
        if (_callBack != null)
        {
            _callBack();
        }
    }

    public override void Invoke_Close()
    {
        click(null);
    }
}
