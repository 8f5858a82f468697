/// <summary>
/// Gender with UNKNOW as zero, so an unassigned Gender value defaults to UNKNOW.
/// </summary>
public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}
