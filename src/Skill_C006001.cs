/*
 * Fires SE.split from the role's shoot point on a fixed cycle, not on a ball event. PropertyHandle
 * sets cycleTime from interval1 and turns isCycleLoop on, and CycleLoop uses the split. Hits go to
 * the virtual SplitHit.
 */
using UnityEngine;

public class Skill_C006001 : BallSkill
{
    public new static string Name { get { return "霰弹"; } }

    public override string valueTips { get { return "每" + S(K("interval1").value) + "秒" + SE.split.tip; } }

    protected override void PropertyHandle() {
        K("interval1").baseValue = 3f;

        // Level 9 gives 3.9, which the (int) cast at Init makes 3.
        K("count1").baseValue = level / 10f + 3f;
        K("attack1").baseValue = level * 0.05f + 0.45f;
        K("criticalChance1").baseValue = 0.3f;
        K("criticalDamage1").baseValue = 0.3f;
        K("life1").baseValue = 1f;
        SE.split.Init((int)K("count1").value, K("attack1").value, K("criticalChance1").value, K("criticalDamage1").value, (int)K("life1").value);
        SE.split.effectObject = BallType.SKILL2001;
        SE.split.onHitBody = SplitHit;

        cycleTime = K("interval1").value;
        isCycleLoop = true;
    }

    protected override void CycleLoop() {
        SE.split.Use(MissionManager.GetShootPoint(this.role));
    }

    protected virtual void SplitHit(Body body) {

    }
}
