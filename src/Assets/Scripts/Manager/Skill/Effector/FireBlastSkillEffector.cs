/*
 * Applies a fire hit to one body. It places an optional effect at the body's effect point and adds
 * a timed burning buff with optional fire resistance. It then deals direct damage and raises the
 * hit and end callbacks. SetResistance must be called before Use to have an effect, and Init does
 * not reset it.
 */
using Assets.Scripts.Scene.Buff;

namespace Assets.Scripts.Manager.Skill.Effector
{
    public class FireBlastSkillEffector : SkillEffector
    {
        float attack;
        float burning;
        float time;
        float resistance;
        float interval;

        public override string tip
        {
            get
            {
                // The attack and resistance clauses are left out when their values are 0, while
                // the burning clause is always present.
                var s = $"{(attack == 0 ? "" : "额外造成" + attack.P(100).T() + skill.hurtElement.E + "伤害，")}附加{Buff.E(BuffEffectType.Burning)}，每{interval.T()}秒造成{burning.P(100).T()}{skill.hurtElement.E}伤害，{(resistance == 0 ? "" : "火焰抗性" + resistance.P(100).T() + "，")}"
                    + ("持续" + time.T() + "秒").TrimEnd("，".ToCharArray());
                return s;
            }
        }

        public void Init(float attack, float time, float burning, float interval = 0.5f)
        {
            this.attack = attack;
            this.time = time;
            this.burning = burning;
            this.interval = interval;
        }

        public void SetResistance(float resistance)
        {
            this.resistance = resistance;
        }

        public void Use(Body body)
        {
            if (effectObject != "")
            {
                var effect = ObjectProp.Instantiate(effectObject, MonoSingleton<SceneManager>.Instance.effectBox, "");
                effect.transform.localPosition = body.effectPoint;
                effect.AddComponent<ParticleAutoDestruction>();
            }
            var buff = new Buff(skill, time);
            // The buff id joins uniqueID and id with an underscore, so it never equals the plain
            // uniqueID that the stat buffs use.
            buff.id = skill.uniqueID + "_" + skill.id;
            // The per-tick burning amount comes from skill.AttackRate applied to the burning ratio
            // and is dealt every interval seconds, which defaults to 0.5.
            buff.SetBurning(skill.AttackRate(burning), interval);
            buff.SetFireResistance(resistance);
            body.buffController.AddBuff(buff);

            // Direct damage is dealt here without any check on attack.
            skill.Hurt(body, attack);

            onHitBody?.Invoke(body);
            onEnd?.Invoke();
        }
    }
}
