/*
 * Fills one skill row for a pet. It sets the icon, then walks the skill's level tiers against the
 * pet's level to choose levelOriginal, the name suffix and the background color. The explanation
 * is then read from valueTips. data and petmodel are read without null checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetSkillBox : MonoBehaviour
{
    public PetSkillImage skillImage;
    public Text skillText;
    public Text skillExplain;
    public Image bgImage;
    public void SetSkill(RoleSkillData data, PetModel petmodel)
    {
        skillImage.SetSkill(data, petmodel);
        var s = SkillManager.GetSkill(data.id, 1);
        for (int i = 0; i < data.list.Count; i++)
        {
            var d = data.list[i];
            // A tier above the pet's level stops the walk. At index 0 the skill is locked, greyed
            // and at its first tier's level. Later, the suffix shows the tier's order and the
            // level drops back by one, while the background keeps the white set by the reached
            // tiers before it.
            if (d.limit > petmodel.level)
            {
                if (i == 0)
                {
                    s.levelOriginal = d.level;
                    skillText.text = s.name + "    <color=#FF0000>(" + d.limit + "级解锁技能)</color>";
                    bgImage.color = Color.gray;
                    break;
                }
                skillText.text = s.name + "    <color=#FF0000>(" + d.limit + "级解锁" + d.order + "级)</color>";
                s.levelOriginal = d.level - 1;
                break;
            }
            else
            {
                s.levelOriginal = d.level;
                skillText.text = s.name + "    <color=#FF0000>(满级)</color>";
                bgImage.color = Color.white;
            }
        }
        skillExplain.text = s.valueTips;
    }
}
