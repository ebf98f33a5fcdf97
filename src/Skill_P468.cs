/*
 * Thunder skills. Skill_P468_1 applies SE.thunderBlast to bodies its ball hits. Skill_P468_2 calls
 * Use when a ball is shot and spawns a ThunderLine effect at a random height; its
 * ThunderLine_P468_2 component blasts any Monster body touching it. Skill_P468_3 configures
 * SE.attack and SE.defense. Skill_P468_4 calls Use when a ball is shot and sends SE.circle at a
 * random body, and its onHitBody callback may add SE.thunderBlast.
 */
using System;
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

public class Skill_P468_1 : BallSkill
{
	public new static string Name
	{
		get
		{
			return "闪电之球";
		}
	}

	public override string valueTips
	{
		get
		{
			return "撞到敌人时有" + this.K(K_BallHitPR).value.P().T() + "的概率" + this.SE.thunderBlast.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.thunder = 1;
		this.effectURL = "Stage/Missile/Ball/Skill3001BallPreb";
		this.K(K_BallShootPR).baseValue = 1f;
		// The hit chance rises 0.05 per level from 0.5, so level 4 gives 0.7.
		this.K(K_BallHitPR).baseValue = 0.5f + (float)this.level * 0.05f;
		this.SE.thunderBlast.Init(0.5f + (float)this.level * 0.2f, 3f);
	}

	protected override void BallHit(Body body, Ball ball)
	{
		this.SE.thunderBlast.Use(body);
	}
}
public class Skill_P468_2 : BallSkill
{
	public new static string Name
	{
		get
		{
			return "电磁阻击";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"在场景中形成一条闪电，触碰的敌人被麻痹，持续",
				this.K(K_Cooldown).value.P().T(),
				"秒，",
				this.cooldownTip
			});
		}
	}

	protected override void PropertyHandle()
	{
		this.thunder = 1;
		this.K(K_BallShootPR).baseValue = 0.05f + (float)this.level * 0.02f;
		this.K(K_Cooldown).baseValueLevelList.Adds(new float[]
		{
			15f,
			15f,
			14f,
			13f,
			13f,
			12f
		});
		this.SE.thunderBlast.Init(0f, 1f);
	}

	protected override void BallShoot(BaseBall ball)
	{
		this.Use();
	}

	protected override void UseHandle()
	{
		// The height comes from Random.Range(-400, 400), an int overload that excludes the upper
		// bound, so y runs from -400 to 399.
		base.CreateEffect(Effect.ThunderLine, new Vector3(0f, (float)UnityEngine.Random.Range(-400, 400), 0f), 5f, null).gameObject.AddComponent<Skill_P468_2.ThunderLine_P468_2>().skill = this;
	}

	private class ThunderLine_P468_2 : MonoBehaviour
	{
		/// <summary>
		/// Unity calls OnTriggerStay2D on each physics step while a collider overlaps, so a monster
		/// staying inside the line is hit repeatedly. The blast goes to the role's mainBody, not to
		/// the Body on the touching collider.
		/// </summary>
		private void OnTriggerStay2D(Collider2D collision)
		{
			Body component = collision.gameObject.GetComponent<Body>();
			if (component != null && component.role is Monster)
			{
				this.skill.SE.thunderBlast.Use(component.role.mainBody);
			}
		}

		/// <summary>
		/// Set right after AddComponent in UseHandle; the trigger reaches skill.SE.thunderBlast
		/// through it.
		/// </summary>
		public Skill skill;
	}
}
public class Skill_P468_3 : Skill
{
	public new static string Name
	{
		get
		{
			return "电鸟之力";
		}
	}

	public override string valueTips
	{
		get
		{
			return this.SE.attack.tip + "\n" + this.SE.defense.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.SE.attack.Init(0.2f, 0.1f, 0.2f + 0.2f * (float)this.level, 0f, 0);
		this.SE.defense.Element(0f, 0f, 0f, 0f, 0.2f * (float)this.level);
		this.SE.attack.Use();
		this.SE.defense.Use();
	}
}
public class Skill_P468_4 : BallSkill
{
	public new static string Name
	{
		get
		{
			return "闪电冲击";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"攻击有",
				this.K(K_BallShootPR).value.P().T(),
				"的概率释放闪电冲击，",
				this.SE.circle.tip,
				"，",
				this.cooldownTip
			});
		}
	}

	protected override void PropertyHandle()
	{
		this.thunder = 1;
		this.K(K_BallShootPR).baseValue = (float)this.level * 0.05f + 0.5f;
		this.K(K_Cooldown).baseValue = 5f;
		this.K("pr").baseValue = 0.05f * (float)this.level;
		this.SE.thunderBlast.Init(0.2f, 3f);
		// The resistance argument is negative and grows with level: level 2 gives -0.5.
		this.SE.thunderBlast.SetResistance(-(float)this.level * 0.1f - 0.3f);
		this.SE.circle.Init(10f, 1f, 0.2f, 0.2f * (float)this.level);
		this.SE.circle.effectObject = Effect.ThunderBlast;
		this.SE.circle.onHitBody = delegate(Body body)
		{
			// Checked once for each body the circle hits, reading "pr" at that moment; at level 3
			// the base is 0.15.
			if ((this.K("pr").value).R())
			{
				this.SE.thunderBlast.Use(body);
			}
		};
	}

	protected override void BallShoot(BaseBall ball)
	{
		this.Use();
	}

	protected override void UseHandle()
	{
		// Without bodies the call does nothing, which keeps the random index from running on an
		// empty list.
		if (this.bodyList.Count > 0)
		{
			this.SE.circle.Use(this.bodyList[UnityEngine.Random.Range(0, this.bodyList.Count)]);
		}
	}
}
