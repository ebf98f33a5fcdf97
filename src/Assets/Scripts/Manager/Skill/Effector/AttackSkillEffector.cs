/*
 * Three timed buff effectors share one pattern. Init stores the numbers, tip builds the
 * description text from them, and Use turns them into a Buff tagged with the skill's uniqueID. Use
 * hands that buff to the target role's buffController and then plays a particle effect on the
 * buff's sufferRole. The attack variant adds critical chance and critical damage only when they
 * are nonzero, and the defense variant picks its default effect only for a positive value. Init
 * has to run before Use, because every field starts at zero.
 */
using Assets.Scripts.Scene.Buff;

namespace Assets.Scripts.Manager.Skill.Effector
{
    public class AttackSkillEffector : SkillEffector
    {
        float time, value;
        float criticalChance, criticalDamage;
        public override string tip
        {
            get
            {
                // The critical chance and critical damage clauses drop out of the text when their
                // values are 0, so a plain attack buff shows only the attack and duration parts.
                var s = "攻击力提高" + value.P(100).T() + "，" + (criticalChance == 0 ? "" : "暴击率提高" + criticalChance.P(100).T() + "，") + (criticalDamage == 0 ? "" : "暴击伤害提高" + criticalDamage.P(100).T() + "，").TrimEnd("，".ToCharArray()) + "持续" + time.T() + "秒";
                return s;
            }
        }

        public void Init(float time, float value,
            float criticalChance = 0, float criticalDamage = 0)
        {
            this.time = time;
            this.value = value;
            this.criticalChance = criticalChance;
            this.criticalDamage = criticalDamage;
        }

        public void Use(Role role)
        {
            // A zero duration means no buff and no particle effect at all.
            if (time == 0) { return; }
            var buff = new Buff(skill, time);
            buff.id = skill.uniqueID;
            buff.SetAttack(value);
            // Only nonzero critical values are written to the buff, so Init's defaults of 0 leave
            // those properties untouched.
            if (criticalChance != 0)
            {
                buff.SetProperty("criticalChance", criticalChance, true);
            }
            if (criticalDamage != 0)
            {
                buff.SetProperty("criticalDamage", criticalDamage, true);
            }

            role.buffController.AddBuff(buff);

            // The default is stored into the field, so later Use calls keep it and skip this
            // branch.
            if (effectObject == "")
            {
                effectObject = Effect.AttackOnceBuff;
            }
            Effect.CreateEffect(effectObject, buff.sufferRole.gameObject).AddComponent<ParticleAutoDestruction>();
        }
    }

    public class AttackSpeedSkillEffector : SkillEffector
    {
        float time, value;
        public override string tip
        {
            get
            {
                var s = ("使目标攻击速度" + value.P(100).T() + ("，持续" + time.T() + "秒"));
                return s;
            }
        }

        public void Init(float time, float value)
        {
            this.time = time;
            this.value = value;
        }

        public void Use(Role role)
        {
            // This variant has no zero-duration guard, so a buff is built and added even when time
            // is 0.
            var buff = new Buff(skill, time);
            buff.id = skill.uniqueID;
            buff.SetAttackSpeed(value);
            role.buffController.AddBuff(buff);

            if (effectObject == "")
            {
                effectObject = Effect.AttackOnceBuff;
            }
            Effect.CreateEffect(effectObject, buff.sufferRole.gameObject).AddComponent<ParticleAutoDestruction>();
        }
    }

    public class DefenseSkillEffector : SkillEffector
    {
        float time, value;
        public override string tip
        {
            get
            {
                var s = ("使目标防御力提高" + value.T() + ("，持续" + time.T() + "秒"));
                return s;
            }
        }

        public void Init(float time, float value)
        {
            this.time = time;
            this.value = value;
        }

        public void Use(Role role)
        {
            if (time == 0) { return; }
            var buff = new Buff(skill, time);
            buff.id = skill.uniqueID;
            buff.SetDefense(value);
            role.buffController.AddBuff(buff);
            // The default effect is chosen only for a positive value. A negative defense change
            // with no configured effect therefore shows nothing, because of the empty check below.
            if (effectObject == "" && value > 0)
            {
                effectObject = Effect.DefenseOnceBuff;
            }
            if (effectObject != "")
                Effect.CreateEffect(effectObject, buff.sufferRole.gameObject).AddComponent<ParticleAutoDestruction>();

        }
    }
}
