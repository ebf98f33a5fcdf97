/// <summary>
/// Names of skill value keys: a member's name is the key, as in K(_K.AttackRate.ToString()).
/// </summary>
public enum _K
{
    AttackRate,
    skillAttack
}
