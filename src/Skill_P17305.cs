/// <summary>
/// A halo skill that raises its own role's attack speed through SetRoleProperty and sets haloType
/// to 13 before base.PropertyHandle. UpdateBuff gives each BuffController passed in a separate
/// attack speed buff sized by player_attackSpeed.
/// </summary>
public class Skill_P17305 : HaloSkill
    {
        public static string Name
        {
            get
            {
                return "嗜血光环";
            }
        }
        public override string valueTips
        {
            get
            {
                return "自身攻击速度增加" + S((K("attackSpeed").value).P()) + "，其余友方攻击速度增加" + S((K("player_attackSpeed").value).P());
            }
        }
        protected override void PropertyHandle()
        {
            // Own bonus: 0.2 plus 0.1 per level, so level 2 gives 0.4.
            SetRoleProperty("attackSpeed", 0.2f + level * 0.1f, true);
            // Others' bonus: 0.1 plus 0.05 per level, so level 2 gives 0.2, half the role's own.
            K("player_attackSpeed").baseValue = level * 0.05f + 0.1f;
            K(haloType).baseValue = 13;
            base.PropertyHandle();
        }

        protected override void UpdateBuff(BuffController buffController)
        {
            haloBuff = new Buff(this, delTime);
            // All buffs from this skill share this one id.
            haloBuff.id = uniqueID + "_" + id;
            haloBuff.SetProperty("attackSpeed", K("player_attackSpeed").value, true);
            buffController.AddBuff(haloBuff);
        }
    }
