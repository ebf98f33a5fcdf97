/// <summary>
/// Names of the equipment skills' value keys (Skill_500000x): a member's name is the role
/// property the skill raises, as in K(EK.gainGold.ToString()).
/// </summary>
public enum EK
{
    multiplyAttack,
    criticalDamage,
    gainGold
}
