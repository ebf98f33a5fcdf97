/*
 * PropertyHandle turns on a looping cycle every 0.2 seconds. CycleLoop scans a circle around the
 * role for colliders on the Monster layer and calls Use when any are found. UseHandle then
 * attaches a MovePoint to each qualifying monster's role, aimed at a random bottom point of the
 * current scene. The scan result is stored in collidedObj, so UseHandle acts on the set found by
 * the latest CycleLoop. The radius and cooldown each take three values from their level lists.
 */
using UnityEngine;

public class Skill_P12002 : BallSkill
{
    /// <summary>
    /// CycleLoop fills this array and UseHandle reads it. It is null until the first scan.
    /// </summary>
    private Collider2D[] collidedObj;

    public static string Name
    {
        get
        {
            return "投掷";
        }
    }

    public override string valueTips
    {
        get
        {
            return "离小鸡" + S(K("Radius").value) + "范围内怪物，自动被投掷到下方，造成" + S((K("AttackRate").value).P()) + hurtElement.E + "伤害，" + "冷却" + S(K(K_Cooldown).value) + "秒";
        }
    }

    public override int grade { get { return 2; } }

    public override int maxLevel => 3;

    protected override void PropertyHandle()
    {
        K("Radius").baseValueLevelList.Adds(8, 10, 13);
        K("AttackRate").baseValue = 1f;
        cycleTime = 0.2f;
        isCycleLoop = true;
        K(K_Cooldown).baseValueLevelList.Adds(8, 7, 6);
    }

    protected override void CycleLoop()
    {
        // The mask is 1 shifted by the Monster layer index, so only that single layer is tested.
        collidedObj = Physics2D.OverlapCircleAll(role.transform.position, K("Radius").value, 1 << LayerMask.NameToLayer("Monster"));
        if (collidedObj.Length != 0)
        {
            Use();
        }
    }
    protected override void UseHandle()
    {
        foreach (var item in collidedObj)
        {
            Body body = item.GetComponent<Body>();
            // Skips colliders with no Body, bodies outside the attack layers, and roles flagged
            // irresistible.
            if (body && IsAttackLayer(body.gameObject) && !body.role.irresistible)
            {
                body.role.gameObject.AddComponent<MovePoint>().SetLocalPoint(MissionManager.Instance.currentScene.RandomBottom(), 8);
            }
        }
    }
}
