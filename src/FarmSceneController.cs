/*
 * Farm scene: Init sets a cap of 200, waves of 10 and a base interval of 0.1, and spawning stays
 * on. Monsters start at the left or right edge at a random height and move horizontally.
 */
using UnityEngine;

public class FarmSceneController : SceneController
{
    protected override void Init()
    {
        monsterCount = 200;
        baseMonsterAddCount = 10;
        baseMonsterAddTime = 0.1f;
    }


    public override void AutoAddMonster()
    {
        canAddMonster = true;
    }

    protected override void CreateMonsterHandle(Monster m)
    {
        float posY = Random.Range(m_MonsterRange.rect.min.y, m_MonsterRange.rect.max.y);
        m.gameObject.transform.localPosition = new Vector3(Random.value < 0.5f ? m_MonsterRange.rect.min.x : m_MonsterRange.rect.max.x, posY, Random.value);
        (m.moveController as MonsterMoveController).moveType = MonsterMoveType.HORIZONTAL;
    }
}
