/*
 * Holds a role's mana, clamped between zero and the truncated maxMP, and adds cureMP once per
 * elapsed second. It is a plain object, so regeneration advances only when its owner calls Update
 * each frame.
 */
using UnityEngine;
using UnityEngine.Events;

public class MpController
{
    public class MpControllerEvent : UnityEvent
    {
    }
    public MpControllerEvent onMp
    {
        get;
        set;
    } = new MpControllerEvent();
    public BaseRoleModel model;
    private float m_CurCureTime;
    private float m_CureTime;
    protected float m_Mp;
    private Role role
    { get { return model.role; } }
    private Property property
    { get { return model.property; } }
    public MpController(BaseRoleModel m)
    {
        model = m;
        mp = mpMax;
        // The timer starts full, so the first Update already grants a cure.
        m_CurCureTime = 1f;
        m_CureTime = 1f;
    }
    private void CureHandle()
    {
        mp += property.cureMP.value;
    }

    public int mpMax
    {
        get
        {
            return (int)property.maxMP.value;
        }
    }
    public float mp
    {
        get
        {
            return m_Mp;
        }
        set
        {
            // The change is measured before clamping, so a request that clamps back to the old
            // value still raises onMp: at 50 of 50, setting 60 leaves 50 but fires.
            var deltaMp = value - m_Mp;
            m_Mp = value;
            if (m_Mp <= 0f)
            {
                m_Mp = 0f;
            }
            if (m_Mp >= mpMax)
            {
                m_Mp = mpMax;
            }
            if (deltaMp != 0f)
            {
                onMp.Invoke();
            }
        }
    }
    public void Update()
    {
        m_CurCureTime += Time.deltaTime;
        if (m_CurCureTime >= m_CureTime)
        {
            m_CurCureTime = 0f;
            if (property.cureMP.value != 0f)
            {
                CureHandle();
            }
        }
    }
}
