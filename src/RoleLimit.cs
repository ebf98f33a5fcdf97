/// <summary>
/// What a role or body is kept from doing, or is marked as, while the limit stands.
/// </summary>
public enum RoleLimit
{
    Move,
    Attack,
    Attacking,
    Skill,
    Channel,
    Dying,
    Suspended,
    Invincibility
}
