/*
 * Applies a lightning hit to one body. It places an optional effect at the body's effect point and
 * adds a timed palsy buff with optional thunder resistance. It deals damage only when attack is
 * nonzero, then raises the hit and end callbacks. SetResistance must run before Use, and Init does
 * not reset it.
 */
using Assets.Scripts.Scene.Buff;

namespace Assets.Scripts.Manager.Skill.Effector
{
    public class ThunderBlastSkillEfector : SkillEffector
    {
        float attack;
        float time;
        float resistance;

        public override string tip
        {
            get
            {
                var s = $"{(attack == 0 ? "" : "造成" + attack.P(100).T() + skill.hurtElement.E + "伤害")}并附加{Buff.E(BuffEffectType.Palsy)}，{(resistance == 0 ? "" : "闪电抗性" + resistance.P(100).T() + "，")}"
                    + ("持续" + time.T() + "秒").TrimEnd("，".ToCharArray());
                return s;
            }
        }

        public void Init(float attack,  float time)
        {
            this.attack = attack;
            this.time = time;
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
            // The buff id is uniqueID and id joined by an underscore.
            buff.id = skill.uniqueID + "_" + skill.id;
            buff.SetPalsy();
            buff.SetThunderResistance(resistance);
            body.buffController.AddBuff(buff);

            // With attack 0 only the buff is applied.
            if (attack != 0)
            {
                skill.Hurt(body, attack);
            }

            onHitBody?.Invoke(body);
            onEnd?.Invoke();
        }
    }
}
