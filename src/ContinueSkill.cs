/*
 * Base for skills that last a set time. UseHandle marks the skill as continuing and loads a
 * countdown from K("ContinueTime"). Loop then subtracts frame time each tick while forcing the
 * shooter's enabledAttack to m_CanShoot. When the countdown reaches zero, or the component is
 * disabled, ContinueTimeOverHandle ends the effect and turns attacking back on.
 */
using UnityEngine;
/// <summary>
/// 持续技能
/// </summary>
public class ContinueSkill : Skill
{
    protected bool m_CanShoot;
    protected bool m_Continuing;
    /// <summary>
    /// Seconds left in the current duration; only counts down while m_StartContinueTime is true.
    /// </summary>
    protected float m_Continueing;
    private bool m_StartContinueTime;
    protected override void UseHandle()
    {
        base.UseHandle();
        m_Continuing = true;
        // The int cast truncates, so a ContinueTime of 2.9 runs for 2 seconds.
        m_Continueing = (int)K("ContinueTime").value;
        StartContinueTime();
    }
    protected void StartContinueTime()
    {
        m_StartContinueTime = true;
    }
    protected virtual void ContinueTimeOverHandle()
    {
        m_Continuing = false;
        if (shootController)
            shootController.enabledAttack = true;
    }
    BaseShootController m_ShootController;
    /// <summary>
    /// Looked up once on the role and cached; the lookup is repeated only while the cached
    /// reference is null.
    /// </summary>
    BaseShootController shootController
    {
        get
        {
            if (m_ShootController == null)
            {
                m_ShootController = role.GetComponent<BaseShootController>();
            }
            return m_ShootController;
        }
    }

    protected override void Loop()
    {
        if (m_Continuing)
        {
            if (shootController)
                shootController.enabledAttack = m_CanShoot;
        }
        // Uses <= 0 because frame steps rarely land exactly on zero.
        if (m_StartContinueTime)
        {
            m_Continueing -= Time.deltaTime;
            if (m_Continueing <= 0)
            {
                ContinueTimeOverHandle();
                // Cleared after the handler so the countdown stops; without it the end handler
                // would run again every frame.
                m_StartContinueTime = false;
            }
        }
    }
    /// <summary>
    /// Runs the end handler even if no duration was active, so disabling always restores attacking.
    /// </summary>
    protected override void OnDisable()
    {
        ContinueTimeOverHandle();
        m_StartContinueTime = false;
    }
}
