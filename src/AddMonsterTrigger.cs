/*
 * Spawns waves of common monsters for a scene type inside this object's RectTransform area and
 * reports each one through onAdd. Update adds frame time to a spawn timer, and when it passes
 * monsterAddTime it calls AddMonster, which creates monsterAddCount monsters from the list loaded
 * in Start. A second timer compares total elapsed time with continueTime and invokes onOver.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AddMonsterTrigger : MonoBehaviour
{
    public AddMonsterTriggerEvent onAdd { get; set; } = new AddMonsterTriggerEvent();

    public AddMonsterTriggerTimeEvent onOver { get; set; } = new AddMonsterTriggerTimeEvent();

    public int sceneType;

    public float continueTime;

    public int count;

    public float interval;

    public int level;

    string[] m_MonsterList;

    float m_CurrentTime;

    private Rect m_Rect;

    [HideInInspector]
    public float extraMonsterAddTimeRate;

    [HideInInspector]
    public float extraMonsterAddCountRate;

    float m_AddMonsterTime;

    float m_CurrentAddMonsterTime;

    float m_OffestTime;

    void Start()
    {
        // The rect is read once here, so later changes to the RectTransform size do not move the
        // spawn area.
        m_Rect = GetComponent<RectTransform>().rect;
        m_MonsterList = MonsterManager.GetSceneMonsterData(sceneType).common;
    }

    float monsterAddTime
    {
        get
        {
            // Example: interval 2 and extraMonsterAddTimeRate 0.25 give 1.5 seconds; a rate above
            // 1 makes the result negative, and 0.1 is returned instead.
            float time = this.interval * (1f - extraMonsterAddTimeRate);
            if (time < 0f)
            {
                return 0.1f;
            }
            return time;
        }
    }

    int monsterAddCount
    {
        get
        {
            // The cast truncates: count 4 with rate 0.3 gives 5.2, so 5 monsters.
            return (int)(count * (1 + extraMonsterAddCountRate));
        }
    }

    Monster CreateMonster(string id)
    {
        Monster monster = RoleFactory.GetMonster(id, null);
        monster.level = level;
        monster.animeImage.Run(AnimeRunType.UP);
        return monster;
    }

    void AddMonster()
    {
        for (int i = 0; i < monsterAddCount; i++)
        {
            Monster monster = CreateMonster(m_MonsterList[Random.Range(0, m_MonsterList.Length)]);
            float posX = Random.Range(m_Rect.min.x, m_Rect.max.x);
            // Each monster appears at a random x along the bottom edge of the rect, with a random
            // z between 0 and 1.
            monster.gameObject.transform.localPosition = new Vector3(posX, m_Rect.min.y, Random.value);
            onAdd.Invoke(monster);
        }
    }

    void Update()
    {
        m_AddMonsterTime += Time.deltaTime;
        if (m_AddMonsterTime >= Random.Range(monsterAddTime, monsterAddTime + m_OffestTime))
        {
            AddMonster();
            m_AddMonsterTime = 0;
        }
        m_CurrentTime += Time.deltaTime;
        if (m_CurrentTime >= continueTime)
        {
            onOver.Invoke();
        }
    }

    public class AddMonsterTriggerEvent : UnityEvent<Monster>
    {
    }

    public class AddMonsterTriggerTimeEvent : UnityEvent
    {
    }
}
