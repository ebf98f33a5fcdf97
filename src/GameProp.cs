/*
 * Base for pooled scene props: it forwards Unity lifecycle, collision and trigger callbacks to
 * UnityEvents that other code subscribes to. FixedUpdate drives two optional timers: a one-shot
 * countdown started by StartContinueTime that shrinks and destroys the object, and a repeating
 * tick started by StartTimeHande that raises onTimeFrame. Kill detaches most listeners and hands
 * the object back to the pool, so anything that must reach onDead listeners has to invoke it
 * before Kill.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

public class GameProp : ObjectProp
{
    public GamePropCollisionEvent onCollision { get; set; } = new GamePropCollisionEvent();

    public GamePropTriggerEvent onTriggerEnter { get; set; } = new GamePropTriggerEvent();

    public GamePropTriggerEvent onTriggerExit { get; set; } = new GamePropTriggerEvent();

    public GamePropTriggerEvent onTriggerStay { get; set; } = new GamePropTriggerEvent();

    public GamePropEvent onDead { get; set; } = new GamePropEvent();

    public GamePropEvent onDestroy { get; set; } = new GamePropEvent();

    public GamePropEvent onTimeFrame { get; set; } = new GamePropEvent();

    public GamePropEvent onEnable { get; set; } = new GamePropEvent();

    public GamePropEvent onDisable { get; set; } = new GamePropEvent();

    /// <summary>
    /// Seconds since the last onTimeFrame tick; start and stop do not clear it, so time from before
    /// a stop carries into the next start.
    /// </summary>
    private float m_curTimeFrame;

    private float m_TimeFrame;

    private bool m_StartTime;


    /// <summary>
    /// Seconds left on the countdown set by StartContinueTime.
    /// </summary>
    private float m_OverContinueTime;

    private bool m_OverContinueTimeStart;


    private void OnEnable()
    {
        onEnable.Invoke(this);
    }

    private void OnDisable()
    {
        onDisable.Invoke(this);
    }

    private void OnDestroy()
    {
        onDestroy.Invoke(this);
    }

    protected virtual void Start()
    {

    }

    protected virtual void FixedUpdate()
    {
        if (m_OverContinueTimeStart)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step.
            m_OverContinueTime -= Time.deltaTime;
            if (m_OverContinueTime <= 0)
            {
                OverContinueTime();
            }
        }

        if (m_StartTime)
        {
            m_curTimeFrame += Time.deltaTime;
            // Resetting to 0 drops the overshoot. Example: with an interval of 0.5 and a 0.02
            // step, a tick comes every 25 steps.
            if (m_curTimeFrame >= m_TimeFrame)
            {
                m_curTimeFrame = 0;
                TimeFrameHandle();
            }
        }
    }

    /// <summary>
    /// onDestroy listeners are not removed, so the event raised after pooling still reaches them.
    /// </summary>
    public virtual void Kill(float value = 0)
    {
        onCollision.RemoveAllListeners();
        onTriggerEnter.RemoveAllListeners();
        onTriggerExit.RemoveAllListeners();
        onTriggerStay.RemoveAllListeners();

        onDead.RemoveAllListeners();
        onTimeFrame.RemoveAllListeners();
        DestroyToPools(gameObject, value);
        onDestroy.Invoke(this);
    }

    /// <summary>
    /// 开启计时器 调用TimeFrameHandle方法
    /// </summary>
    /// <param name="value"></param>
    public void StartTimeHande(float value)
    {
        // Fires one tick at once, then one every value seconds.
        m_TimeFrame = value;
        m_StartTime = true;
        TimeFrameHandle();
    }

    private void TimeFrameHandle()
    {
        onTimeFrame.Invoke(this);
    }

    public void StopTimeHande()
    {
        m_StartTime = false;
    }

    public void StartContinueTime(float value)
    {
        m_OverContinueTimeStart = true;
        m_OverContinueTime = value;
    }

    private void OverContinueTime()
    {
        // DOTween shrinks the object to zero over 0.2 s; after that it is destroyed outright
        // rather than pooled.
        transform.DOScale(new Vector3(0, 0, 0), 0.2f).OnComplete(OverContinueTimeRemoveThis);
    }

    private void OverContinueTimeRemoveThis()
    {
        Destroy(gameObject);
        m_OverContinueTimeStart = false;
    }

    /// <summary>
    /// Subclasses override these; Prize calls the base first so onCollision still fires.
    /// </summary>
    protected virtual void OnCollisionEnter2D(Collision2D collider)
    {
        onCollision.Invoke(this, collider);
    }

    protected virtual void OnTriggerEnter2D(Collider2D collider)
    {
        onTriggerEnter.Invoke(this, collider);
    }

    protected virtual void OnTriggerExit2D(Collider2D collision)
    {
        onTriggerExit.Invoke(this, collision);
    }

    protected virtual void OnTriggerStay2D(Collider2D collision)
    {
        onTriggerStay.Invoke(this, collision);
    }

    public class GamePropCollisionEvent : UnityEvent<GameProp, Collision2D>
    {

    }

    public class GamePropTriggerEvent : UnityEvent<GameProp, Collider2D>
    {

    }

    public class GamePropEvent : UnityEvent<GameProp>
    {

    }
}
