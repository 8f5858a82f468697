/// <summary>
/// Shows a failed request's message.
/// </summary>
public class RequestFailNewTip : TipBase
{
    public void SetContent(string _content)
    {
        ContentLabel.SetText(_content);
    }
}
