/*
 * Two throw skills that poll for nearby monsters. Each CycleLoop, with a cycleTime of 0.2,
 * collects Monster-layer colliders within radius of the role and calls Use when any are found.
 * UseHandle then goes over that same stored array, so it relies on CycleLoop having filled
 * collidedObj first. It sends each eligible body to a random lower point of the current scene
 * through MovePoint. Skill_C021001 passes a callback that calls Hurt; Skill_C021002 passes one
 * that fires SE.boom, and the bodies in the boom's hit list get a stun buff.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skill_C021001 : Skill
{
    public static new string Name => "投掷";

    public override string valueTips => "离小鸡" + S(K("radius").value) + "范围内怪物，自动被投掷到下方，造成" + S(K("AttackRate").value.P(100)) + hurtElement.E + "伤害，冷却" + S(K(K_Cooldown).value) + "秒";


    protected override void PropertyHandle()
    {
        K("radius").baseValueLevelList.Adds(8, 10, 13);
        // AttackRate is 1.0 at level 1 and 1.4 at level 3.
        K("AttackRate").baseValue = 0.8f + level * 0.2f;
        cycleTime = 0.2f;
        isCycleLoop = true;
        K(K_Cooldown).baseValueLevelList.Adds(10, 9, 8);
    }

    /// <summary>
    /// Shared between CycleLoop, which overwrites it on every poll, and UseHandle, which reads it.
    /// </summary>
    private Collider2D[] collidedObj;
    protected override void CycleLoop()
    {
        collidedObj = Physics2D.OverlapCircleAll(role.transform.position, K("radius").value, 1 << LayerMask.NameToLayer("Monster"));
        if (collidedObj.Length > 0)
        {
            Use();
        }
    }

    protected override void UseHandle()
    {
        foreach (var obj in collidedObj)
        {
            var body = obj.GetComponent<Body>();
            // Entries with no Body component, bodies off the attack layer, and bodies whose role
            // is irresistible are skipped.
            if (body && IsAttackLayer(body.gameObject) && !body.role.irresistible)
            {
                body.role.gameObject.AddComponent<MovePoint>().SetLocalPoint(MissionManager.Instance.currentScene.RandomLower(), 12, delegate
               {
                   Hurt(body, K("AttackRate").value);
               });
            }
        }
    }
}

public class Skill_C021002 : Skill
{
    public new static string Name => "投掷II";

    public override string valueTips => "离小鸡" + S(K("radius").value) + "范围内怪物，自动被投掷到下方，对周围造成" + S(K("boomAttack").value.P(100)) + hurtElement.E + "伤害，眩晕" + S(K("time").value) + "秒，冷却" + S(K(K_Cooldown).value) + "秒";


    protected override void PropertyHandle()
    {
        K("radius").baseValueLevelList.Adds(8, 10, 13);
        K("boomAttack").baseValue = 1;
        K("time").baseValue = 4;
        K("boomRadius").baseValue = 10;

        cycleTime = 0.2f;
        isCycleLoop = true;
        K(K_Cooldown).baseValueLevelList.Adds(7, 6, 5);

        // SE.boom gets the boomRadius and boomAttack values as they stand at this point, 10 and 1.
        SE.boom.Init(K("boomRadius").value, K("boomAttack").value);
        SE.boom.onHitBodys = BoomHit;
    }

    private Collider2D[] collidedObj;
    protected override void CycleLoop()
    {
        collidedObj = Physics2D.OverlapCircleAll(role.transform.position, K("radius").value, 1 << LayerMask.NameToLayer("Monster"));
        if (collidedObj.Length > 0)
        {
            Use();
        }
    }

    protected override void UseHandle()
    {
        foreach (var obj in collidedObj)
        {
            var body = obj.GetComponent<Body>();
            if (body && IsAttackLayer(body.gameObject) && !body.role.irresistible)
            {
                body.role.gameObject.AddComponent<MovePoint>().SetLocalPoint(MissionManager.Instance.currentScene.RandomLower(), 12, delegate
                {
                    SE.boom.Use(body.effectPoint);
                });
            }
        }
    }

    private void BoomHit(List<Body> list)
    {
        foreach (var body in list)
        {
            var buff = new Buff(this, K("time").value);
            buff.id = uniqueID + "_" + id;
            buff.SetStun();
            body.buffController.AddBuff(buff);
        }
    }
}
