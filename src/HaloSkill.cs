/*
 * Collects the buff controllers a halo reaches and, every delTime seconds, hands each to
 * UpdateBuff for subclasses to apply. PropertyHandle rebuilds that list from the haloType value,
 * leaving fight state through OutFight first and re-entering through IntoFight if the role is
 * fighting.
 */
using System.Collections.Generic;
using UnityEngine;

public class HaloSkill : Skill
{
    protected Buff haloBuff;

    protected readonly string haloType = "haloType";

    /// <summary>
    /// Replaced with a new list on each PropertyHandle.
    /// </summary>
    List<BuffController> bcs = new List<BuffController>();
    /// <summary>
    /// 更新时间
    /// </summary>
    protected float delTime = 3f;
    float currentTime = 0f;

    protected override void PropertyHandle()
    {
        if (role)
        {
            //清除Fight的处理
            OutFight();
            //基础属性改变
            bcs = new List<BuffController>();

            // The value is matched by its text: 12 adds the player and this role's pet, 2 adds
            // only the pet, and 3 adds the player and, below, every pet.
            if (K(haloType).value.ToString().Contains("1") || K(haloType).value == 3)
            {
                bcs.Add(player.buffController);
            }

            if (K(haloType).value.ToString().Contains("2"))
            {
                foreach (Pet item in Singleton<PlayerManager>.Instance.petList)
                {
                    if (item == role)
                    {
                        bcs.Add(item.buffController);
                    }
                }
            }

            if (K(haloType).value == 3)
            {
                foreach (Pet item in Singleton<PlayerManager>.Instance.petList)
                {
                    bcs.Add(item.buffController);
                }
            }

            if (role.isFight)
            {
                IntoFight();
            }
        }
    }

    protected override void Loop()
    {
        currentTime += Time.deltaTime;
        if (currentTime >= delTime)
        {
            foreach (var item in bcs)
            {
                UpdateBuff(item);
            }
            // Resets to zero rather than subtracting delTime, so time past the threshold is
            // dropped.
            currentTime = 0f;
        }
    }

    protected virtual void UpdateBuff(BuffController buffController)
    {

    }
}
