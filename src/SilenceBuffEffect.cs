/// <summary>
/// Blocks skills: Init adds the Skill limit, and Destroy removes it after base cleanup.
/// </summary>
public class SilenceBuffEffect : BuffEffect
{
	public override void Init()
	{
		limit.AddLimit(RoleLimit.Skill);
	}

	public override void Destroy()
	{
		base.Destroy();
		limit.RemoveLimit(RoleLimit.Skill, false);
	}
}
