/// <summary>
/// Marks a skill as active (used by the player); a skill without it counts as passive.
/// </summary>
public interface IActiveSkill
{
}
