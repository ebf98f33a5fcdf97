/*
 * Drives a lightning chain that jumps from body to body, spawning a Lightning effect per jump,
 * raising onHit for each body struck and onEnd when the chain is done. SetBody starts the chain
 * from a first body and its nearest neighbour; Update must then be called each frame, and once
 * armed time exceeds lightningTime it runs StartLightning for the next jump. Each jump normally
 * picks the nearest living body not yet in bodyList and arms another jump until curCount reaches
 * maxCount.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 闪电链特效
/// </summary>
public class LightningChainEffect
{
    public Role ownRole;//角色的引用

    public string effectObj = Effect.Lightning;//特效名字
    private int maxCount = 10;
    private int curCount;
    /// <summary>
    /// Used while the body still exists; lastBodyPoint is the fallback once it is gone.
    /// </summary>
    private Body lastBody;//上一个Body
    private Vector3 lastBodyPoint;//上一个坐标
    /// <summary>
    /// Bodies already struck, which GetNearBody skips.
    /// </summary>
    private List<Body> bodyList;//已命中的Body

    public LightningChainEffect.LightningChainEffectEvent onHit { get; set; } = new LightningChainEffect.LightningChainEffectEvent();

    public LightningChainEffect.LightningChainEffectEndEvent onEnd { get; set; } = new LightningChainEffect.LightningChainEffectEndEvent();

    public LightningChainEffect()
    {
        bodyList = new List<Body>();
    }

    public void SetBody(Body body, int count)
    {
        if (body == null || bodyList == null)
        {
            return;
        }
        maxCount = count;
        var obj = ObjectProp.Instantiate(effectObj, MonoSingleton<SceneManager>.Instance.effectBox);
        var lightning = obj.GetComponent<Lightning>();
        lightning.rectTransform.anchoredPosition3D = Vector3.zero;

        lightning.startPoint = body.effectPoint;
        bodyList.Add(body);
        // If no neighbour is found, no jump is armed and onEnd is not raised here.
        lastBody = GetNearBody(body);

        onHit.Invoke(body, curCount);
        if (lastBody)
        {
            bodyList.Add(lastBody);
            onHit.Invoke(lastBody, curCount);
            lightning.endPoint = lastBody.effectPoint;

            lastBodyPoint = lastBody.transform.localPosition;
            // With count 3: this makes curCount 1, the next two jumps make it 2 and 3, and the
            // third raises onEnd, so four bodies are struck in three jumps.
            curCount++;
            if (curCount < maxCount)
            {
                lightningStart = true;
                return;
            }
            onEnd.Invoke(this);
        }
    }

    private void StartLightning()
    {
        var obj = ObjectProp.Instantiate(effectObj, MonoSingleton<SceneManager>.Instance.effectBox);
        var lightning = obj.GetComponent<Lightning>();
        lightning.rectTransform.anchoredPosition3D = Vector3.zero;

        Body body;
        if (lastBody)
        {
            lightning.startPoint = lastBody.effectPoint;
            body = GetNearBody(lastBody);
        }
        else
        {
            lightning.startPoint = lastBodyPoint;
            // Unlike GetNearBody, this search considers every body in the mission, including dead
            // ones and ones already struck.
            body = GetNearBodyForPoint(lastBodyPoint);
        }
        // With no target, the effect object stays spawned, nothing is struck and no further jump
        // is armed.
        if (body)
        {
            bodyList.Add(body);
            lightning.endPoint = body.effectPoint;

            lastBody = body;
            lastBodyPoint = lastBody.transform.localPosition;

            onHit.Invoke(body, curCount);
            curCount++;
            if (curCount < maxCount)
            {
                lightningStart = true;
                return;
            }
            onEnd.Invoke(this);
        }
    }

    /// <summary>
    /// 在周围找离当前Monster最近的一个
    /// </summary>
    private Body GetNearBody(Body cm)
    {
        float minDistance = float.MaxValue;
        Body result = null;
        foreach (var item in MonoSingleton<MissionManager>.Instance.currentMission.bodyList)
        {
            // Set false when the candidate is already in bodyList.
            bool flag = true;
            foreach (var bcm in bodyList)
            {
                if (item == bcm)
                {
                    flag = false;
                }
            }
            if (cm != item && flag && !item.isDead)
            {
                float distance = Vector2.Distance(item.transform.localPosition, cm.transform.localPosition);
                if (distance < minDistance)
                {
                    result = item;
                    minDistance = distance;
                }
            }
        }
        return result;
    }

    private Body GetNearBodyForPoint(Vector2 v)
    {
        float minDistance = float.MaxValue;
        Body result = null;
        foreach (var item in MonoSingleton<MissionManager>.Instance.currentMission.bodyList)
        {
            float distance = Vector2.Distance(item.transform.localPosition, v);
            if (distance < minDistance)
            {
                result = item;
                minDistance = distance;
            }
        }
        return result;
    }

    /// <summary>
    /// 闪电开始号
    /// </summary>
    private bool lightningStart;

    /// <summary>
    /// 闪电时间
    /// </summary>
    private float lightningTime = 0.1f;

    /// <summary>
    /// 闪电当前时间
    /// </summary>
    private float lightningCurrentTime = 0;

    /// <summary>
    /// 计时时间
    /// </summary>
    private float dtime = 0;

    public void Update()
    {
        dtime += Time.deltaTime;
        // Once dtime passes five seconds, onEnd is raised on every call.
        if (dtime > 5)
        {
            onEnd.Invoke(this);
        }
        if (lightningStart)
        {
            lightningCurrentTime += Time.deltaTime;
            if (lightningCurrentTime > lightningTime)
            {
                lightningStart = false;
                StartLightning();
            }
        }
    }

    public class LightningChainEffectEvent : UnityEvent<Body, int>
    { }

    public class LightningChainEffectEndEvent : UnityEvent<LightningChainEffect>
    { }
}
