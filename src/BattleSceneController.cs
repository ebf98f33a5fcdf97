/*
 * Runs a wave scene toward a progress target. Each spawned monster raises currentProgress and
 * shortens the spawn interval. When the target is reached, a boss starts if one is configured;
 * otherwise spawning stops, and the scene completes once no monsters or bosses remain.
 */
using System.Linq;
using UnityEngine;

public class BattleSceneController : BossSceneController
{
    public int targetProgress;

    public int currentProgress;


    protected override void Init()
    {
        // 99 makes the first spawn check in Update pass at once, unless the interval exceeds 99
        // seconds.
        m_AddMonsterTime = 99;
        ProgressHandle();
    }

    public override void AutoAddMonster()
    {
        canAddMonster = false;
        if (currentProgress < targetProgress)
        {
            canAddMonster = true;
        }
    }

    protected override void CreateMonsterHandle(Monster m)
    {

        RandomBottom(m.transform);
        currentProgress++;
        // Example: target 10 at progress 4 gives a rate of 0.6, so the interval becomes 60 percent
        // of baseMonsterAddTime.
        extraMonsterAddTimeRate = 1f * (1 - (float)currentProgress / (float)targetProgress);
        onAddMonster.Invoke(m);
    }

    protected override void OnMonsterDeadHandle(GameProp m)
    {
        base.OnMonsterDeadHandle(m);
        if (canAddMonster)
        {
            ProgressHandle();
        }
        if (!canAddMonster)
        {
            SceneCompleteHandle();
        }
    }

    void ProgressHandle()
    {
        if (currentProgress >= targetProgress)
        {
            if (isBoss && m_BossObjectList != null && m_BossObjectList.Length > 0)
            {
                scene.onProgressComplete.Invoke();
                BossStartHandle();
                currentProgress = 0;
            }
            else
            {
                canAddMonster = false;
            }
        }
        else
        {
            scene.onProgressChange.Invoke();
        }

    }

    protected override void SceneCompleteHandle()
    {
        base.SceneCompleteHandle();
        if (bossList.Count <= 0 && monsterList.Count <= 0)
        {
            onComplete.Invoke();
        }
    }

}
