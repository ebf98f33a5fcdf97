namespace Assets.Scripts.Manager.Skill.Effector
{
    /// <summary>
    /// Puts a draining buff on the target: each second for a time it takes attack (a rate of the
    /// skill's attack) from the target and heals a role by suck times that amount. The effect
    /// object (the bats) sits on the target while the buff lasts.
    /// </summary>
    public class SuckingHpBuffSkillEffector : SkillEffector
    {
        float attack;
        float time;
        float suck;
        Role role;

        public override string tip
        {
            get
            {
                return "每秒吸取目标" + attack.P(100).T() + skill.hurtElement.E + "伤害的生命值，其中" + suck.P(100).T() + "为自己回复，持续" + time.T() + "秒";
            }
        }

        public void Init(float attack, float time, float suck, Role role)
        {
            this.attack = attack;
            this.time = time;
            this.suck = suck;
            this.role = role;
        }

        public void Use(Body body)
        {
            if (!body)
            {
                return;
            }
            var buff = new Buff(skill, time);
            buff.id = skill.uniqueID + "_" + skill.id;
            buff.effectObject = effectObject;
            var hurt = new HurtBuffEffect(skill.AttackRate(attack), 1f);
            hurt.hurtElement = skill.hurtElement;
            hurt.onHurt.AddListener(() =>
            {
                // The heal goes to the role given at Init, as long as it is still there.
                if (role && suck != 0)
                {
                    skill.Treatment(role.mainBody, hurt.attack.M(suck));
                }
            });
            buff.AddEffect(hurt);
            body.buffController.AddBuff(buff);
            onHitBody?.Invoke(body);
            onEnd?.Invoke();
        }
    }
}
