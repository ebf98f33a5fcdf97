/// <summary>
/// Skill with only a name and fixed tooltip; S1100021 looks up id 1100022 among artifact skills.
/// </summary>
public class Skill_S1100022 : Skill
{
    public static string Name
    {
        get
        {
            return "一条2";
        }
    }

         public override string valueTips
    {
        get
		{
			return "小鸡一条，好像没有什么用";
        }
    }
}
