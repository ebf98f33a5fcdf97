/*
 * A ball hit marks the body with a TimeBuff-long ice buff. The first time a body is marked, a
 * listener is attached to its buff controller's end event. When a marker buff ends, an explosion
 * is spawned at the buff owner's effect point. Every monster body within Radius then gets a
 * DurationTimeBuff-long buff that sets moveSpeed to MoveSpeedBuff and adds SufferAttackBuff to
 * damage taken.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Skill_40002 : BallExtraSkill
{
    public static new string Name { get { return "冰天雪地"; } }

    public override string valueTips
    {
        get { return "被球击中后，有" + S(K(K_BallHitPR).value.P()) + "给予怪物死亡Debuff，3秒后如果怪物没有死亡，则" + S(K("Radius").value) + "范围，冰冻1秒，冰冻期间，增加" + S(K("SufferAttackBuff").value.P()) + "受到的所有伤害，造成目标10%/20%/40%技能cd增加，护甲，攻击速度，移动速度减少。" + S(K("skillAttack").value.P()); }
    }

    public override int grade { get { return 4; } }

    public override int maxLevel { get { return 3; } }

    /// <summary>
    /// Bodies that already carry the end listener. Without this set, every hit would attach another
    /// listener and one ending would set off repeated explosions.
    /// </summary>
    private readonly HashSet<Body> listenedBodies = new HashSet<Body>();

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        K("TimeBuff").baseValue = 3;
        K("Radius").baseValue = 0.4f;
        K("DurationTimeBuff").baseValue = 4;
        // 1.0, 1.5 and 2.0 added to sufferAttack, one entry per level.
        K("SufferAttackBuff").baseValueLevelList.Adds(1f, 1.5f, 2);
        K("MoveSpeedBuff").baseValue = 0;
        // Per-level trigger chances of 2%, 3% and 4%.
        K(K_BallHitPR).baseValueLevelList.Adds(0.02f, 0.03f, 0.04f);
    }

    protected override void BallHit(Body body, Ball ball)
    {
        Buff buff = new Buff(this, K("TimeBuff").value);
        // The _1 suffix marks the delayed trigger and _2 marks the follow-up buff, so the listener
        // reacts only to _1 endings.
        buff.id = uniqueID + "_" + id + "_1";
        buff.effectObject = Effect.IceBuff1;
        body.buffController.AddBuff(buff);

        // A listener is added to the body's controller once per body and fires for every buff that
        // ends; the id check filters for the marker.
        if (!listenedBodies.Add(body))
            return;
        body.buffController.onEnd.AddListener((value) =>
        {
            if (value.id != uniqueID + "_" + id + "_1")
                return;
            GameObject effect = ObjectProp.Instantiate(Effect.FireBoom1, MonoSingleton<SceneManager>.Instance.effectBox);
            // Placed at the effect point of the ended buff's ownRole main body.
            effect.transform.localPosition = value.ownRole.mainBody.effectPoint;
            effect.transform.localScale = new Vector3(K("Radius").value, K("Radius").value, K("Radius").value);
            effect.AddComponent<ParticleAutoDestruction>();
            // The effect scale and this overlap radius both come from Radius, and the query is
            // restricted to the Monster layer.
            Collider2D[] arr = Physics2D.OverlapCircleAll(effect.transform.position, K("Radius").value, 1 << LayerMask.NameToLayer("Monster"));
            foreach (var item in arr)
            {
                if (value.id == uniqueID + "_" + id + "_1")
                {
                    var needBody = item.GetComponent<Body>();
                    // Colliders without a Body component get no buff.
                    if (needBody)
                    {
                        Buff mbuff = new Buff(this, K("DurationTimeBuff").value);
                        mbuff.id = uniqueID + "_" + id + "_2";
                        mbuff.effectObject = Effect.IceBuff1;
                        mbuff.SetProperty("moveSpeed", K("MoveSpeedBuff").value, true);
                        mbuff.SetProperty("sufferAttack", K("SufferAttackBuff").value, false);
                        needBody.buffController.AddBuff(mbuff);
                    }
                }
            }
        });
    }
}
