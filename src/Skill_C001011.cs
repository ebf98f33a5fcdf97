/// <summary>
/// Ball skill with a per-second MP regeneration of level + 1 that, on each ball hit where the "pr"
/// check passes, adds the "mp" value to the role's mp.
/// </summary>
public class Skill_C001011 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "饮水鸡II";
        }
    }
    public override string valueTips
    {
        get
        {
            return "每秒增加魔法回复" + S(K("cureMP").value) + "\n球击中有概" + S(K("pr").value.P()) + "概率回复魔法" + S(K("mp").value);
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("cureMP", level+1);
        K("pr").baseValue = 0.05f;
        K("mp").baseValue = 2f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        // Uses BallHit rather than OnHurtBody; the 0.05 chance and 2 MP bases do not scale with
        // level.
        if (K("pr").value.R()) role.mpController.mp += K("mp").value;
    }


}
