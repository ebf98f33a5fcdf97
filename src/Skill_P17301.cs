/// <summary>
/// A halo skill that sets player_ball to the level and haloType to 123. It then runs
/// base.PropertyHandle. UpdateBuff adds a ballLife buff to each BuffController it is given.
/// </summary>
public class Skill_P17301 : HaloSkill
    {
        public static string Name
        {
            get
            {
                return "冰球光环";
            }
        }
        public override string valueTips
        {
            get
            {
                return "友方弹球次数增加" + S(K("player_ball").value);
            }
        }
        protected override void PropertyHandle()
        {
            K("player_ball").baseValue = level;
            K(haloType).baseValue = 123;
            base.PropertyHandle();
        }

        protected override void UpdateBuff(BuffController buffController)
        {
            haloBuff = new Buff(this, delTime);
            haloBuff.id = uniqueID + "_" + id;
            // The applied amount is player_ball / 2 + 1 rather than player_ball, so level 2 adds 2
            // and level 3 adds 2.5. The false flag matches the flat amounts used by other
            // non-percentage buffs.
            haloBuff.SetProperty("ballLife", K("player_ball").value / 2 + 1, false);
            buffController.AddBuff(haloBuff);
        }
    }
