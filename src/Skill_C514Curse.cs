/*
 * Fire-curse skill C514001. Casting throws a ball, and on each collision it attaches a SpreadBuff
 * component to the body hit if that body has none; the component puts a burning Buff on the body.
 * When that buff ends with durationTime still above zero, the component destroys itself and
 * attaches new SpreadBuff components to up to SpreadCount of the nearest bodies that lack one.
 * Each attached component increments the skill's Count, and spreading stops once Count exceeds the
 * cap derived from the SpreadNumber key. UseHandle resets Count at each cast, and the subclasses
 * and upgrade classes change only Life, BuffDurationTime, SpreadNumber and SpreadCount.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Skill_C514001 : BallSkill, IActiveSkill
{
    public new static string Name
    {
        get
        {
            return "火焰诅咒";
        }
    }

    public override string valueTips
    {
        get
        {
            return "扔出一个弹射次数为" + S(K("Life").value) + "火球，使碰到的敌人燃烧每秒造成" + S(K("BuffAttackRate").value.P()) + hurtElement.E + "伤害，持续" + S(K("BuffDurationTime").value) + "秒。在持续时间死亡，则传播给最近的" + S(K("SpreadCount").value) + "个敌人，共传播" + S(K("SpreadNumber").value) + "次，冷却时间" + S(K(K_Cooldown).value) + "，消耗" + S(K(K_ExpendMp).value);
        }
    }

    protected override void PropertyHandle()
    {
        fire = 1;
        ActiveSkill.SetActive(this);
        K(K_Cooldown).baseValue = 12f;
        K(K_ExpendMp).baseValue = 120f * (1f + level * 0.05f);
        K("SpreadNumber").baseValue = 5.0f;
        K("SpreadCount").baseValue = 2.0f;
        K("Life").baseValue = 1f;
        K("BuffDurationTime").baseValue = 5.0f;
        // Level 2 gives a burn rate of 0.9, and the mana cost above is 120 × 1.1 = 132.
        K("BuffAttackRate").baseValue = 0.5f + level * 0.2f;
    }

    protected override void UseHandle()
    {
        // Assigning through the Count setter also recomputes canSpread, so each cast starts with
        // spreading allowed. canSpread starts out false and changes only in that setter.
        Count = 0;
        Ball ball = ProjectileFactory.CreateBall(BallType.SKILL2007, role, MissionManager.GetShootPoint(role));
        ball.attack = role.property.attack.bigValue;
        ball.criticalChance = role.property.criticalChance.value;
        ball.criticalDamage = role.property.criticalDamage.value;
        // The float Life key is truncated to an int, so 3.0 becomes a life of 3.
        ball.life = (int)K("Life").value;
        ball.onCollisionPart.AddListener(bc =>
        {
            new Buff(this, K("BuffDurationTime").value) { id = uniqueID + "_" + id, effectObject = "Effect/Ball/Fire1/FireEffect2" }.SetBurning(AttackRate(K("BuffAttackRate").value), 0.5f);
            // This check keeps at most one SpreadBuff per body. A body already carrying one is
            // neither given a second nor counted again.
            if (bc.part.body.gameObject.GetComponent<SpreadBuff>() == null)
                bc.part.body.gameObject.AddComponent<SpreadBuff>().SetBuff(bc.part.body, K("BuffDurationTime").value, AttackRate(K("BuffAttackRate").value), this);
        });
    }

    /// <summary>
    /// Truncates the SpreadCount key; the result caps how many new bodies a single Spread call
    /// reaches.
    /// </summary>
    int SpreadCount
    {
        get { return (int)K("SpreadCount").value; }
    }

    int m_Count;
    int Count
    {
        get
        {
            return this.m_Count;
        }
        set
        {
            m_Count = value;
            // canSpread is updated only here, so it always reflects the most recently set Count.
            canSpread = m_Count <= SpreadNumber;
        }
    }
    bool canSpread;
    /// <summary>
    /// Returns 1 + n(n+1), where n is the number of loop passes and the loop runs while i is below
    /// the float key. A key of 5 gives 1 + 2 + 4 + 6 + 8 + 10 = 31. A key of 5.5 runs six passes
    /// and gives 43.
    /// </summary>
    int SpreadNumber
    {
        get
        {
            int index = 1;
            for (int i = 0; i < K("SpreadNumber").value; i++)
            {
                index += (i + 1)*2;
            }
            return index;
        }
    }

    private class SpreadBuff : MonoBehaviour
    {
        float time;
        System.Numerics.BigInteger attack;
        Skill_C514001 skill;
        Dictionary<Body, float> bodyDistance;

        /// <summary>
        /// Builds its own burning Buff from the time and attack passed in. It keeps both values so
        /// that Spread can pass the same numbers on to the next bodies.
        /// </summary>
        public void SetBuff(Body body, float time, System.Numerics.BigInteger attack, Skill_C514001 s)
        {
            this.time = time;
            this.attack = attack;
            Buff buff = new Buff(s, time);
            buff.id = s.uniqueID + "_" + s.id;
            buff.effectObject = Effect.FireBuff2;
            buff.SetBurning(attack, 0.5f);
            skill = s;
            // Counts this body toward the spread cap before its buff is added.
            skill.Count++;
            body.buffController.AddBuff(buff);
            // The listener matches by id, and every buff this skill creates carries the same id.
            body.buffController.onEnd.AddListener(v =>
            {
                if (v.id == buff.id)
                {
                    // Both branches destroy the component, but only a buff that ends with
                    // durationTime above zero also spreads. Unity defers Destroy until the end of
                    // the current frame, so Spread still runs with this component's fields.
                    if (v.durationTime > 0)
                    {
                        Destroy(this);
                        Spread(body);
                    }
                    else
                    {
                        Destroy(this);
                    }
                }

            });
        }

        private void OnDestroy()
        {
            Destroy(this);
        }

        /// <summary>
        /// Measures the 2D distance from body to every other body in the current mission's list and
        /// keeps the first entry for any repeated body. It returns the pairs built from a sequence
        /// ordered nearest first.
        /// </summary>
        protected Dictionary<Body, float> BodyNearList(Body body)
        {
            bodyDistance = new Dictionary<Body, float>();
            List<Body> list = MissionManager.Instance.currentMission.bodyList;
            foreach (var item in list)
            {
                if (item != body)
                {
                    float distance = Vector2.Distance(item.transform.position, body.transform.position);
                    if (!bodyDistance.ContainsKey(item))
                    {
                        bodyDistance.Add(item, distance);
                    }
                }
            }
            return bodyDistance.OrderBy(o => o.Value).ToDictionary(p => p.Key, o => o.Value);
        }

        /// <summary>
        /// canSpread is read at spread time, so once Count passes the cap, no branch of the same
        /// cast's chain reaches further bodies.
        /// </summary>
        private void Spread(Body body)
        {
            if (skill.canSpread == false)
            {
                return;
            }
            if (this == null) return;
            int index = 0;
            int count = skill.SpreadCount;
            // Bodies that already carry a SpreadBuff are skipped without counting, so the walk
            // continues to farther bodies. For example, with count 2 and the nearest body already
            // burning, the second and third nearest are taken.
            foreach (var item in BodyNearList(body))
            {
                if (item.Key.gameObject.GetComponent<SpreadBuff>() == null)
                {
                    item.Key.gameObject.AddComponent<SpreadBuff>().SetBuff(item.Key, time, attack, skill);
                    index++;
                    if (index >= count)
                    {
                        return;
                    }
                }
            }
        }
    }
}

public class Skill_C514101 : Skill_C514001
{
    public new static string Name
    {
        get
        {
            return "火焰诅咒II久又强";
        }
    }
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Mathf.Ceil rounds half the level up, so level 3 gives a Life of 3 and a duration of 8
        // seconds.
        K("Life").baseValue = 1f + Mathf.Ceil(level / 2f);
        K("BuffDurationTime").baseValue = 5f + level;
    }
}

public class Skill_C514201 : Skill_C514001
{
    public new static string Name
    {
        get
        {
            return "火焰诅咒II大诅咒";
        }
    }
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Level 3 gives a SpreadNumber key of 7, which makes the cap 1 + 7 × 8 = 57, and a
        // SpreadCount of 4.
        K("SpreadNumber").baseValue = 5.0f + Mathf.Ceil(level / 2f);
        K("SpreadCount").baseValue = 2.0f + Mathf.Ceil(level / 2f);
    }
}

public class Skill_C514301 : Skill_C514001
{
    public new static string Name
    {
        get
        {
            return "火焰诅咒III";
        }
    }
    protected override void PropertyHandle()
    {
        // Applies the key changes of both C514101 and C514201 after the base setup.
        base.PropertyHandle();
        K("Life").baseValue = 1f + Mathf.Ceil(level / 2f);
        K("BuffDurationTime").baseValue = 5f + level;
        K("SpreadNumber").baseValue = 5.0f + Mathf.Ceil(level / 2f);
        K("SpreadCount").baseValue = 2.0f + Mathf.Ceil(level / 2f);
    }
}

public class Skill_C514002 : Skill
{
	public static string Name
	{
        get { return Skill_C514001.Name.EC(HurtType.FIRE) + "顽强"; }
	}

	public override string valueTips
	{
		get
		{
			return N(Skill_C514001.Name.EC(HurtType.FIRE)) + "弹射次数" + S(K("Life").value);
		}
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// Levels 1 and 2 both pass 1, and level 3 passes 2.
		this.SetSkillProperty("C514001", "Life", Mathf.Ceil(level / 2f));
	}
}

public class Skill_C514003 : Skill
{
	public static string Name
	{
        get { return Skill_C514001.Name.EC(HurtType.FIRE) + "持久"; }
	}

	public override string valueTips
	{
		get { return N(Skill_C514001.Name.EC(HurtType.FIRE)) + "燃烧提升" + S(K("BuffDurationTime").value) + "秒"; }
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		this.SetSkillProperty("C514001", "BuffDurationTime", this.level);
	}
}

public class Skill_C514004 : Skill
{
	public static string Name
	{
        get { return Skill_C514001.Name.EC(HurtType.FIRE) + "扩散"; }
	}

	public override string valueTips
	{
		get { return N(Skill_C514001.Name.EC(HurtType.FIRE)) + "传播数量提升" + S(K("SpreadCount").value); }
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// Same rounding as the other upgrades, so level 4 passes 2.
		this.SetSkillProperty("C514001", "SpreadCount",Mathf.Ceil(level/2f));
	}
}

public class Skill_C514005 : Skill
{
	public static string Name
	{
        get { return Skill_C514001.Name.EC(HurtType.FIRE) + "诅咒"; }
	}

	public override string valueTips
	{
		get { return N(Skill_C514001.Name.EC(HurtType.FIRE)) + "传播次数提升" + S(K("SpreadNumber").value); }
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		this.SetSkillProperty("C514001", "SpreadNumber", Mathf.Ceil(level / 2f));
	}
}
