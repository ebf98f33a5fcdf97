/// <summary>
/// State of a talent for the talent plane; False (the default) is a talent that cannot be raised.
/// </summary>
public enum TalentCondition
{
    False,
    Can,
    Count,
    Condition,
    Maxed,
    Active
}
