/*
 * Base class for skill effects that holds the owning skill, callback slots that DestroyEvent
 * clears, and an optional timer that calls CycleLoop on a fixed period. A subclass starts the
 * timer by setting cycleTime, optionally cycleCount, and isCycleLoop, and Update must be called
 * every frame for it to advance. CreateEffect spawns prefabs under the scene's effect container.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

public class SkillEffector
{
    public virtual string tip => "";

    public System.Action onEnd;
    public System.Action<Vector2> onUsePoint;
    public System.Action<Body> onHitBody;
    public System.Action<Body> onEndBody;
    public System.Action<List<Body>> onHitBodys;
    public System.Action<List<Body>> onEndBodys;
    public System.Action<List<HurtData>> onHurtDatas;

    public Skill skill;

    /// <summary>
    /// CycleUpdate is private and is only reached from here, so an override that skips base.Update
    /// stops the timer.
    /// </summary>
    public virtual void Update()
    {
        CycleUpdate();
    }

    public string effectObject = "";

    private void CycleUpdate()
    {
        if (isCycleLoop)
        {
            cycleCurrentTime += Time.deltaTime;
            // Elapsed time resets to 0 rather than carrying the remainder, and a cycleCount of −1
            // means no limit; with cycleTime 0.5 and cycleCount 3, CycleLoop runs three times
            // about 0.5 seconds apart, then the loop switches off.
            if (cycleCurrentTime >= cycleTime)
            {
                CycleLoop();

                if (cycleCount != -1)
                {
                    cycleCurrentCount++;
                    if (cycleCurrentCount >= cycleCount)
                    {
                        isCycleLoop = false;
                        cycleCurrentCount = 0;
                    }
                }
                cycleCurrentTime = 0;
            }
        }
    }

    protected float cycleTime = 0;
    protected int cycleCount = -1;
    protected bool isCycleLoop = false;
    private int cycleCurrentCount = 0;
    private float cycleCurrentTime = 0;

    protected virtual void CycleLoop() { }

    protected GameProp CreateEffect(string url, Vector3 point, float destroyTime = -1, UnityAction<GameProp, Collider2D> triggerFun = null)
    {
        GameObject obj = ObjectProp.Instantiate(url, MonoSingleton<SceneManager>.Instance.effectBox, "");

        var prop = obj.AddComponent<GameProp>();
        if (triggerFun != null)
            prop.onTriggerEnter.AddListener(triggerFun);
        // A destroyTime of 0 or below, including the default −1, leaves the object alive.
        if (destroyTime > 0)
            Object.Destroy(prop.gameObject, destroyTime);
        obj.transform.localPosition = point;
        return prop;
    }

    public List<Body> bodyList
    {
        get
        {
            if (MonoSingleton<MissionManager>.Instance.currentMission != null)
                return MonoSingleton<MissionManager>.Instance.currentMission.bodyList;
            // Returns null when no mission is active, so callers must check the result.
            return null;
        }
    }

    public virtual void DestroyEvent()
    {
        onEnd = null;
        onHitBody = null;
        onHitBodys = null;
        onEndBody = null;
        onEndBodys = null;
        onHurtDatas = null;
        onUsePoint = null;
    }
}
