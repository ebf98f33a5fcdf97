/// <summary>
/// Adds element debuffs to Skill_C001101's four damage bonuses: each body hit builds one buff
/// lasting "time1" and runs five separate "pr1" checks, each of which may add frost, froze,
/// burning, palsy or stun to it.
/// </summary>
public class Skill_C001102 : Skill_C001101
{
    new public static string Name
    {
        get
        {
            return "元素之力II";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n" + K("pr1").value.P().T() + "的概率使敌人" + Buff.E(BuffEffectType.Frost) + "\n" + K("pr1").value.P().T() + "的概率使敌人" + Buff.E(BuffEffectType.Froze) + "\n" + K("pr1").value.P().T() + "的概率使敌人" + Buff.E(BuffEffectType.Burning) + "\n" + K("pr1").value.P().T() + "的概率使敌人" + Buff.E(BuffEffectType.Palsy) + "\n" + K("pr1").value.P().T() + "的概率使敌人" + Buff.E(BuffEffectType.Stun);
        }
    }

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        K("pr1").baseValue = 0.05f + level * 0.05f;
        // Duration grows 0.2 s per level, so level 3 gives 2.6 s, while pr1 at level 3 is 0.05 +
        // 0.15 = 0.2.
        K("time1").baseValue = level * 0.2f + 2;
    }

    protected override void OnHurtBody(HurtData data)
    {
       
        Buff buff = new Buff(this, K("time1").value);
        buff.id = uniqueID + "_" + id + "_frost";
        if(K("pr1").value.R()) buff.SetFrost();
        if(K("pr1").value.R()) buff.SetFrozen();
        if(K("pr1").value.R()) buff.SetBurning(AttackRate(0.4f),0.5f);
        if(K("pr1").value.R()) buff.SetPalsy();
        if (K("pr1").value.R()) buff.SetStun();
        // The buff is added whether or not any check passed, and its id keeps the _frost suffix
        // whichever effects it carries.
        data.sufferBody.buffController.AddBuff(buff);

    }

    
}
