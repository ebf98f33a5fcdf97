/*
 * Adds boss handling to SceneController. BossStartHandle stops regular spawning and creates a boss
 * from the first entry of m_BossObjectList. That boss is tracked in both bossList and monsterList.
 * When the last boss dies, currentMissionTime is reset to missionTime, onBossComplete fires and
 * SceneCompleteHandle runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BossSceneController : SceneController
{
    public bool isBoss;

    public List<Role> bossList = new List<Role>();

    public void BossStartHandle()
    {
        canAddMonster = false;
        onAddBoss.Invoke(AddBoss());
    }

    Monster AddBoss()
    {
        float posY = Random.Range(m_BossRange.rect.min.y, m_BossRange.rect.max.y);
        // Only index 0 is used, so the boss id list must hold at least one entry.
        Monster boss = RoleFactory.GetBoss(m_BossObjectList[0], m_BossRange);
        boss.level = m_Level;
        boss.onDead.AddListener(OnBossDeadHandle);
        boss.mainBody.onHp.AddListener(OnBossLifeHandle);
        boss.onHurtBody.AddListener(OnMonsterHurtHandle);
        boss.onHurtBodyFinish.AddListener(OnMonsterHurtFinishHandle);
        bossList.Add(boss);
        monsterList.Add(boss);
        boss.animeImage.Run(AnimeRunType.LEFT);
        boss.Fight(true);
        float posX = Random.Range(m_MonsterRange.rect.min.x, m_BossRange.rect.max.x);
        float posZ = 0;
        boss.transform.localPosition = new Vector3(posX, m_BossRange.rect.min.y, posZ);
        Debug.Log(string.Format("boss----level{0}----gold{1}---hp{2}", boss.level, boss.gold, boss.mainBody.hpMax.Counting()));
        return boss;
    }

    void OnBossLifeHandle(Body body)
    {
        scene.onBossLife.Invoke(body);
    }

    /// <summary>
    /// This hides the base roleList; code holding a SceneController reference still gets the base
    /// property.
    /// </summary>
    public List<Role> roleList
    {
        get
        {
            List<Role> roles = new List<Role>();
            roles = monsterList.Concat(bossList).ToList();
            return roles;
        }
    }

    void OnBossDeadHandle(GameProp m)
    {
        onBossDead.Invoke(m as Monster);
        // The boss is removed from both lists because AddBoss added it to both.
        bossList.Remove(m as Monster);
        monsterList.Remove(m as Monster);
        if (bossList.Count <= 0)
        {
            currentMissionTime = missionTime;
            scene.onBossComplete.Invoke();
            SceneCompleteHandle();
        }
    }

    protected void RemoveBoss()
    {
        foreach (var item in bossList)
        {
            item.Kill();
        }
        // The list is replaced after each boss is killed, so it ends empty.
        bossList = new List<Role>();
    }


}
