/*
 * Raises onInitComplete on Start and holds guide hooks. The two kill-counting setups clear
 * sm.canDropEquip and sm.canDropPet, then at a set kill count call the matching Drop method and
 * set that flag back. StartGuide shows at most one of the panel's two guide objects.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class NoviceGuideMediator : Mediator
{
    public NoviceGuideEvent onComplete { get; set; } = new NoviceGuideEvent();

    private int guide2_MonsterDeadCount;
    private int guide3_MonsterDeadCount;


    private void Start()
    {
        onInitComplete.Invoke(this);
    }


    public void InitGuide()
    {
    }

    void InitGuide2()
    {
        sm.canDropEquip = false;
        sm.canDropPet = false;
        mm.onMonsterDead.AddListener(value =>
        {
            guide2_MonsterDeadCount++;
            // Because of ==, the forced equip drop and pause happen only on the first kill; later
            // kills only raise the count.
            if (guide2_MonsterDeadCount == 1)
            {
                sm.DropEquip(value);
                sm.canDropEquip = true;
                MonoSingleton<SceneManager>.Instance.PauseGame();
            }
        });
    }

    void InitGuide3()
    {
        sm.canDropEquip = false;
        sm.canDropPet = false;
        mm.onMonsterDead.AddListener(value =>
        {
            guide3_MonsterDeadCount++;
            // Matches only the 25th kill; kills 1 to 24 do nothing, and from the 26th on the count
            // has passed 25.
            if (guide3_MonsterDeadCount == 25)
            {
                sm.DropPet(value);
                sm.canDropPet = true;
            }
        });
    }

    void StartGuide(int value)
    {
        um.noviceGuidePanel.guide1.gameObject.SetActive(value == 1);
        um.noviceGuidePanel.guide2.gameObject.SetActive(value == 2);
    }

    public class NoviceGuideEvent : UnityEvent<int>
    {
    }
}
