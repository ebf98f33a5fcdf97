/*
 * Spawns timed circular damage zones. Use(Vector3) places the effect object in the scene's effect
 * box and attaches a GameProp that lives continueTime seconds and ticks every hitInterval seconds.
 * Each tick hurts Monster-layer bodies within radius and, after Gravitation has been called, adds
 * a MovePoint aimed at the zone's centre. When the prop is destroyed, EffectDeadHandle reports the
 * bodies still inside, forgets the zone and fires onEnd. The Body overloads tie zones to a body,
 * either by recording them in propDictionary or by having Update move them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class CircleSkillEffector : SkillEffector
	{
		float radius;
		float continueTime;
		float hitInterval;
		float attack;

		public override string tip
		{
			get
			{
				return "每" + hitInterval.T() + "秒对目标区域造成" + attack.P().T() + skill.hurtElement.E + "伤害，持续" + continueTime.T() + "秒";
			}
		}

		public void Init(float radius, float continueTime, float hitInterval, float attack)
		{
			this.radius = radius;
			this.continueTime = continueTime;
			this.hitInterval = hitInterval;
			this.attack = attack;
		}

		public List<GameProp> propList = new List<GameProp>();
		public Dictionary<GameProp, object> propDictionary = new Dictionary<GameProp, object>();

		public GameProp Use(Vector3 v)
		{
			var effect = ObjectProp.Instantiate(effectObject, MonoSingleton<SceneManager>.Instance.effectBox, "");
			var component = effect.AddComponent<GameProp>();
			effect.transform.localPosition = v;
			// The scale equals radius, which is the same value the ticks use as the overlap
			// radius.
			effect.transform.localScale = new Vector3(radius, radius, radius);
			component.onDestroy.AddListener(EffectDeadHandle);
			component.onTimeFrame.AddListener(OnTimeFrameHandle);
			component.StartContinueTime(continueTime);
			component.StartTimeHande(hitInterval);
			propList.Add(component);
			//施放效果的初始位置事件
			onUsePoint?.Invoke(v);
			return component;
		}

		Body followBody;
		public void Use(Body body, Vector3 v)
		{
			followBody = body;
			propDictionary.Add(Use(v), body);
			// On the body's death, each zone mapped to it stores the body's last position instead,
			// as a boxed Vector3. The keys are copied first so the values can be overwritten
			// mid-loop.
			body.onDead.AddListener(delegate (Body b)
			{
				//实现属性位置转移
				List<GameProp> keys = new List<GameProp>(propDictionary.Keys);
				for (int i = 0; i < keys.Count; i++)
				{
					var key = keys[i];
					var value = propDictionary[key];
					if (value is Body && value as Body == b)
					{
						propDictionary[key] = b.transform.position;
					}
				}
			});
		}

		bool isfollowBody;
		public void Use(Body v)
		{
			// followBody is one field, so Update then moves every zone in propList to this body,
			// earlier zones included.
			isfollowBody = true;
			followBody = v;
			Use(followBody.effectPoint);
		}

		bool isGravitation;
		float gravitationForce;
		public void Gravitation(float gravitationForce)
		{
			isGravitation = true;
			this.gravitationForce = gravitationForce;
		}

		public override void Update()
		{
			if (isfollowBody)
			{
				foreach (var item in propList)
				{
					if (followBody)
						item.transform.localPosition = followBody.effectPoint;
				}
			}
		}

		void OnTimeFrameHandle(GameProp prop)
		{
			Collider2D[] hit2d = Physics2D.OverlapCircleAll(prop.transform.position, radius, 1 << LayerMask.NameToLayer("Monster"));
			foreach (Collider2D item in hit2d)
			{
				if (item != null)
				{
					var other = item.GetComponent<Body>();
					if (other != null)
					{
						skill.Hurt(other, attack, 0f, 0f);
						OnTimeFrameHurt(other);
						//引力
						if (isGravitation && !other.role.irresistible&& other.role.gameObject.GetComponent<MovePoint>() == null)
						{
							// Irresistible roles and roles already holding a MovePoint are
							// skipped, so MovePoints never stack.
							MovePoint movePoint = other.role.gameObject.AddComponent<MovePoint>();
							movePoint.SetPoint(prop.transform.position, gravitationForce);
						}
					}
				}
			}
		}

		protected virtual void OnTimeFrameHurt(Body body)
		{
			onHitBody?.Invoke(body);
		}

		public void EffectDeadHandle(GameProp prop)
		{
			// This last overlap uses the zone's final position, so onEndBodys may receive an empty
			// list.
			Collider2D[] hit2d = Physics2D.OverlapCircleAll(prop.transform.position, radius, 1 << LayerMask.NameToLayer("Monster"));
			List<Body> bodys = new List<Body>();
			foreach (Collider2D collider in hit2d)
			{
				if (collider != null)
				{
					var body = collider.GetComponent<Body>();
					if (body != null)
					{
						bodys.Add(body);
					}
				}
			}
			onEndBodys?.Invoke(bodys);
			propList.Remove(prop);
			propDictionary.Remove(prop);
			// The listeners are stripped so the dead prop makes no further callbacks, and onEnd
			// fires once per zone.
			prop.onTriggerEnter.RemoveAllListeners();
			prop.onTriggerExit.RemoveAllListeners();
			prop.onDestroy.RemoveAllListeners();
			prop.onTimeFrame.RemoveAllListeners();
			onEnd?.Invoke();
		}
	}
}
