/*
 * Heals a body at once and adds to it a recovery buff that lasts time seconds and is configured
 * with interval. recovery holds either a boxed float, read as a rate of attack, or a flat
 * BigInteger amount, depending on which Init ran. Use branches on that type.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Numerics;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class RecoverySkillEffector : SkillEffector
	{
		private object recovery;
		private float time;
		private float interval;

		public override string tip
		{
			get
			{
				return "每" + interval.T() + "秒为目标恢复" + (recovery is float ? ((float)recovery).P().T() + "攻击力的" : recovery.ToString().T() + "点") + "生命值，持续" + time.T() + "秒";
			}
		}

		public void Init(float recovery, float time, float interval = 0.5f)
		{
			this.time = time;
			this.recovery = recovery;
			this.interval = interval;
		}

		public void Init(BigInteger recovery, float time, float interval = 0.5f)
		{
			this.time = time;
			this.recovery = recovery;
			this.interval = interval;
		}

		public void Use(Body body)
		{
			// A missing or destroyed body ends the call before any effect, buff or event.
			if (!body)
			{
				return;
			}
			if (effectObject != "")
			{
				var obj = ObjectProp.Instantiate(effectObject, MonoSingleton<SceneManager>.Instance.effectBox, "");
				obj.transform.localPosition = body.effectPoint;
				obj.AddComponent<ParticleAutoDestruction>();
			}
			Buff buff = new Buff(skill, time);
			buff.id = skill.uniqueID + "_" + skill.id;
			if (recovery is float)
			{
				// The float rate goes through AttackRate for the buff, while the immediate heal
				// passes the raw rate to Treatment.
				buff.SetRecovery(skill.AttackRate((float)recovery), interval);
				skill.Treatment(body, (float)recovery, 0f, 0f);
			}
			else
			{
				buff.SetRecovery((BigInteger)recovery, interval);
				skill.Treatment(body, (BigInteger)recovery, 0f, 0f);
			}
			body.buffController.AddBuff(buff);
			onHitBody?.Invoke(body);
			onEnd?.Invoke();
		}
	}
}
