using LitJson;

/// <summary>
/// A PK ticket wheel: its ticket type and how many spins a day it allows (5 until the server's
/// wheel config arrives).
/// </summary>
public class Wheel
{
    public TICKET_TYPE CurTicketType { get; private set; }
    public int MaxLotteryCountDaily { get; private set; }

    public Wheel()
    {
        MaxLotteryCountDaily = 5;
    }

    public Wheel(JsonData _json)
    {
        CurTicketType = _json["ticket_type"].ToString().Convert2EnumType<TICKET_TYPE>();
        MaxLotteryCountDaily = (int)_json["max_daily"];
    }

    public void Init(Wheel _wheel)
    {
        CurTicketType = _wheel.CurTicketType;
        MaxLotteryCountDaily = _wheel.MaxLotteryCountDaily;
    }
}
