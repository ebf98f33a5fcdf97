/// <summary>
/// A halo skill that raises its own role's attack and builds haloBuff directly inside
/// PropertyHandle. It sets haloType to 1 and does not override UpdateBuff.
/// </summary>
public class Skill_P18300 : HaloSkill
    {
        public static string Name
        {
            get
            {
                return "协同作战";
            }
        }

        protected override void PropertyHandle()
        {
            // Level 2 gives 0.3 for the role and 0.2 for player_attack.
            SetRoleProperty("attack", level * 0.05f + 0.2f, true);
            K("player_attack").baseValue = level * 0.05f + 0.1f;
            // The buff is built from player_attack, which was just set above, and before
            // base.PropertyHandle runs.
            haloBuff = new Buff(this, delTime);
            haloBuff.id = uniqueID + "_" + id;
            haloBuff.SetProperty("attack", K("player_attack").value, true);
            K(haloType).baseValue = 1;
            base.PropertyHandle();
        }

        public override string valueTips
        {
            get
            {
                return "宠物攻击力增加" + S((K("attack").value).P()) + "，玩家攻击力增加" + S((K("player_attack").value).P());
            }
        }
    }
