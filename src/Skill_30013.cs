/*
 * A grade-3 extra-ball skill that marks a hit body with a timed ice buff and, when that marker
 * ends, freezes the monsters around the marked role. BallHit adds the marker and, once per body,
 * hooks the body's buff controller onEnd. The hook compares the ending buff's id with the marker
 * id, spawns an ice burst, and gives each nearby Body a frozen, sped-changed, damage-taking buff.
 * listenedBodies stops a body from collecting a second hook, which would run the freeze twice for
 * one marker.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skill_30013 : BallExtraSkill
{
    // Bodies whose buff controller already carries this skill's end listener.
    private readonly HashSet<Body> listenedBodies = new HashSet<Body>();
    public static string Name { get { return "范围冰冻"; } }
    public override string valueTips { get { return "被球击中，有" + S(K(K_BallHitPR).value.P()) + "概率触发死亡Debuff，3秒内如果没有死亡，则怪物" + S(K("Radius").value) + "范围，完全冰冻" + S(K("TimeBuff").value) + "秒，减速" + S(K("MoveSpeedBuff").value.P()) + "，" + S(K("DurationTimeBuf").value) + "秒。冰冻期间增加" + S(K("SufferAttackBuff").value.P()) + "受到的伤害"; } }
    public override int grade { get { return 3; } }
    public override int maxLevel { get { return 3; } }
    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        K("TimeBuff").baseValue = 1.5f;
        K("Radius").baseValue = 0.4f;
        K("DurationTimeBuff").baseValue = 2.5f;
        K("FrozenTimeBuff").baseValue = 2;
        K("SufferAttackBuff").baseValueLevelList.Adds(0.4f, 0.5f, 0.6f);
        // The move-speed change scales with level; level 1 gives 0.1, passed to the buff with the
        // rate flag set.
        K("MoveSpeedBuff").baseValue = level * 0.1f;
        K(K_BallHitPR).baseValue = 0.05f;
    }
    protected override void BallHit(Body body, Ball ball)
    {
        Buff buff1 = new Buff(this, K("TimeBuff").value);
        // The _1 suffix tells the marker apart from the freeze buff, which uses _2, so a freeze
        // buff ending does not start another freeze.
        buff1.id = uniqueID + "_" + id + "_1";
        buff1.effectObject = Effect.IceBuff1;
        // The marker is added on every hit, even when the body already has its hook.
        body.buffController.AddBuff(buff1);
        // The listener fires for every buff that ends on this controller. The id check makes only
        // the marker trigger the freeze. Each body gets the listener only once.
        if (!listenedBodies.Add(body))
            return;
        body.buffController.onEnd.AddListener(value =>
        {
            if (value.id == uniqueID + "_" + id + "_1")
            {
                GameObject gameObject = ObjectProp.Instantiate(Effect.IceBoom7, MonoSingleton<SceneManager>.Instance.effectBox);
                // The burst is placed at the marked role's main body, which is not necessarily the
                // body that was hit.
                gameObject.transform.localPosition = value.sufferRole.mainBody.effectPoint;
                gameObject.transform.localScale = new Vector3(K("Radius").value, K("Radius").value, K("Radius").value);
                gameObject.AddComponent<ParticleAutoDestruction>();
                // The search radius is 2 * 3 * Radius, which is 2.4 at the base 0.4, while the
                // effect itself is scaled to Radius.
                Collider2D[] monsterList = Physics2D.OverlapCircleAll(gameObject.transform.position, 2 * 3 * K("Radius").value, 1 << LayerMask.NameToLayer("Monster"));
                foreach (Collider2D monster in monsterList)
                {
                    Body mBody = monster.GetComponent<Body>();
                    // Colliders without a Body component are skipped.
                    if (mBody)
                    {
                        Buff buff2 = new Buff(this, K("DurationTimeBuff").value);
                        buff2.id = uniqueID + "_" + id + "_2";
                        buff2.SetFrozen();
                        buff2.SetProperty("moveSpeed", K("MoveSpeedBuff").value, true);
                        buff2.SetProperty("sufferAttack", K("SufferAttackBuff").value, false);
                        mBody.buffController.AddBuff(buff2);
                    }
                }
            }
        });
    }
}
