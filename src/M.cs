/*
 * Defines monster and player skills as Skill subclasses (some derive from BallSkill,
 * BallProduceSkill or MultipleAttacksSkill). Each one seeds its values in PropertyHandle and then
 * acts through overridden hooks such as OnSelfInjured, OnSelfDead, OnSelfDying, OnHurtBody,
 * BallHit, UseHandle and Loop. The timed monster skills split their work: UseHandle only arms a
 * flag and resets counters, and Loop advances the effect frame by frame with Time.deltaTime until
 * a count or timer is reached. Spawning skills turn a spot near the role into world space and then
 * into the current scene's monsterRange local space before calling AddMonster.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using BigInteger = System.Numerics.BigInteger;

/// <summary>
/// 加速
/// </summary>
public class Skill_M100001 : Skill
{
    public static string Name { get { return "加速"; } }

    public override string valueTips
    {
        get
        {
            // Built from the current K("Time") value, so any change to that value also shows up in
            // the tip.
            return "受到伤害时加速" + S(K("Time").value) + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 5;
        K("Time").baseValue = 2.5f;
    }

    protected override void OnSelfInjured(HurtData data)
    {
        // The buff is added only while isCooling is false, and isCooling is set right after, so
        // further injuries add no new buff while the flag stays set.
        if (!isCooling)
        {
            Buff buff = new Buff(this, K("Time").value);
            // The id joins uniqueID and id, so every buff this skill instance creates carries the
            // same id.
            buff.id = uniqueID + "_" + id;
            buff.SetQuicken(12);
            role.buffController.AddBuff(buff);
            isCooling = true;
        }
    }
}
/// <summary>
/// 分裂-置死
/// </summary>
public class Skill_M100002_267 : Skill
{
    public static string Name { get { return "分裂"; } }

    public override string valueTips
    {
        get
        {
            return "死亡分裂";
        }
    }

    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 12;
        // The spawn count rounds up: level 0 gives ceil(1) = 1, level 25 gives 2, and level 30
        // gives ceil(2.2) = 3.
        K("Count").baseValue = Mathf.Ceil(1 + level / 25f);
    }

    Scene scene { get { return MonoSingleton<MissionManager>.Instance.currentScene; } }

    protected override void OnSelfDead(GameProp p)
    {
        // The loop compares an int with the float Count value, so a Count of 3 spawns three
        // monsters.
        for (int i = 0; i < K("Count").value; ++i)
        {
            // The offset is added in the parent's local space: x is in [0, 155] and y is in [-155,
            // 0], so each child lands to the right of and below the dying role before
            // TransformPoint turns it into world space.
            Vector3 pos = role.transform.parent.TransformPoint(role.transform.localPosition + new Vector3(Random.value * 155, -Random.value * 155));
            // AddMonster receives a position in monsterRange's local space, so the world point is
            // converted once more here.
            Vector3 localPosition = scene.monsterRange.transform.InverseTransformPoint(pos);
            // Spawns "267-1", which the next class's death hook in turn splits into "267-2".
            scene.sceneController.AddMonster("267-1", localPosition);
        }
    }
}
/// <summary>
/// 分裂-置死
/// </summary>
public class Skill_M100002_267_1 : Skill
{
    public static string Name { get { return "分裂"; } }

    public override string valueTips
    {
        get
        {
            return "死亡分裂";
        }
    }

    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 12;
        // Level 0 gives ceil(1.5) = 2, and level 30 gives ceil(2.5) = 3.
        K("Count").baseValue = Mathf.Ceil(1.5f + level / 30f);
    }

    Scene scene { get { return MonoSingleton<MissionManager>.Instance.currentScene; } }

    protected override void OnSelfDead(GameProp p)
    {
        for (int i = 0; i < K("Count").value; ++i)
        {
            Vector3 pos = role.transform.parent.TransformPoint(role.transform.localPosition + new Vector3(Random.value * 155, -Random.value * 155));
            Vector3 localPosition = scene.monsterRange.transform.InverseTransformPoint(pos);
            scene.sceneController.AddMonster("267-2", localPosition);
        }
    }
}


/// <summary>
/// 光柱
/// </summary>
public class Skill_M110021 : Skill
{
    /// <summary>
    /// Holds the most recently spawned effect; EffectDeadHandle destroys whatever this field refers
    /// to when a collider's lifetime ends.
    /// </summary>
    GameObject effect;

    public static string Name { get { return "向上喷射"; } }

    public override string valueTips
    {
        get
        {
            // The damage share is formatted through Extension.P with 100f, and the second value is
            // the current cooldown.
            return string.Format("向上喷射,造成{0}攻击伤害。冷却:{1}秒", Extension.P(K("AttackRate").value, 100f), K(K_Cooldown).value);
        }
    }

    protected override void PropertyHandle()
    {
        autoUseDelayTime = 3;
        autoUse = true;
        K(K_Cooldown).baseValue = 4;
        // Used in m_ContinueAttack as a multiplier on the role's attack, so 5 means five times the
        // attack.
        K("AttackRate").baseValue = 5f;
        K("Radius").baseValue = 1;
    }


    protected override void UseHandle()
    {
        effect = ObjectProp.Instantiate("Effect/Skill/Boss/b1002/b1002_1", skillRect);

        // The GameProp goes on the child that has the CircleCollider2D, so only that collider's
        // trigger events reach OnPropTriggerEnter.
        GameProp colli = effect.GetComponentInChildren<CircleCollider2D>().gameObject.AddComponent<GameProp>();
        // The child's localPosition is added straight to the role's localPosition, so the role's
        // own scale and rotation do not act on that offset before the sum is sent to world space.
        Vector3 worldPoint = role.transform.parent.TransformPoint(role.transform.localPosition + role.transform.Find("Skill_M110021").localPosition);
        // The effect is parented under skillRect, so the world point is brought into skillRect's
        // local space before it is assigned.
        Vector3 localPoint = skillRect.transform.InverseTransformPoint(worldPoint);
        effect.transform.localPosition = localPoint;
        effect.transform.localEulerAngles = Vector3.zero;
        
        // Hits are wired before StartContinueTime(0.8f). onDead then leads to EffectDeadHandle,
        // which removes both listeners and destroys the effect.
        colli.onTriggerEnter.AddListener(OnPropTriggerEnter);
        colli.StartContinueTime(0.8f);
        colli.onDead.AddListener(EffectDeadHandle);
    }
    /// <summary>
    /// Read at each hit, so the attack current at that moment is used; an attack of 1000 with
    /// AttackRate 5 gives 5000.
    /// </summary>
    protected BigInteger m_ContinueAttack { get { return BigIntegerUtils.Multiply(role.property.attack.bigValue, K("AttackRate").value); } }
    /// <summary>
    /// Critical chance and damage are also read from the role at hit time rather than stored when
    /// the skill is cast.
    /// </summary>
    protected float m_ContinueCriticalChance { get { return role.property.criticalChance.value; } }
    protected float m_ContinueCriticalDamage { get { return role.property.criticalDamage.value; } }


    void EffectDeadHandle(GameProp prop)
    {
        prop.onTriggerEnter.RemoveAllListeners();
        prop.onDead.RemoveAllListeners();
        UnityEngine.Object.Destroy(effect);
    }

    private void OnPropTriggerEnter(GameProp prop, Collider2D collider)
    {
        Part part = collider.GetComponent<Part>();

        // Only colliders that carry a Part on an attack layer are hurt, once for each trigger
        // entry.
        if (part && IsAttackLayer(part.gameObject))
        {
            Hurt(part.body, m_ContinueAttack, m_ContinueCriticalChance, m_ContinueCriticalDamage);
        }
    }
}
/// <summary>
/// 增加守卫者炮台
/// </summary>
public class Skill_M110022 : Skill
{
    /// <summary>
    /// Set by UseHandle and cleared in Loop once MonsterCount spawns have happened.
    /// </summary>
    bool add;
    float currentTime;
    float currentCount;

    public static string Name { get { return "刷怪"; } }

    public override string valueTips
    {
        get
        {

            return "刷怪";
        }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 3f;//冷却时间

        K("HitInterval").baseValue = 1f;//间隔时间
        K("MonsterCount").baseValue = 5;//刷怪数

        // Both counters start at zero whenever the values are set up again.
        currentTime = 0;
        currentCount = 0;
    }

    /// <summary>
    /// UseHandle only sets the flag, so a use during a running wave leaves currentCount and
    /// currentTime as they are and the wave simply continues.
    /// </summary>
    protected override void UseHandle()
    {
        add = true;
    }

    Scene scene { get { return MonoSingleton<MissionManager>.Instance.currentScene; } }
    protected override void Loop()
    {
        if (add)
        {
            // Time builds up only while a wave is active.
            currentTime += Time.deltaTime;

            if (currentTime >= K("HitInterval").value)
            {

                // The spawn point is the role's child named "Skill_M110021", the same child the
                // beam skill uses for its origin.
                Vector3 pos = role.transform.parent.TransformPoint(role.transform.localPosition + role.transform.Find("Skill_M110021").localPosition);
                Vector3 localPosition = scene.monsterRange.transform.InverseTransformPoint(pos);
                scene.sceneController.AddMonster("493", localPosition);
                currentCount++;
                // With HitInterval 1 and MonsterCount 5, a wave spawns five "493" monsters about
                // one second apart and then stops.
                if (currentCount >= K("MonsterCount").value)
                {
                    currentCount = 0;
                    add = false;
                }
                // The timer goes back to zero instead of dropping one interval, so a frame that
                // lands at 1.03 s loses the extra 0.03 s.
                currentTime = 0;
            }
        }
    }
}




/// <summary>
/// 刷大空
/// </summary>
public class Skill_M110031 : Skill
{
    public static string Name { get { return "刷怪"; } }

    public override string valueTips
    {
        get
        {
            return "刷怪";
        }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 5;
    }

    protected override void UseHandle()
    {
        
        Monster monster = scene.sceneController.AddMonster("644", Vector3.zero);//刷怪
        if (monster != null)
        {
            // RandomBottom only repositions the spawn when AddMonster returned a monster; the
            // monster is created at Vector3.zero first.
            MonoSingleton<MissionManager>.Instance.currentScene.sceneController.RandomBottom(monster.transform);
        }
    }


    Scene scene { get { return MonoSingleton<MissionManager>.Instance.currentScene; } }
}
/// <summary>
/// 瞄准
/// </summary>
public class Skill_M110032 : Skill
{
    /// <summary>
    /// Found once on the role's child "Skill_M110032". If the role or the child is missing it stays
    /// null, and then Loop returns at once and no ball is ever fired.
    /// </summary>
    LineRenderer lineRender;
    bool isAim;
    /// <summary>
    /// The aim end point, 1000 units from the role along angle r; it is used both as the line's end
    /// and as the ball's target.
    /// </summary>
    Vector2 dv;
    GameObject ball;
    Vector2 dv1;
    /// <summary>
    /// Grows only while isAim is true and fires the ball once it reaches ShootTime.
    /// </summary>
    float shootTime;
    /// <summary>
    /// Also applied as the ball's z Euler angle, so the ball faces along the aim line.
    /// </summary>
    float r;

    public static string Name { get { return "瞄准射击"; } }

    public override string valueTips
    {
        get
        {

            return "瞄准射击";
        }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        dark = 1;

        K("AttackRate").baseValue = 6f;
        K(K_Cooldown).baseValue = 1;
        K("ShootTime").baseValue = 0.5f;
        isAim = false;
        if (lineRender == null && role!=null && role.transform.Find("Skill_M110032")!=null)
        {
            lineRender = role.transform.Find("Skill_M110032").GetComponent<LineRenderer>();
        }
    }

    void OnPropTriggerEnter(GameProp prop, Collider2D collider)
    {
        Part part = collider.GetComponent<Part>();

        if (part && IsAttackLayer(part.gameObject))
        {
            // Unlike the beam skill, this passes the AttackRate value directly and gives zero
            // critical chance and damage.
            Hurt(part.body, K("AttackRate").value, 0, 0);
        }
    }


    protected override void UseHandle()
    {

        isAim = true;
        shootTime = 0;
        // Screen.width / 4 is integer division and the int Random.Range excludes its upper bound;
        // a width of 1080 gives x in [-270, 269], with y fixed at half the screen height.
        Vector2 worldPos = new Vector2(UnityEngine.Random.Range(-Screen.width / 4, Screen.width / 4), Screen.height / 2);
       
        //monster坐标
        Vector2 monsterLocalPos = role.transform.parent.TransformPoint(role.transform.localPosition);
        r = LanlaVan.Utils.PlaneUtils.Angle(monsterLocalPos, worldPos);//隨機目標與monster角度
        //dv为向量坐标，以monster的坐标为起点，移动1000距离，角度为r
        dv = LanlaVan.Utils.PlaneUtils.AngleDistanceGetPoint(monsterLocalPos, r, 1000);
        //指定线条渲染起点和目标点坐标值 
        if (lineRender == null)
        {
            // isAim and shootTime are already set, but without a renderer Loop returns before it
            // checks them.
            return;
        }
        lineRender.enabled = true;
        //线条起点坐标
        lineRender.SetPosition(0, UnityEngine.Vector3.zero);
        //线条终点坐标
        lineRender.SetPosition(1, dv);

    }
    protected override void Loop()
    {
        if (lineRender == null)
        {
            return;
        }
        // Mirrors the line on x to match the sign of the role's localScale.x, so the aim follows
        // the role's facing.
        lineRender.transform.localScale = new Vector3(role.transform.localScale.x < 0 ? -1 : 1, 1, 1);

        if (isAim)
        {
            shootTime += UnityEngine.Time.deltaTime;
        }

        // Once the 0.5 s aim time has passed, one ball is fired. shootTime and isAim are then
        // reset, so the check stays false until the next UseHandle.
        if (shootTime >= K("ShootTime").value)
        {

            //实例化B1003_2的炸弹
            ball = ObjectProp.Instantiate("Effect/Skill/Boss/b1003/b1003_2/B1003_2", skillRect);
            //curBall脚本中添加动态碰撞事件
            GameProp curBall = ball.AddComponent<GameProp>();
            curBall.onTriggerEnter.AddListener(OnPropTriggerEnter);
            // The ball's GameProp is given an 8 second continue time.
            curBall.StartContinueTime(8f);
            lineRender.enabled = false;
            ball.transform.localPosition = skillRect.transform.InverseTransformPoint(lineRender.transform.TransformPoint(lineRender.transform.localPosition));
            ball.transform.eulerAngles = new UnityEngine.Vector3(0, 0, r);
            //dv为二维坐标，将世界坐标点转换为本地坐标点
            dv1 = skillRect.transform.InverseTransformPoint(dv);
            //Move_Skill_M110032脚本中添加dv1参数
            ball.AddComponent<Move_Skill_M110032>().v = dv1;
            shootTime = 0;
            isAim = false;
        }
    }


    class Move_Skill_M110032 : MonoBehaviour
    {
        public Vector2 v;
        void Update()
        {
            // Moves at most 7 units each frame. The step is not scaled by deltaTime, so the speed
            // follows the frame rate.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, v, 7);
        }
    }
}


/// <summary>
/// 大空炮
/// </summary>
public class Skill_M110041 : Skill
{
    /// <summary>
    /// Active from UseHandle until Count bullets have been fired.
    /// </summary>
    bool shoot;
    float currentTime;
    int count;

    public static string Name { get { return "发射"; } }

    public override string valueTips
    {
        get
        {
            return "发射";
        }
    }

    protected override void PropertyHandle()
    {
        fire = 1;
        autoUse = true;
        shoot = false;
        K("AttackRate").baseValue = 4f;
        K("Count").baseValue = 10;
        K("Time").baseValue = 0.25f;
        K(K_Cooldown).baseValue = 5;
    }


    /// <summary>
    /// Each use restarts the volley from zero bullets and zero time.
    /// </summary>
    protected override void UseHandle()
    {
        shoot = true;
        count = 0;
        currentTime = 0;
    }


    Rect rect
    {
        get
        {
            return skillRect.rect;
        }
    }
    protected override void Loop()
    {
        if (shoot)
        {
            currentTime += Time.deltaTime;

            // One bullet per Time interval: 10 bullets at 0.25 s make a volley of about 2.5 s,
            // shorter than the 5 s cooldown.
            if (currentTime >= K("Time").value)
            {
                GameObject _bullet = ObjectProp.Instantiate("Effect/Skill/Boss/b1004/Skill_1004_Bullet", skillRect);
                // Each bullet gets its own listener. A hit hurts a Part only if it is on an attack
                // layer, with AttackRate and no critical values.
                _bullet.GetComponent<MonsterSkill_110041_Bullet>().onHit.AddListener(parts =>
                {
                    if (parts && IsAttackLayer(parts.gameObject))
                        Hurt(parts.body, K("AttackRate").value, 0,0);
                });
                currentTime = 0;
                // x covers the whole rect width. y runs from yMin to yMax minus half the height,
                // which is the lower half; for yMin -500 and yMax 500 that is [-500, 0].
                _bullet.transform.localPosition = new Vector2(UnityEngine.Random.Range(rect.xMax, rect.xMin), UnityEngine.Random.Range(rect.yMax - rect.height / 2, rect.yMin));
                count++;
            }

            // Checked after the increment, so the volley stops on the same frame the tenth bullet
            // is fired.
            if (count >= K("Count").value)
            {
                shoot = false;
            }
        }
    }
}
/// <summary>
/// 天空驱逐者
/// </summary>
public class Skill_M110042 : Skill
{
    public static string Name { get { return "刷怪"; } }

    public override string valueTips
    {
        get
        {
            return "刷怪";
        }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 2;
    }

    protected override void UseHandle()
    {
        // Spawns "252_2" at the origin on every 2 second cooldown, then moves it with RandomBottom
        // if it exists.
        Monster monster = scene.sceneController.AddMonster("252_2", Vector3.zero);//刷怪
        if (monster != null)
        {
            MonoSingleton<MissionManager>.Instance.currentScene.sceneController.RandomBottom(monster.transform);
        }

    }

    Scene scene { get { return MonoSingleton<MissionManager>.Instance.currentScene; } }
}


/// <summary>
/// 濒死复活
/// </summary>
public class Skill_P99999 : Skill
{
    public static string Name { get { return "濒死复活"; } }

    protected override void PropertyHandle()
    {
        // The buff lasts as many seconds as the level: level 3 gives 3 seconds.
        K("Time").baseValue = level;
    }

    protected override void OnSelfDying(HurtData data)
    {
        // A role under RoleLimit.Suspended is not revived.
        if (role.HasLimit(RoleLimit.Suspended))
            return;

        // HP is set to 1 and the buff controller is reset before the dying buff is added, so the
        // reset cannot remove the new buff.
        role.mainBody.SetHP(1);
        role.buffController.Reset();

        Buff buff = new Buff(this, K("Time").value);
        buff.SetDying();
        role.buffController.AddBuff(buff);

        // Invincibility lasts until the buff ends; its onEnd listener turns it off and refills HP
        // to hpMax.
        role.mainBody.invincibility = true;
        buff.onEnd.AddListener(() =>
        {
            role.mainBody.invincibility = false;
            role.mainBody.SetHP(role.mainBody.hpMax);
        });
    }
}

/// <summary>
/// 减伤BOSS
/// </summary>
public class Skill_P99998 : Skill
{
    public static string Name { get { return "减少被BOSS攻击伤害"; } }

    protected override void PropertyHandle()
    {
        K("AttackRate").baseValue = -0.9f;
    }

    protected override void OnSelfHurt(HurtData data)
    {
        // Damage from an unknown attacker, or from a non-Monster attacker, is left unchanged.
        if (data == null || data.attackRole == null)
            return;

        Monster m = data.attackRole as Monster;
        if (m == null)
            return;

        // Only grade 4 monsters are affected: 1 + (-0.9) = 0.1, so an attack of 1000 becomes 100.
        if (m.grade == 4)
            data.attack = BigIntegerExtensions.M(data.attack, 1 + K("AttackRate").value);
    }
}



/// <summary>
/// 攻击
/// </summary>
public class Skill_P10001 : Skill
{
    public static string Name { get { return "攻击1"; } }
    public override string valueTips
    {
        get
        {
            // Falls back to an empty string when no tip is set.
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        // The five arguments scale with level: level 2 gives Init(0.4, 0.2, 1.0, 0, 0) before Use.
        SE.attack.Init(0.2f*level,0.2f,0.5f*level,0,0);
        SE.attack.Use();
    }
}
public class Skill_P10002 : Skill
{
    public static string Name { get { return "攻击2"; } }
    public override string valueTips
    {
        get
        {
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        // Level 4 gives Init(0, 0.4, 2.0, 0, 0).
        SE.attack.Init(0, 0.2f+level*0.05f, 0.5f * level, 0, 0);
        SE.attack.Use();
    }
}
public class Skill_P10003 : Skill
{
    public static string Name { get { return "攻击3"; } }
    public override string valueTips
    {
        get
        {
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        // Level 2 gives Init(1.1, 0.3, 1.0, -0.5, 2).
        SE.attack.Init(level*0.3f+0.5f, 0.2f + level * 0.05f, 0.5f * level, -0.5f, level);
        SE.attack.Use();
    }
}
public class Skill_P10004 : Skill
{
    public static string Name { get { return "攻击4"; } }
    public override string valueTips
    {
        get
        {
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        // Level 1 gives Init(-0.2, 0.25, 0.5, 0, 4).
        SE.attack.Init(-0.2f, 0.2f + level * 0.05f, 0.5f * level, 0, level+3);
        SE.attack.Use();
    }
}
public class Skill_P10005 : Skill
{
    public static string Name { get { return "攻击5"; } }
    public override string valueTips
    {
        get
        {
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        // Both calls get the same level * 0.1 + 0.2 value; level 3 gives 0.5 in the first slot of
        // each.
        SE.attack.Init(level*0.1f+0.2f, 0, 0, 0, 0);
        SE.attack.Element(level * 0.1f + 0.2f, 0, 0, 0);
        SE.attack.Use();
    }
}
public class Skill_P10006 : Skill
{
    public static string Name { get { return "攻击（火）"; } }
    public override string valueTips
    {
        get
        {
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.attack.Init(level * 0.1f + 0.2f, 0, 0, 0, 0);
        // The Element value moves to the second slot, while Init keeps the first.
        SE.attack.Element(0, level * 0.1f + 0.2f, 0, 0);
        SE.attack.Use();
    }
}
public class Skill_P10007 : Skill
{
    public static string Name { get { return "攻击（冰）"; } }
    public override string valueTips
    {
        get
        {
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.attack.Init(0, level * 0.1f + 0.2f, level * 0.3f + 0.3f, 0, 0);
        // Level 1 gives Init(0, 0.3, 0.6, 0, 0) and an Element third slot of 0.3.
        SE.attack.Element(0, 0, level * 0.1f + 0.2f, 0);
        SE.attack.Use();
    }
}
public class Skill_P10008 : Skill
{
    public static string Name { get { return "攻击（雷）"; } }
    public override string valueTips
    {
        get
        {
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.attack.Init(0, 0, 0, level * 0.1f + 0.2f, 0);
        // Init and Element both use the fourth slot, which is 0.4 at level 2.
        SE.attack.Element(0, 0, 0, level * 0.1f + 0.2f);
        SE.attack.Use();
    }
}
public class Skill_P10009 : Skill
{
    public static string Name { get { return "攻击（物）"; } }
    public override string valueTips
    {
        get
        {
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.attack.Init(0, 0, 0, 0, level);
        SE.attack.Element(level * 0.1f + 0.2f, 0, 0, 0);
        SE.attack.Use();
    }
}



/// <summary>
/// 小防
/// </summary>
public class Skill_P10010 : Skill
{
    public static string Name { get { return "防御"; } }
    public override string valueTips
    {
        get
        {
            return SE.defense.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        // Level 3 gives 0.5 as the first Init argument.
        SE.defense.Init(0.1f*level+0.2f, 0, 0, 0, 0);
        SE.defense.Use();
    }
}
public class Skill_P10011 : Skill
{
    public static string Name { get { return "防御1"; } }
    public override string valueTips
    {
        get
        {
            return SE.defense.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.defense.Init(0, 0, 0.1f * level + 0.3f, level*0.1f, 0);
        SE.defense.Use();
    }
}
public class Skill_P10012 : Skill
{
    public static string Name { get { return "防御2"; } }
    public override string valueTips
    {
        get
        {
            return SE.defense.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.defense.Init(0, 0, 0, 0, 0.1f+level*0.05f);
        // Element takes five arguments here, and the first is fixed at 2.
        SE.defense.Element(2, 0, 0, 0,0);
        SE.defense.Use();
    }
}
public class Skill_P10013 : Skill
{
    public static string Name { get { return "防御3"; } }
    public override string valueTips
    {
        get
        {
            return SE.defense.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.defense.Init(0.1f*level+0.1f, 0, 0, 0, 0);
        SE.defense.Element(level+2, 0, 0, 0, 0);
        SE.defense.Use();
    }
}
public class Skill_P10014 : Skill
{
    public static string Name { get { return "防御4"; } }
    public override string valueTips
    {
        get
        {
            return SE.defense.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        // Only Element is called; the first argument is the level itself and the second is 0.1 +
        // level * 0.1.
        SE.defense.Element(level,0.1f+level*0.1f,0,0,0);
        SE.defense.Use();
    }
}
public class Skill_P10015 : Skill
{
    public static string Name { get { return "防御5"; } }
    public override string valueTips
    {
        get
        {
            return SE.defense.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.defense.Element(level, 0, 0.1f + level * 0.1f, 0, 0);
        SE.defense.Use();
    }
}
public class Skill_P10016 : Skill
{
    public static string Name { get { return "防御6"; } }
    public override string valueTips
    {
        get
        {
            return SE.defense.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.defense.Element(level, 0, 0, 0.1f+level*0.1f, 0);
        SE.defense.Use();
    }
}
public class Skill_P10017 : Skill
{
    public static string Name { get { return "防御7"; } }
    public override string valueTips
    {
        get
        {
            return SE.defense.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.defense.Element(level, 0, 0, 0,0.1f*level+0.2f);
        SE.defense.Use();
    }
}
public class Skill_P10018 : Skill
{
    public static string Name { get { return "防御8"; } }
    public override string valueTips
    {
        get
        {
            return SE.defense.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        SE.defense.Init(0.1f*level+0.2f, 0, 0, 0, 0);
        SE.defense.Use();
    }
}


public class Skill_P10019 : Skill
{
    public static string Name { get { return "坚韧"; } }
    public override string valueTips
    {
        get
        {
            return SE.attack.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        // Despite the defensive name, this sets SE.attack; level 2 gives Init(0.4, 0, 0, 0, 2).
        SE.attack.Init(level*0.2f,0,0,0,level);
        SE.attack.Use();
    }
}
public class Skill_P10020 : Skill
{
    public static string Name { get { return "强化治疗"; } }
    public override string valueTips
    {
        get
        {
            return SE.treatment.tip ?? "";
        }
    }

    protected override void PropertyHandle()
    {
        // Level 3 gives 0.6.
        SE.treatment.Init(level*0.2f);
        SE.treatment.Use();
    }
}
/// <summary>
/// 减少复活时间
/// </summary>
public class Skill_P10031 : Skill
{
    public static string Name { get { return "减少复活时间"; } }

    protected override void PropertyHandle()
    {
        // Sets beAttackedCount to level * 0.1 on the role, so level 3 gives 0.3.
        SetRoleProperty("beAttackedCount", level * 0.1f, true);
    }

    public override string valueTips
    {
        get
        {
            return "减少复活时间" + S(Extension.P(K("beAttackedCount").value, 100f));
        }
    }
}

/// <summary>
/// 破碎
/// </summary>
public class Skill_P11000 : BallSkill
{
    public static string Name { get { return "破甲"; } }

    public override string valueTips
    {
        get
        {
            return "宠物攻击敌方单位时，" + SE.defenseBuff.tip;
        }
    }
    protected override void PropertyHandle()
    {
        K(K_BallHitPR).baseValue = 1;
        // Level 2 gives Init(5, -5). The value falls by one for each level and starts at -3.
        SE.defenseBuff.Init(5, -level - 3);
    }

    protected override void BallHit(Body body, Ball ball)
    {
        // Applied to the role that owns the body the ball hit.
        SE.defenseBuff.Use(body.role);
    }
}
/// <summary>
/// 伏击
/// </summary>
public class Skill_P11001 : Skill
{
    public static string Name { get { return "伏击"; } }

    public override string valueTips
    {
        get
        {
            return "宠物对生命值高于" + S(Extension.P(K("Life").value, 100f)) + "的目标造成额外" + S(Extension.P(K("AttackRate").value, 100f)) + "的伤害";
        }
    }
    protected override void PropertyHandle()
    {
        // Level 2 gives a threshold of 0.8 and a bonus of 0.9; from level 18 on the threshold is
        // zero or below, so every target qualifies.
        K("Life").baseValue = 0.9f - level * 0.05f;
        K("AttackRate").baseValue = level * 0.4f + 0.1f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        // hp / hpMax is compared with the threshold, and at 0.8 a target with exactly 80% HP still
        // qualifies.
        if (BigIntegerUtils.Ratio(data.sufferBody.hp, data.sufferBody.hpMax) >= K("Life").value)
        {
            // The bonus is added to the existing attack: 1000 with a 0.9 rate becomes 1900.
            data.attack += BigIntegerExtensions.M(data.attack, K("AttackRate").value);
        }
    }
}
/// <summary>
/// 弹射易伤
/// </summary>
public class Skill_P11002 : BallSkill
{
    public static string Name { get { return "弹射易伤"; } }

    protected override void PropertyHandle()
    {
        K(K_BallHitPR).baseValue = 1f;
        K(K_BallShootPR).baseValue = 1f;
        // Level 4 gives 3.4 seconds and 0.4 sufferAttack.
        K("ContinueTime").baseValue = 3 + level * 0.1f;
        K("SufferAttack").baseValue = level * 0.05f + 0.2f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        Buff buff = new Buff(this, K("ContinueTime").value);
        // Every buff from this skill instance shares one id.
        buff.id = uniqueID + "_" + id;
        buff.SetProperty("sufferAttack", K("SufferAttack").value, true);
        body.buffController.AddBuff(buff);
    }

    public override string valueTips
    {
        get
        {
            return "宠物球每次弹射到怪物，使怪物获得易伤" + S(Extension.P(K("SufferAttack").value, 100f)) + "持续" + S(K("ContinueTime").value) + "秒";
        }
    }
}
/// <summary>
/// 爆破
/// </summary>
public class Skill_P11003 : BallSkill
{
    public static string Name { get { return "爆破"; } }

    public override string valueTips
    {
        get
        {
            return "宠物球每次碰撞有" + S(Extension.P(K(K_BallHitPR).value, 100f)) + "的概率，对全屏造成" + S(Extension.P(K("AttackRate").value, 100f)) + "的" + hurtElement.E + "伤害";
        }
    }

    Body body;
    protected override void PropertyHandle()
    {
        fire = 1;
        K(K_BallShootPR).baseValue = 1;
        K(K_BallHitPR).baseValue = 0.02f;
        // Level 5 gives an AttackRate of 1.0; level 0 gives 0.
        K("AttackRate").baseValue = level * 0.2f;
        K(K_Cooldown).baseValue = 0.1f;//冷却时间
    }

    protected override void BallHit(Body body, Ball ball)
    {
        // body must be stored before Use, because UseHandle reads this field to place the
        // explosion.
        this.body = body;
        //召唤炸弹
        Use();
    }

    protected override void UseHandle()
    {
        //召唤一个炸弹
        var orb = CreateEffect(Effect.Boom3, body.effectPoint, 0.5f);
        orb.transform.localScale = new Vector3(30, 30, 30);
        // Damage goes to every body in bodyList, not only the body that was hit.
        Hurt(bodyList, K("AttackRate").value, 0, 0);
    }

}

public class Skill_P11004 : BallProduceSkill
{
    public static string Name { get { return "超载"; } }

    protected override void PropertyHandle()
    {
        thunder = 1;
        K(K_BallHitPR).baseValue = level * 0.01f;
        K(K_BallShootPR).baseValue = 1;
        // The radius grows 0.1 per level and is capped at 0.5: level 3 gives 0.3 and level 7 gives
        // 0.5.
        K("Radius").baseValue = (level * 0.1f > 0.5f ? 0.5f : level * 0.1f);
        // Two seconds plus 0.5 per level, with the bonus capped at 5: level 4 gives 4 s and level
        // 12 gives 7 s.
        K("ContinueTime").baseValue = (2 + (level * 0.5f > 5 ? 5 : level * 0.5f));
        K("HitInterval").baseValue = 0.2f;
        K("AttackRate").baseValue = 0.05f + level * 0.02f;
        K(K_Cooldown).baseValue = 0.01f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        // The ball is stored before Use so that UseHandle can release the orb at the ball's world
        // position.
        this.ball = ball;
        Use();
    }

    Ball ball;
    protected override void UseHandle()
    {
        EffectTrigger(ball.transform.position);
    }

    public override string valueTips
    {
        get
        {
            return "宠物小球碰撞时有" + S(Extension.P(K(K_BallHitPR).value, 100f)) + "的概率释放电球，范围" + S(K("Radius").value) + "，持续" + S(K("ContinueTime").value) + "秒，造成" + S(Extension.P(K("AttackRate").value, 100f)) + "的" + hurtElement.E + "伤害";
        }
    }
}

/// <summary>
/// 多重攻击
/// </summary>
public class Skill_P11005 : MultipleAttacksSkill
{
    public static string Name { get { return "多重攻击"; } }

    protected override void PropertyHandle()
    {
        K("multipleAttacksRate").baseValue = level * 0.2f;
        // Level 3 gives a rate of 0.6 and ceil(1.5) = 2 extra balls.
        K("multipleAttacksCount").baseValue = (int)Mathf.Ceil(((float)level / 2));
    }

    public override string valueTips
    {
        get
        {
            return "宠物攻击有" + S(Extension.P(K("multipleAttacksRate").value, 100f)) + "额外触发" +
                S(K("multipleAttacksCount").value) + "个球";
        }
    }
}
/// <summary>
/// 隐蔽一击
/// </summary>
public class Skill_P11006 : Skill
{
    public static string Name { get { return "隐秘一击"; } }

    public override string valueTips
    {
        get
        {
            return "宠物对生命值为" + S(Extension.P(K("life").value, 100f))
                + "的目标暴击率提高" + S(Extension.P(K("criticalChance").value, 100f));
        }
    }

    protected override void PropertyHandle()
    {
        // At level 0 the threshold is 1, so only targets at full HP qualify; level 10 lowers it to
        // 0.9.
        K("life").baseValue = 1 - level * 0.01f;
        K("criticalChance").baseValue = 0.5f + level * 0.03f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        if (BigIntegerUtils.Ratio(data.sufferBody.hp, data.sufferBody.hpMax) >= K("life").value)
        {
            // The bonus is added to the hit's critical chance: level 10 adds 0.8.
            data.criticalChance += K("criticalChance").value;
        }
    }
}
