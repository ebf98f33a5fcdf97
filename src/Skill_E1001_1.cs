/*
 * Defines small Skill subclasses. Each one overrides PropertyHandle to set values through
 * SetRoleProperty or K(...).baseValue, and overrides valueTips to build its display text from
 * those same keys, so the text reads back whatever the handler set. Reward cards set no stats:
 * they only mark themselves disposable in PropertyHandle and do their work in UseHandle. That work
 * is drawing random skills from SkillManager.card1List for PlayerManager.AddTodoSkill, drawing an
 * artifact, adding gold, or adding a random pet. One subclass derives from HaloSkill and also
 * builds a pet-attack buff in UpdateBuff.
 */
using System.Collections.Generic;
using System.Numerics;

public class Skill_E1001_1 : Skill
{

    public static string Name { get { return "火攻击"; } }

    /// <summary>
    /// The tooltip reads the amount back through K instead of repeating 0.2, so changing the number
    /// in PropertyHandle updates the text without editing this line.
    /// </summary>
    public override string valueTips { get { return "火焰攻击增加" + S(K("fireAttack").value.P()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("fireAttack", 0.2f);
    }
}

public class Skill_E1001_2 : Skill
{
    public static string Name { get { return "冰攻击"; } }

    public override string valueTips { get { return "冰霜攻击增加" + S(K("iceAttack").value.P()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("iceAttack", 0.2f);
    }
}

public class Skill_E1001_3 : Skill
{
    public static string Name { get { return "雷攻击"; } }

    public override string valueTips { get { return "闪电攻击增加" + S(K("thunderAttack").value.P()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("thunderAttack", 0.2f);
    }
}

public class Skill_E1002_1 : Skill
{
    public static string Name { get { return "信仰"; } }


    public override string valueTips { get { return "每秒魔法回复增加" + S(K("cureMP").value); } }
    protected override void PropertyHandle()
    {
        // The bonus grows linearly with level: level 1 gives 3, and level 3 gives 3 * 2 + 1 = 7.
        SetRoleProperty("cureMP", level * 2 + 1);
    }
}

public class Skill_E1002_2 : Skill
{

    public static string Name { get { return "攻击力提升"; } }

    public override string valueTips { get { return "攻击力增加" + S(K("attack").value.P()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attack", 0.1f, true);
    }
}

public class Skill_E1003_1 : Skill
{
    public static string Name { get { return "随机获得3个1级1星技能"; } }

    public override string valueTips { get { return "随机获得3个1级1星技能"; } }

    protected override void PropertyHandle()
    {
        // No stats are registered here; the card only sets disposable, and its whole effect lives
        // in UseHandle.
        disposable = true;
    }

    protected override void UseHandle()
    {
        var skills = new List<Skill>();
        // The three draws are independent, so the same id can come up more than once. The int
        // overload of Random.Range has an exclusive upper bound, so every index from 0 to Count -
        // 1 is possible. card1List must be non-empty, or the lookup at index 0 throws.
        for (int i = 0; i < 3; i++)
        {
            var id = SkillManager.card1List[UnityEngine.Random.Range(0, SkillManager.card1List.Count)];
            // Each drawn id is turned into a level 1 skill.
            skills.Add(SkillManager.GetSkill(id, 1));
        }

        // All three skills are handed over in a single call, after the loop has finished.
        PlayerManager.Instance.AddTodoSkill(skills);
    }
}

//---------------羽毛技能分隔符--------

/// <summary>
/// 获得5级技能
/// </summary>
public class Skill_E1003_2 : Skill
{
    public static string Name { get { return "随机获得1个5级1星技能"; } }

    public override string valueTips { get { return "随机获得1个5级1星技能"; } }

    protected override void PropertyHandle()
    {
        disposable = true;
    }

    // 5级技能
    protected override void UseHandle()
    {
        List<Skill> skills = new();
        // The loop runs exactly once. The draw matches Skill_E1003_1, but GetSkill is asked for
        // level 5.
        for (int i = 0; i < 1; i++)
        {
            var id = SkillManager.card1List[UnityEngine.Random.Range(0, SkillManager.card1List.Count)];
            skills.Add(SkillManager.GetSkill(id, 5));
        }

        PlayerManager.Instance.AddTodoSkill(skills);
    }
}

/// <summary>
/// 获得1个稀有神器
/// </summary>
public class Skill_E1003_3 : Skill
{
    public static string Name { get { return "随机获得1个稀有神器"; } }

    public override string valueTips { get { return "随机获得1个稀有神器"; } }

    protected override void PropertyHandle()
    {
        disposable = true;
    }
    protected override void UseHandle()
    {
        var sid = SkillManager.GetRandomArtifact("2");
        // If the pool "2" draw comes back as "S1000000", one redraw is made from pool "1".
        // Whatever that second draw returns is used as is.
        if (sid == "S1000000")
        {
            sid = SkillManager.GetRandomArtifact("1");
        }

        player.skillArtifactController.AddSkill(sid, 1, -1);
    }
}

/// <summary>
/// 获得力量攻击力加10%
/// </summary>
public class Skill_E1004_1 : Skill
{
    public static string Name { get { return "获得力量"; } }

    public override string valueTips { get { return "攻击力" + K("attack").value.P().T(); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attack", 0.1f);
    }
}

/// <summary>
/// 获得金币
/// </summary>
public class Skill_E1004_2 : Skill
{
    public static string Name { get { return "获得金币"; } }

    public override string valueTips { get { return "获得" + S(K("gold").bigBaseValue) + "金币"; } }

    protected override void PropertyHandle()
    {
        // This is Unity's object truth test. The amount is forced to 3 only while a MissionManager
        // instance exists; otherwise bigBaseValue keeps whatever it already held.
        if (MonoSingleton<MissionManager>.Instance)
        {
            K("gold").bigBaseValue = 3;
        }

        disposable = true;
    }
    protected override void UseHandle()
    {
        // The gold granted is read from the key when the card is used, so it is the same amount
        // the tooltip shows.
        PlayerManager.Instance.AddGold(K("gold").bigBaseValue);
    }
}

//=============技能羽毛分隔线=============

public class Skill_E1005_1 : Skill
{
    public static string Name { get { return ""; } }

    public override string valueTips { get { return "生命值降低" + S(K("maxHP").value.P()) + "，攻击力增加" + S(K("attack").value.P()); } }
    protected override void PropertyHandle()
    {
        // The negative amount appears in valueTips through P after the word for "reduced", so the
        // sign is part of the displayed number.
        SetRoleProperty("maxHP", -0.3f, true);
        SetRoleProperty("attack", 0.2f, true);
    }
}

public class Skill_E1005_2 : HaloSkill
{
    public static string Name { get { return ""; } }

    public override string valueTips { get { return "自身攻击力减少" + S(K("attack").value.P()) + "，宠物攻击力增加" + S(K("pet_attack").value.P()); } }
    protected override void PropertyHandle()
    {
        // The penalty goes to the owner's attack. The pet bonus below is stored only as a key
        // value, and UpdateBuff turns it into a buff.
        SetRoleProperty("attack", -0.1f, true);
        K("pet_attack").baseValue = 0.2f;
        // haloType and the pet key are assigned before base.PropertyHandle is called last, so the
        // base handler runs after they hold these values.
        K(haloType).baseValue = 3;
        base.PropertyHandle();
    }

    protected override void UpdateBuff(BuffController buffController)
    {
        // A new Buff is built on every UpdateBuff call. The id combines uniqueID and id, and the
        // pet_attack amount is read from the key at the time of the call.
        haloBuff = new Buff(this, delTime);
        haloBuff.id = uniqueID + "_" + id;
        haloBuff.SetProperty("pet_attack", K("pet_attack").value, true);
        buffController.AddBuff(haloBuff);
    }
}

public class Skill_E1005_3 : Skill
{
    public static string Name { get { return ""; } }

    /// <summary>
    /// A single fireAttack value stands in for all three elements in the text, which works because
    /// all three are set to the same 0.3 below.
    /// </summary>
    public override string valueTips { get { return "自身攻击降低" + S(K("attack").value.P()) + "，冰火雷攻击增加" + S(K("fireAttack").value.P()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attack", -0.2f, true);
        SetRoleProperty("fireAttack", 0.3f, true);
        SetRoleProperty("iceAttack", 0.3f, true);
        SetRoleProperty("thunderAttack", 0.3f, true);
    }
}

public class Skill_E1006_1 : Skill
{
    public static string Name { get { return ""; } }

    public override string valueTips { get { return "宠物攻击力增加" + S(K("attackPet").value.P()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attackPet", 0.2f);
    }
}

public class Skill_E1006_2 : Skill
{
    public static string Name { get { return ""; } }

    public override string valueTips { get { return "宠物防御力增加" + S(K("defensePet").value); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("defensePet", 4f);
    }
}

public class Skill_E1006_3 : Skill
{
    public static string Name { get { return ""; } }

    public override string valueTips { get { return "宠物最大生命增加" + S(K("maxHPPet").value.P()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("maxHPPet", 0.25f);
    }
}

//羽毛
public class Skill_E1007_1 : Skill
{

    /// <summary>
    /// From here on the same stat bonuses repeat in several groups, with T applied to the number
    /// before S in the text.
    /// </summary>
    public override string valueTips { get { return "宠物攻击力增加" + S(K("attackPet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attackPet", 0.2f);
    }
}

public class Skill_E1007_2 : Skill
{

    public override string valueTips { get { return "宠物防御力增加" + S(K("defensePet").value.T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("defensePet", 4f);
    }
}

public class Skill_E1007_3 : Skill
{

    public override string valueTips { get { return "宠物最大生命增加" + S(K("maxHPPet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("maxHPPet", 0.25f);
    }
}

public class Skill_E1008_1 : Skill
{

    public override string valueTips { get { return "宠物物理攻击增加" + S(K("physicalAttackPet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("physicalAttackPet", 0.1f);
    }
}

public class Skill_E1008_2 : Skill
{

    public override string valueTips { get { return "宠物火焰攻击增加" + S(K("fireAttackPet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("fireAttackPet", 0.1f);
    }
}

public class Skill_E1008_3 : Skill
{

    public override string valueTips { get { return "宠物冰霜攻击增加" + S(K("iceAttackPet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("iceAttackPet", 0.1f);
    }
}
public class Skill_E1008_4 : Skill
{

    public override string valueTips { get { return "宠物闪电攻击增加" + S(K("thunderAttackPet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("thunderAttackPet", 0.1f);
    }
}
public class Skill_E1009_1 : Skill
{

    public override string valueTips { get { return "宠物攻击增加" + S(K("attackPet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attackPet", 0.3f);
    }
}

public class Skill_E1009_2 : Skill
{

    public override string valueTips { get { return "小鸡防御力增加" + S(K("defense").value.T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("defense", 3f);
    }
}
public class Skill_E1009_3 : Skill
{

    public override string valueTips { get { return "小鸡攻击力增加" + S(K("attack").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attack", 0.1f, true);
    }
}
public class Skill_E1010_1 : Skill
{

    /// <summary>
    /// The reduction in maxHP is printed with P and T but without S, matching the negative-first
    /// pattern used in Skill_E1017_1 and Skill_E1018_1.
    /// </summary>
    public override string valueTips { get { return "最大生命值" + K("maxHP").value.P().T() + "，宠物攻击增加" + S(K("physicalAttackPet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("maxHP", -0.1f, true);
        SetRoleProperty("attackPet", 0.1f);
    }
}

public class Skill_E1011_1 : Skill
{

    public override string valueTips { get { return "宠物格挡率增加" + S(K("blockRatePet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("blockRatePet", 0.3f, true);
    }
}
public class Skill_E1011_2 : Skill
{

    public override string valueTips { get { return "宠物防御力增加" + S(K("defensePet").value.T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("defensePet", 4f);
    }
}
public class Skill_E1011_3 : Skill
{

    public override string valueTips { get { return "宠物最大生命值增加" + S(K("maxHPPet").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("maxHPPet", 0.25f);
    }
}
public class Skill_E1012_1 : Skill
{

    public override string valueTips { get { return "格挡率增加" + S(K("blockRate").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("blockRate", 0.1f, true);
    }
}
public class Skill_E1012_2 : Skill
{

    public override string valueTips { get { return "防御力增加" + S(K("defense").value.T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("defense", 5f);
    }
}
public class Skill_E1012_3 : Skill
{

    public override string valueTips { get { return "最大生命值增加" + S(K("maxHP").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("maxHP", 0.3f, true);
    }
}
public class Skill_E1013_1 : Skill
{

    /// <summary>
    /// The text prints only iceAttack for the three penalties. This is correct because ice, thunder
    /// and physical all get the same -0.1. Skill_E1014_1, Skill_E1015_1 and Skill_E1016_1 follow
    /// the same pattern with their own lead element.
    /// </summary>
    public override string valueTips { get { return "火焰伤害增加" + S(K("fireAttack").value.P().T()) + "，冰霜、闪电、物理伤害" + S(K("iceAttack").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("fireAttack", 0.35f);
        SetRoleProperty("iceAttack", -0.1f);
        SetRoleProperty("thunderAttack", -0.1f);
        SetRoleProperty("physicalAttack", -0.1f);
    }
}
public class Skill_E1014_1 : Skill
{

    /// <summary>
    /// Here fireAttack is the key shown for the three 0.1 penalties.
    /// </summary>
    public override string valueTips { get { return "冰霜伤害增加" + S(K("iceAttack").value.P().T()) + "，闪电、火焰、物理伤害" + S(K("fireAttack").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("iceAttack", 0.35f);
        SetRoleProperty("fireAttack", -0.1f);
        SetRoleProperty("thunderAttack", -0.1f);
        SetRoleProperty("physicalAttack", -0.1f);
    }
}
public class Skill_E1015_1 : Skill
{

    public override string valueTips { get { return "闪电伤害增加" + S(K("thunderAttack").value.P().T()) + "，冰霜、火焰、物理伤害" + S(K("iceAttack").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("thunderAttack", 0.35f);
        SetRoleProperty("iceAttack", -0.1f);
        SetRoleProperty("fireAttack", -0.1f);
        SetRoleProperty("physicalAttack", -0.1f);
    }
}
public class Skill_E1016_1 : Skill
{

    /// <summary>
    /// The penalty shown is iceAttack, one of the three elements set to -0.1.
    /// </summary>
    public override string valueTips { get { return "物理伤害增加" + S(K("physicalAttack").value.P().T()) + "，冰霜、闪电、火焰伤害" + S(K("iceAttack").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("physicalAttack", 0.35f);
        SetRoleProperty("iceAttack", -0.1f);
        SetRoleProperty("thunderAttack", -0.1f);
        SetRoleProperty("fireAttack", -0.1f);
    }
}
public class Skill_E1017_1 : Skill
{

    /// <summary>
    /// Negative keys are listed first without S, then the boost. The same layout is used in
    /// Skill_E1017_2, Skill_E1018_1 and Skill_E1018_2.
    /// </summary>
    public override string valueTips { get { return "最大生命值" + K("maxHP").value.P().T() + "，攻击增加" + S(K("attack").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("maxHP", -0.1f, true);
        SetRoleProperty("attack", 0.3f, true);
    }
}
public class Skill_E1017_2 : Skill
{

    public override string valueTips { get { return "攻击力" + K("attack").value.P().T() + "，防御增加" + S(K("defense").value.T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attack", -0.05f, true);
        SetRoleProperty("defense", 6f, true);
    }
}
public class Skill_E1018_1 : Skill
{

    public override string valueTips { get { return "最大生命值" + K("maxHP").value.P().T() + "，暴击伤害增加" + S(K("criticalDamage").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("maxHP", -0.1f, true);
        SetRoleProperty("criticalDamage", 0.5f, true);
    }
}
public class Skill_E1018_2 : Skill
{

    public override string valueTips { get { return "攻击力" + K("attack").value.P().T() + "，最大生命值增加" + S(K("maxHP").value.P().T()); } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attack", -0.1f, true);
        SetRoleProperty("maxHP", 0.3f, true);
    }
}
public class Skill_E1019_1 : Skill
{
    public static string Name { get { return "随机获得1个稀有神器"; } }

    public override string valueTips { get { return "随机获得1个稀有神器"; } }

    protected override void PropertyHandle()
    {
        disposable = true;
    }
    protected override void UseHandle()
    {
        // This uses the same pool "2" draw with one fallback to pool "1" as Skill_E1003_3.
        var sid = SkillManager.GetRandomArtifact("2");
        if (sid == "S1000000")
        {
            sid = SkillManager.GetRandomArtifact("1");
        }

        player.skillArtifactController.AddSkill(sid, 1, -1);
    }
}
public class Skill_E1020_1 : Skill
{
    public static string Name { get { return "随机获得1个4星宠物"; } }

    public override string valueTips { get { return "随机获得1个4星宠物"; } }

    protected override void PropertyHandle()
    {
        disposable = true;
    }
    protected override void UseHandle()
    {
        // The list from GetPetList(4) must be non-empty. The index is drawn with the
        // exclusive-upper-bound int overload, so any entry can be picked.
        var list = PetManager.GetPetList(4);

        PlayerManager.Instance.AddPet(list[UnityEngine.Random.Range(0, list.Count)], 1);
    }
}
