/// <summary>
/// A halo skill that sets player_cureMP and haloType 1 before base.PropertyHandle. UpdateBuff adds
/// a flat cureMP buff to each BuffController passed in.
/// </summary>
public class Skill_P17306 : HaloSkill
    {
        public static string Name
        {
            get
            {
                return "信仰";
            }
        }
        public override string valueTips
        {
            get
            {
                return "玩家魔法回复速度增加" + S(K("player_cureMP").value);
            }
        }
        protected override void PropertyHandle()
        {
            // 1 plus 2 per level, so level 2 gives 5.
            K("player_cureMP").baseValue = 1 + level * 2;
            K(haloType).baseValue = 1;
            base.PropertyHandle();
        }

        protected override void UpdateBuff(BuffController buffController)
        {
            haloBuff = new Buff(this, delTime);
            haloBuff.id = uniqueID + "_" + id;
            // The false flag sets a flat amount here, unlike the percentage-style attack halos.
            haloBuff.SetProperty("cureMP", K("player_cureMP").value, false);
            buffController.AddBuff(haloBuff);
        }
    }
