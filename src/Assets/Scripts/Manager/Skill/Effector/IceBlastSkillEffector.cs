/*
 * Applies a frost hit to one body. It places an optional effect at the body's effect point and
 * adds a timed frost buff with a slow, optional ice resistance and a possible froze state. It
 * deals damage only when attack is nonzero, then raises the hit and end callbacks. SetResistance
 * and SetFrozen set the extras and must run before Use.
 */
using Assets.Scripts.Scene.Buff;

namespace Assets.Scripts.Manager.Skill.Effector
{
    public class IceBlastSkillEffector : SkillEffector
    {
        float attack;
        float frost;
        float time;
        float resistance;
        float frozen;
        public override string tip
        {
            get
            {
                // The attack, resistance and froze clauses are each omitted when their value is 0,
                // while the slow clause is always written.
                var s = $"{(attack == 0 ? "" : "造成" + attack.P(100).T() + skill.hurtElement.E + "伤害")}并附加{Buff.E(BuffEffectType.Frost)}，使敌人减速{frost.P(100).T()}，{(resistance == 0 ? "" : "冰霜抗性" + resistance.P(100).T() + "，")}{(frozen == 0 ? "" : "有" + frozen.P(100).T() + "的概率附加" + Buff.E(BuffEffectType.Froze) + "，")}"
                    + ("持续" + time.T() + "秒").TrimEnd("，".ToCharArray());

                return s;
            }
        }

        /// <summary>
        /// frost defaults to -0.5 and is passed to SetFrost unchanged.
        /// </summary>
        public void Init(float attack, float time, float frost = -0.5f)
        {
            this.attack = attack;
            this.time = time;
            this.frost = frost;
        }

        public void SetResistance(float resistance)
        {
            this.resistance = resistance;
        }

        public void SetFrozen(float frozen)
        {
            this.frozen = frozen;
        }

        public void Use(Body body)
        {
            // IsNullOrWhiteSpace also skips null or blank effect names, whereas the other blast
            // effectors compare only against the empty string.
            if (!string.IsNullOrWhiteSpace(effectObject))
            {
                var effect = ObjectProp.Instantiate(effectObject, MonoSingleton<SceneManager>.Instance.effectBox, "");
                effect.transform.localPosition = body.effectPoint;
                effect.AddComponent<ParticleAutoDestruction>();
            }
            var buff = new Buff(skill, time);
            buff.id = skill.uniqueID + "_" + skill.id;
            buff.SetFrost(frost);
            buff.SetIceResistance(resistance);
            // The froze state joins the same buff only when frozen.R() returns true, and R is
            // called again on every Use.
            if (frozen.R())
            {
                buff.SetFrozen();
            }
            body.buffController.AddBuff(buff);

            // With attack 0 only the buff is applied, and no damage is dealt.
            if (attack != 0)
            {
                skill.Hurt(body, attack);
            }

            onHitBody?.Invoke(body);
            onEnd?.Invoke();
        }
    }
}
