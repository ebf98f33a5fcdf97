using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Manager.Skill.Effector
{
    /// <summary>
    /// Sprays fire from a body for continueTime seconds: the flame (the effect's trigger) keeps
    /// the enemy bodies inside it, and every hitInterval each of them is hurt. The flame is a child
    /// of the role, so it follows it without this effector's Update.
    /// </summary>
    public class SprayFireSkillEffector : SkillEffector
    {
        float attack;
        float continueTime;
        float hitInterval;

        public override string tip
        {
            get
            {
                return "喷射火焰，每" + hitInterval.T() + "秒造成" + attack.P().T() + skill.hurtElement.E + "伤害，持续" + continueTime.T() + "秒";
            }
        }

        public void Init(float attack, float continueTime, float hitInterval)
        {
            this.attack = attack;
            this.continueTime = continueTime;
            this.hitInterval = hitInterval;
        }

        Dictionary<GameProp, List<Body>> insideDictionary = new Dictionary<GameProp, List<Body>>();

        public void Use(Body body)
        {
            Transform parent = body.role.transform;
            var effect = ObjectProp.Instantiate(effectObject, parent, "");
            var prop = effect.AddComponent<GameProp>();
            effect.transform.localPosition = Vector3.zero;
            // Undoes the role's scale, so the flame keeps its own size in the world.
            effect.transform.localScale = new Vector3(1 / parent.localScale.x, 1 / parent.localScale.y, 1 / parent.localScale.z);
            // The entry must exist before StartTimeHande, which ticks once at once.
            insideDictionary.Add(prop, new List<Body>());
            prop.onTriggerEnter.AddListener(OnEnter);
            prop.onTriggerExit.AddListener(OnExit);
            prop.onDestroy.AddListener(EffectDeadHandle);
            prop.onTimeFrame.AddListener(OnTimeFrameHandle);
            prop.StartContinueTime(continueTime);
            prop.StartTimeHande(hitInterval);
        }

        void OnEnter(GameProp prop, Collider2D collider)
        {
            Part part = collider.GetComponent<Part>();
            if (part && part.body && skill.IsAttackLayer(part.gameObject) && !insideDictionary[prop].Contains(part.body))
            {
                insideDictionary[prop].Add(part.body);
            }
        }

        void OnExit(GameProp prop, Collider2D collider)
        {
            Part part = collider.GetComponent<Part>();
            if (part)
            {
                insideDictionary[prop].Remove(part.body);
            }
        }

        void OnTimeFrameHandle(GameProp prop)
        {
            List<Body> list;
            if (!insideDictionary.TryGetValue(prop, out list))
            {
                return;
            }
            foreach (Body body in list.ToArray())
            {
                // A body destroyed or killed inside the flame drops out of it.
                if (!body || body.isDead)
                {
                    list.Remove(body);
                    continue;
                }
                if (skill.Hurt(body, attack).dead)
                {
                    list.Remove(body);
                    continue;
                }
                onHitBody?.Invoke(body);
            }
        }

        void EffectDeadHandle(GameProp prop)
        {
            prop.onTriggerEnter.RemoveAllListeners();
            prop.onTriggerExit.RemoveAllListeners();
            prop.onDestroy.RemoveAllListeners();
            prop.onTimeFrame.RemoveAllListeners();
            insideDictionary.Remove(prop);
            onEnd?.Invoke();
        }
    }
}
