/*
 * Applies a knockback hit to one body. It places an optional effect and adds a timed buff that
 * carries the repel value, optional physical resistance and a possible stun. It then deals damage
 * with a fixed HurtElement and raises the hit and end callbacks. UseStun is a separate entry point
 * that adds only a stun buff. SetResistance and SetStun must run before Use.
 */
using Assets.Scripts.Scene.Buff;
using UnityEngine;

namespace Assets.Scripts.Manager.Skill.Effector
{
    public class RepelBlastSkillEffector : SkillEffector
    {
        float attack;
        float time;
        float resistance;
        float repel;
        float Stun;

        public override string tip
        {
            get
            {
                // When Stun is 0 the chance figure is blank, but the surrounding stun wording
                // stays in the text.
                var s = $"{(attack == 0 ? "" : "造成" + attack.P(100).T() + skill.hurtElement.E + "伤害并")}击退敌人，{(resistance == 0 ? "" : "物理抗性" + resistance.P(100).T() + "，")}{(Stun == 0 ? "" : Stun.P(100).T())}的概率{Buff.E(BuffEffectType.Stun)}，"
                    + ("持续" + time.T() + "秒").TrimEnd("，".ToCharArray());
                return s;
            }
        }

        /// <summary>
        /// repel defaults to 2 and is passed straight to SetRepel.
        /// </summary>
        public void Init(float attack, float time, float repel = 2)
        {
            this.attack = attack;
            this.time = time;
            this.repel = repel;
        }

        public void SetResistance(float resistance)
        {
            this.resistance = resistance;
        }

        public void SetStun(float Stun)
        {
            this.Stun = Stun;
        }

        public void UseStun(Body body)
        {
            var buff = new Buff(skill, time);
            // The _Stun suffix keeps this buff's id different from the id Use gives its main buff.
            buff.id = skill.uniqueID + "_" + skill.id + "_Stun";
            buff.SetStun();
            body.buffController.AddBuff(buff);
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
            buff.id = skill.uniqueID + "_" + skill.id;
            buff.SetRepel(repel);
            buff.SetPhysicalResistance(resistance);
            // The stun set in Use rides on the main buff and applies only when Stun.R() is true,
            // whereas UseStun adds a stun unconditionally as its own buff.
            if (Stun.R())
            {
                buff.SetStun();
            }

            body.buffController.AddBuff(buff);

            if (attack != 0)
            {
                // Damage is given an explicit HurtElement instead of the skill's hurtElement,
                // which is what the tooltip names.
                skill.Hurt(body, attack, he: new HurtElement(1, 0, 0, 0, 0, 0));
            }

            onHitBody?.Invoke(body);
            onEnd?.Invoke();
        }
    }
}
