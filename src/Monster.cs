/*
 * Monster-side Role: fixed ally and enemy tags, setup from a MonsterModel, and gold and experience
 * rewards that grow with level. SetModel copies the model's counts, hp multiplier, attack element,
 * movement, scale, skills and animation, and wires the move controller's onAttack to switch
 * between fixed attacking and enemy search. InitBody then gives every body a red bar and uses life
 * as its hp multiplier.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 怪物
/// </summary>
public class Monster : Role {
    /// <summary>
    /// 阵营
    /// </summary>
    public override List<string> ally
    {
        get
        {
            // A new list on each access, so changes made by a caller do not affect later reads.
            var value = new List<string>();
            value.Add("Monster");
            return value;
        }
    }

    /// <summary>
    /// 敌人
    /// </summary>
    public override List<string> enemy
    {
        get
        {
            var value = new List<string>();
            value.Add("Player");
            value.Add("Pet");
            return value;
        }
    }

    /// <summary>
    /// 怪物类型
    /// </summary>
    public MonsterType type
    {
        get; set;
    }

    //怪物进度人数，怪物血量
    public int progressCount = 1;
    public float life = 1.0f;


    public float fire;


    public override void SetModel(BaseRoleModel model)
    {
        // A pooled monster drops the skills of its last life.
        if (this.model != null)
            skillController.Clear();
        base.SetModel(model);
        // model must be a MonsterModel; otherwise the as cast gives null and the next line throws.
        MonsterModel monster = model as MonsterModel;
        progressCount = monster.progressCount;
        // Stored later as each body's maxHpMultiple in InitBody.
        life = monster.life * Constant.testMonsterHP;
        // Created only on the first SetModel and reused afterwards, with just its element
        // refreshed.
        if (attackController == null)
            attackController = gameObject.AddComponent<ShootBulletController>();
        attackController.hurtElement = monster.hurtElement;

        (moveController as MonsterMoveController).moveType = monster.moveData.type;
        transform.localScale = new Vector3(monster.transformData.scale, monster.transformData.scale, monster.transformData.scale);

        foreach (var tem in monster.skillList)
        {
            skillController.AddSkill(tem, 1, -1);
        }
        // Only BOSS loads from its own folder; the other three types share the common folder,
        // keyed by model id.
        switch (monster.monsterType)
        {
            case MonsterType.BOSS:
                animeImage.runAnime.url = "Stage/Role/Monster/Boss/" + monster.id;
                break;
            case MonsterType.COMMON:
                animeImage.runAnime.url = "Stage/Role/Monster/common/" + monster.id;
                break;
            case MonsterType.ELITE:
                animeImage.runAnime.url = "Stage/Role/Monster/common/" + monster.id;
                break;
            case MonsterType.RARE:
                animeImage.runAnime.url = "Stage/Role/Monster/common/" + monster.id;
                break;
        }
        animeImage.runAnime.animeSpeed = monster.animeData.speed;
        animeImage.Run(monster.animeData.type);
        (moveController as MonsterMoveController).onAttack.AddListener(() =>
        {
            // While onTop the monster attacks automatically without searching and holds the
            // Attacking limit; otherwise it searches for enemies and the limit is removed.
            if ((moveController as MonsterMoveController).onTop)
            {
                attackController.autoAttack = true;
                attackController.findEnemy = false;
                AddLimit(RoleLimit.Attacking);
            }
            else
            {
                attackController.autoAttack = false;
                attackController.findEnemy = true;
                RemoveLimit(RoleLimit.Attacking);
            }

        });
    }
   
    #region 属性

    /// <summary>
    /// 掉落
    /// </summary>
    public BigInteger gold
    {
        // The Exponential result is integer-divided by 200, dropping any remainder, before
        // missionProgress is added.
        get { return BigIntegerUtils.Exponential(level, Constant.monsterBaseGold, Constant.monsterGrowthGold)/200  + MonoSingleton<MissionManager>.Instance.missionProgress; }
    }


    /// <summary>
    /// 可提供exp
    /// </summary>
    public override BigInteger provideExp
    {
        // Same shape as gold, with division by 2400.
        get { return BigIntegerUtils.Exponential(level, Constant.monsterBaseExp, Constant.monsterGrowthExp)/2400 + MonoSingleton<MissionManager>.Instance.missionProgress; }
    }

    #endregion

    protected override void InitBody()
    {
        base.InitBody();
        foreach (var tem in bodyList)
        {
            // Color is set before openHP because InitHP reads hpColor when it creates the bar.
            tem.hpColor = Color.red;
            tem.openHP = true;
            // life from SetModel scales each body's hpMax.
            tem.maxHpMultiple = life;
        }
    }


    public void Pause()
    {
    }

    public void Play()
    {
    }
}

/// <summary>
/// 怪物移动数据
/// </summary>
public class MonsterMoveData
{
    /// <summary>
    /// 移动类型
    /// </summary>
    public MonsterMoveType type;
}
