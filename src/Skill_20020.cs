/// <summary>
/// Every ball hurt gives the struck role a buff that lasts Time (2, 3 or 4 seconds by level), sets
/// palsy and lowers thunderResistance by 0.2 * level. The buff goes on the role's buff controller,
/// not the body's.
/// </summary>
public class Skill_20020 : BallProduceSkill {
    public static string Name {
        get {
            return "麻痹";
        }
    }

    public override string valueTips {
        get {
            return "攻击有" + S(K("Pr").value.P()) + "概率，碰触敌人晕眩" + S(K("Time").value) + "秒，并且减少雷系抗性";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        base.PropertyHandle();
        K("Time").baseValueLevelList.Adds(2, 3, 4);
        K(K_BallHurtPR).baseValue = 1f;
    }

    protected override void BallHurt(HurtData data) {
        Buff buff = new Buff(this, K("Time").value);
        buff.id = uniqueID + "_" + id;
        buff.SetPalsy();
        buff.SetProperty("thunderResistance", -0.2f * level, false);
        data.sufferBody.role.buffController.AddBuff(buff);
    }
}
