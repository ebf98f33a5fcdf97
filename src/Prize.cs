/*
 * Collectible coin prop: setting gold writes "+N" into its child Text, and setting time starts a
 * once-per-second countdown. Either that countdown running out or a Ball hitting it calls Dead,
 * which raises onDead before Kill clears the listeners and returns it to the pool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Prize : GameProp
{
    private int _gold = 5;
    /// <summary>
    /// 金币数量
    /// </summary>
    public int gold
    {
        set
        {
            _gold = value;
            GetComponentInChildren<Text>().text = "+" + _gold;
        }
        get
        {
            return _gold;
        }
    }

    private int _time = 0;
    /// <summary>
    /// 珠子存在时间
    /// </summary>
    public int time
    {
        set
        {
            _time = value;
            StartCoroutine(RemainingTimeHandle());
        }
    }


    IEnumerator RemainingTimeHandle()
    {
        while (_time >= 0)
        {
            yield return new WaitForSeconds(1);
            _time--;
            // Example: time = 3 reaches 0 after three one-second waits and calls Dead.
            if (_time <= 0)
            {
                Dead();
            }
        }
    }

    protected override void OnCollisionEnter2D(Collision2D collider)
    {
        base.OnCollisionEnter2D(collider);
        if (collider.gameObject.GetComponent<Ball>())
        {
            Dead();
        }
    }

    public void Dead()
    {
        onDead.Invoke(this);
        Kill(0);
    }

    protected override void Start()
    {

    }

    /// <summary>
    /// Left empty, so GameProp's timers never run for a prize.
    /// </summary>
    protected override void FixedUpdate()
    {

    }

}
