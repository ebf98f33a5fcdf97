/*
 * Resolves an area blast around a point. It plays an optional particle effect scaled by radius,
 * then collects the bodies on the Monster layer within radius. When attack is nonzero it damages
 * them. Finally it reports the point, the hit list and the end through the base callbacks, in that
 * order.
 */
using Assets.Scripts.Scene.Buff;
using UnityEngine;

namespace Assets.Scripts.Manager.Skill.Effector
{
    public class BoomSkillEffector : SkillEffector
    {
        float radius;
        float attack;
        float criticalChance;
        float criticalDamage;
        public override string tip
        {
            get
            {
                var s = "BoomSkillEffector".L(radius.T(), attack.P(100).T(), skill.hurtElement.E) + (criticalChance == 0 ? "" : "BoomSkillEffector1".L(criticalChance.P(100).T())) +
                    (criticalDamage == 0 ? "" : "BoomSkillEffector2".L(criticalDamage.P(100).T()) ?? "").TrimEnd("，".ToCharArray());
                return s;
            }
        }

        public void Init(float radius, float attack,
            float criticalChance = 0, float criticalDamage = 0)
        {
            this.radius = radius;
            this.attack = attack;
            this.criticalChance = criticalChance;
            this.criticalDamage = criticalDamage;
        }

        public void Use(Vector3 v)
        {
            if (effectObject != "")
            {
                // v is a local position inside effectBox, and the visual's scale equals radius on
                // every axis, so radius 2 gives scale (2,2,2).
                var effect = ObjectProp.Instantiate(effectObject,MonoSingleton<SceneManager>.Instance.effectBox, "");
                effect.transform.localPosition = v;
                effect.transform.localScale = new Vector3(radius, radius, radius);

                effect.AddComponent<ParticleAutoDestruction>();
            }

            // The overlap query works in world space, so v is converted through
            // effectBox.TransformPoint. The mask admits only the Monster layer.
            var list = skill.GetOverlapCircleBody(MonoSingleton<SceneManager>.Instance.effectBox.TransformPoint(v), radius, 1 << LayerMask.NameToLayer("Monster"));

            // With attack 0 no damage is dealt and onHurtDatas is not raised, but the other three
            // callbacks still fire.
            if (attack != 0)
            {
                onHurtDatas?.Invoke(skill.Hurt(list, attack, criticalChance, criticalDamage));
            }

            onUsePoint?.Invoke(v);
            onHitBodys?.Invoke(list);
            onEnd?.Invoke();
        }
    }
}
