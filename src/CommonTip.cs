/// <summary>
/// A plain tip that only closes.
/// </summary>
public class CommonTip : TipBase
{
}
