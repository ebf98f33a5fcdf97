/// <summary>
/// Hooks a skill onto the role's AttackController events and turns each event into a check of a
/// keyed value through R that subclasses react to. InitRole subscribes five handlers and sets the
/// want-attack base value to 1. WantAttackHandle stores its check result, and AttackHandle calls
/// Attack only if that stored result is true, so onWantAttack must come before onAttack. Hit, kill
/// and miss events each check their own key as they arrive. Destroy unsubscribes the same handlers
/// and clears the stored result.
/// </summary>
public class MeleeSkill : Skill
{
    /// <summary>
    /// 攻击后是否产生技能的概率
    /// </summary>
    protected string K_AttackWantPR = "AttackShootPR";

    /// <summary>
    /// 攻击产生击杀后的技能概率
    /// </summary>
    protected string K_AttackKillPR = "AttackKillPR";

    /// <summary>
    /// 攻击产生命中后的技能概率
    /// </summary>
    protected string K_AttackHitPR = "AttackHitPR";

    /// <summary>
    /// 攻击产生丢失后的技能概率
    /// </summary>
    protected string K_AttackMissPR = "AttackMissPR";

    /// <summary>
    /// Kept so Destroy detaches from the same controller it subscribed to; it stays null if the
    /// role has no AttackController.
    /// </summary>
    private AttackController attackController;

    /// <summary>
    /// Result of the last want-attack check; it holds until the next onWantAttack, so several
    /// onAttack events in between share it.
    /// </summary>
    private bool effect;

    protected override void InitRole()
    {
        attackController = role.GetComponent<AttackController>();
        if (attackController)
        {
            attackController.onWantAttack.AddListener(WantAttackHandle);
            attackController.onAttack.AddListener(AttackHandle);
            attackController.onHit.AddListener(AttackHitHandle);
            attackController.onKill.AddListener(AttackKillHandle);
            attackController.onMiss.AddListener(AttackMissHandle);
        }
        K(K_AttackWantPR).baseValue = 1f;
    }

    protected virtual void WantAttackHandle()
    {
        effect = K(K_AttackWantPR).value.R();
    }

    protected virtual void AttackHandle()
    {
        if (!effect)
        {
            return;
        }
        Attack();
    }

    private void AttackHitHandle(HurtData data)
    {
        if (K(K_AttackHitPR).value.R())
        {
            AttackHit(data);
        }
    }

    private void AttackKillHandle(HurtData data)
    {
        if (K(K_AttackKillPR).value.R())
        {
            AttackKill(data);
        }
    }

    private void AttackMissHandle(HurtData data)
    {
        if (K(K_AttackMissPR).value.R())
        {
            AttackMiss(data);
        }
    }

    protected virtual void Attack()
    {
    }
    protected virtual void AttackHit(HurtData data)
    {
    }
    protected virtual void AttackKill(HurtData data)
    {
    }
    protected virtual void AttackMiss(HurtData data)
    {
    }
    
    public override void Destroy()
    {
        // Base cleanup runs first, then the handlers added in InitRole are removed one by one.
        base.Destroy();
        if (attackController)
        {
            attackController.onWantAttack.RemoveListener(WantAttackHandle);
            attackController.onAttack.RemoveListener(AttackHandle);
            attackController.onHit.RemoveListener(AttackHitHandle);
            attackController.onKill.RemoveListener(AttackKillHandle);
            attackController.onMiss.RemoveListener(AttackMissHandle);
        }
        effect = false;
    }
}
