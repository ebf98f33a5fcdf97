/*
 * Used automatically; each use switches on the cycle loop. For 8 cycles 0.2 seconds apart, it
 * spawns an effect at a random lower point of the skill area and slides it down 120 units over 0.4
 * seconds. Monsters within radius 8 of the spawn point take damage.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_30024 : Skill
{
    public static new string Name { get { return "寒冰领域"; } }

    /// <summary>
    /// Holds only the latest effect, since every cycle overwrites it.
    /// </summary>
    private GameObject effect;

    public override string valueTips
    {
        get { return "火雷冲击"; }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        K("Cooldown").baseValue = 5;
        // 0.55 at level 1 and 0.95 at level 3.
        K("AttackRate").baseValue = level * 0.2f + 0.35f;
        cycleTime = 0.2f;
        cycleCount = 8;
    }

    protected override void UseHandle()
    {
        isCycleLoop = true;
    }

    protected override void CycleLoop()
    {
        effect = ObjectProp.Instantiate(Effect.FireThunder2, skillRect);
        effect.transform.localPosition = skillRect.RandomLower();
        effect.AddComponent<ParticleAutoDestruction>();
        effect.transform.DOLocalMoveY(effect.transform.localPosition.y - 120, 0.4f);
        // The tween has just started, so damage centres on the spawn point, not where the effect
        // lands.
        Hurt(effect.transform.position, 8, 1 << LayerMask.NameToLayer("Monster"), K("AttackRate").value);
    }
}
