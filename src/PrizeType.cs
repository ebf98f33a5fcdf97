/// <summary>
/// What stands on a prize point; NULL (the default) is a free point.
/// </summary>
public enum PrizeType
{
    NULL,
    MONSTER,
    STAR
}
