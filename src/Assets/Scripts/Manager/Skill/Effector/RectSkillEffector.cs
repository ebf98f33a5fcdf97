/*
 * Spawns timed rectangular damage zones. Use(Vector3) places the effect object in the scene's
 * effect box, scales it by width and height, and attaches a GameProp that lives continueTime
 * seconds and ticks every hitInterval seconds. Each tick hurts Monster-layer bodies inside a box
 * around the zone. Destroying the prop removes it from both collections, strips its listeners and
 * fires onEnd. The Body overloads either record the zone against a body or make Update keep every
 * zone on that body.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class RectSkillEffector : SkillEffector
	{
		float width;
		float height;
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

		public void Init(float width, float height, float continueTime, float hitInterval, float attack)
		{
			this.width = width;
			this.height = height;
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
			effect.transform.localScale = new Vector3(width, height, height);
			component.onDestroy.AddListener(EffectDeadHandle);
			component.onTimeFrame.AddListener(OnTimeFrameHandle);
			component.StartContinueTime(continueTime);
			component.StartTimeHande(hitInterval);
			propList.Add(component);
			return component;
		}

		Body followBody;
		public void Use(Body body, Vector3 v)
		{
			followBody = body;
			propDictionary.Add(Use(v), body);
			// When the body dies, the zones mapped to it switch to storing its last position as a
			// boxed Vector3. The keys are copied first so the values can be overwritten while
			// looping.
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
			// Since followBody is one field, every zone in propList then follows this body.
			isfollowBody = true;
			followBody = v;
			Use(followBody.effectPoint);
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
			// The box is four times width by twice height, unrotated. For example, width 2 and
			// height 3 give an 8 by 6 box centred on the zone.
			Collider2D[] hit2d = Physics2D.OverlapBoxAll(prop.transform.position, new Vector2(width*4, height*2), 0, 1 << LayerMask.NameToLayer("Monster"));
			foreach (Collider2D item in hit2d)
			{
				if (item != null)
				{
					var other = item.GetComponent<Body>();
					if (other != null)
					{
						skill.Hurt(other, attack, 0f, 0f);
						OnTimeFrameHurt(other);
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
			propList.Remove(prop);
			propDictionary.Remove(prop);
			prop.onTriggerEnter.RemoveAllListeners();
			prop.onTriggerExit.RemoveAllListeners();
			prop.onDestroy.RemoveAllListeners();
			prop.onTimeFrame.RemoveAllListeners();
			onEnd?.Invoke();
		}
	}
}
