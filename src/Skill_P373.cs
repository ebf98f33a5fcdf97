/*
 * Three dark skills. On each attack hit, Skill_P373_1 calls Use, and its UseHandle moves the pet
 * to a point from PetMoveController and fires SE.drawSword halfway between the old and new
 * positions. Skill_P373_2 sets autoUse and applies SE.suckingHpBuff to the mainBody of
 * MissionManager.GetMaximumHpEnemy(). Skill_P373_3 builds a halo Buff that carries "suckHP" and
 * also uses SE.attack.
 */
using UnityEngine;

public class Skill_P373_1 : MeleeSkill
{
	public new static string Name
	{
		get
		{
			return "黑暗爪击";
		}
	}

	public override string valueTips
	{
		get
		{
			return "随机移动" + this.SE.drawSword.tip + "，" + this.cooldownTip;
		}
	}

	protected override void PropertyHandle()
	{
		this.dark = 1;
		this.K(K_AttackHitPR).baseValue = 0.6f;
		this.K(K_MonsterDeadPR).baseValue = 1f;
		this.K(K_Cooldown).baseValue = 1f;
		this.SE.drawSword.Init((float)this.level * 0.3f + 0.5f, 0.4f);
	}

	protected override void AttackHit(HurtData data)
	{
		this.Use();
	}

	protected override void UseHandle()
	{
		Vector2 vector = (this.role as Pet).GetComponent<PetMoveController>().GetPoint();
		// The midpoint must be taken before anchoredPosition is overwritten. The point is then
		// converted from the parent's space to world space, and from world space to skillRect's
		// local space, where drawSword is used.
		this.dv = Vector2.Lerp(vector, this.role.rectTransform.anchoredPosition, 0.5f);
		this.role.rectTransform.anchoredPosition = vector;
		this.wv = this.role.rectTransform.parent.TransformPoint(this.dv);
		this.dv = this.skillRect.transform.InverseTransformPoint(this.wv);
		this.SE.drawSword.Use(this.dv);
	}

	private Vector2 wv;

	private Vector2 dv;
}
public class Skill_P373_2 : Skill
{
	public new static string Name
	{
		get
		{
			return "蝙蝠成群";
		}
	}

	public override string valueTips
	{
		get
		{
			return "对当前生命值最高的敌人放出一群蝙蝠，" + this.SE.suckingHpBuff.tip + "，" + this.cooldownTip;
		}
	}

	protected override void PropertyHandle()
	{
		this.dark = 1;
		this.autoUse = true;
		this.K(K_Cooldown).baseValue = 5f;
		this.SE.suckingHpBuff.Init(0.3f + (float)this.level * 0.1f, 5f, (float)this.level * 0.2f, this.player);
		this.SE.suckingHpBuff.effectObject = "Effect/Skill/Dark/Bat";
	}

	protected override void UseHandle()
	{
		Body mainBody = MissionManager.GetMaximumHpEnemy().mainBody;
		this.SE.suckingHpBuff.Use(mainBody);
	}
}
public class Skill_P373_3 : HaloSkill
{
	public new static string Name
	{
		get
		{
			return "血腥饥渴";
		}
	}

	public override string valueTips
	{
		get
		{
			return "所有友方获得" + this.K("suckHP").value.P().T() + "吸血\n" + this.SE.attack.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.K("suckHP").baseValueLevelList.Adds(new float[]
		{
			0.15f,
			0.15f,
			0.2f,
			0.2f,
			0.25f
		});
		this.K(this.haloType).baseValue = 123f;
		base.PropertyHandle();
		this.SE.attack.Init(0.2f, 0.1f, 0.5f, 0.2f, 0);
		this.SE.attack.Use();
	}

	protected override void UpdateBuff(BuffController buffController)
	{
		// Each call builds a new Buff whose id joins uniqueID and id with an underscore, so the id
		// is the same on every update from this skill.
		this.haloBuff = new Buff(this, this.delTime);
		this.haloBuff.id = this.uniqueID + "_" + this.id;
		this.haloBuff.SetProperty("suckHP", this.K("suckHP").value, true);
		buffController.AddBuff(this.haloBuff);
	}
}
