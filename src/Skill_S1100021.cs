/// <summary>
/// Init subscribes to the player manager's onUpdateArtifactSkill event and runs the check once
/// right away; every later event runs it again. When the artifact controller returns skills for ids
/// 1100022, 1100023 and 1100024, the check adds S1100025. Destroy calls the base first and then
/// unsubscribes, so the check no longer runs on later events.
/// </summary>
public class Skill_S1100021 : Skill
{
    public static string Name
    {
        get
        {
            return "一条1";
        }
    }

         public override string valueTips
    {
        get
		{
			return "小鸡一条，好像没有什么用";
        }
    }

           public override void Init()
    {
        Singleton<PlayerManager>.Instance.onUpdateArtifactSkill.AddListener(UpdateArtifactSkill);
        Test();
    }

       private void UpdateArtifactSkill(string v) { Test(); }

    private void Test()
    {
        if (Singleton<PlayerManager>.Instance.skillArtifactController.GetSkillById("1100022") != null && Singleton<PlayerManager>.Instance.skillArtifactController.GetSkillById("1100023") != null && Singleton<PlayerManager>.Instance.skillArtifactController.GetSkillById("1100024") != null)
        {
            Singleton<PlayerManager>.Instance.skillArtifactController.AddSkill("S1100025");
        }
    }

    public override void Destroy()
    {
        base.Destroy();
        Singleton<PlayerManager>.Instance.onUpdateArtifactSkill.RemoveListener(UpdateArtifactSkill);
    }
}
