/// <summary>
/// A halo skill that sets all_attack and haloType 123 before base.PropertyHandle. UpdateBuff adds
/// an attack buff of all_attack to each BuffController passed in.
/// </summary>
public class Skill_P17303 : HaloSkill
    {
        public static string Name
        {
            get
            {
                return "全军突击";
            }
        }
        public override string valueTips
        {
            get
            {
                return "所有友方攻击力增加" + S(K("all_attack").value.P());
            }
        }
        protected override void PropertyHandle()
        {
            // 0.15 plus 0.05 per level: level 1 gives 0.2 and level 3 gives 0.3.
            K("all_attack").baseValue = 0.15f + level * 0.05f;
            K(haloType).baseValue = 123;
            base.PropertyHandle();
        }

        protected override void UpdateBuff(BuffController buffController)
        {
            haloBuff = new Buff(this, delTime);
            // Every buff from this skill carries the same id.
            haloBuff.id = uniqueID + "_" + id;
            haloBuff.SetProperty("attack", K("all_attack").value, true);
            buffController.AddBuff(haloBuff);
        }
    }
