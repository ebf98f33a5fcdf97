/// <summary>
/// A halo skill that sets player_attack to 0.1 per level and haloType to 1, then runs
/// base.PropertyHandle. UpdateBuff adds an attack buff of that size to each BuffController it is
/// given.
/// </summary>
public class Skill_P17302 : HaloSkill
    {
        public static string Name
        {
            get
            {
                return "集中战力";
            }
        }

        public override string valueTips
        {
            get
            {
                return "玩家攻击力增加" + S((K("player_attack").value).P());
            }
        }

        protected override void PropertyHandle()
        {
            // Level 3 gives 0.3.
            K("player_attack").baseValue = level * 0.1f;
            K(haloType).baseValue = 1;
            base.PropertyHandle();
        }

        protected override void UpdateBuff(BuffController buffController)
        {
            haloBuff = new Buff(this, delTime);
            // Same id for every buff from this skill instance.
            haloBuff.id = uniqueID + "_" + id;
            haloBuff.SetProperty("attack", K("player_attack").value, true);
            buffController.AddBuff(haloBuff);
        }
    }
