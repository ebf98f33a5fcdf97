/*
 * Death-triggered skill: when a monster dies from another skill, it fires the boom at the body's
 * effect point, shakes the camera and stores the position in cv; when the death came from this
 * skill itself, a dead monster that is not yet a corpse is thrown as a fire corpse from cv.
 * Subclasses hook the boom through BoomHit and BoomUse.
 */
using System.Collections.Generic;
using UnityEngine;
public class Skill_C002001 : Skill
{
    protected Vector3 cv;

    new public static string Name
    {
        get
        {
            return "遗言";
        }
    }
    public override string valueTips
    {
        get
        {
            return Extension.L(LT, S(K(K_MonsterDeadPR).value.P()), SE.boom.tip);
        }
    }

    protected override void PropertyHandle()
    {
        K(K_MonsterDeadPR).baseValue = 0.05f;

        K("boomRadius").baseValue = 3f;
        K("boomAttack").baseValue = level * 0.05f + 0.35f;

        // Critical chance and damage are passed as 0 here; Skill_C002003 calls Init again with its
        // own values.
        SE.boom.Init(K("boomRadius").value, K("boomAttack").value, 0f, 0f);
        SE.boom.onHitBodys = BoomHit;
        SE.boom.onUsePoint = BoomUse;
        SE.boom.effectObject = Effect.FireBoom1;
    }

    protected override void MonsterDead(HurtData data)
    {
        // The check uses is, so deaths from this skill or any subclass take the else branch and
        // never start a new boom.
        if (!(data.skill is Skill_C002001))
        {

            SE.boom.Use(data.sufferBody.effectPoint);
            ShakeCamera.Shake(1.6f);
            cv = data.sufferBody.role.transform.position;

        }
        else
        {
            if (data.dead)
            {
                if (!(data.sufferBody.role as Monster).isCorpse)
                {
                    AddForce(data.sufferBody.role);
                }
            }
        }

    }

    protected virtual void AddForce(Role role) {
        CorpseManager.CreateCorpseFire(role as Monster, cv, new Vector2(1500, 3000));
    }

    protected virtual void BoomHit(List<Body> list) { }

    protected virtual void BoomUse(Vector2 v) { }

}
