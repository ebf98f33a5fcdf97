/*
 * Fills an equipment tooltip from one Equip: the name coloured by grade, the description, the
 * fixed, random and skill stat texts, and a comparison with the equip the player wears in the same
 * slot. Once filled, every label and title whose text came out empty is hidden, so sections with
 * no content drop out of the layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipTips : MonoBehaviour
{
    public Text nameText;
    
    public Text mainText;
    
    public Text propertyText;

    public Text notesText;

    public Text differenceText;
    
    public Text skillText;
    
    public Text characteristicText;

    public Text propertyTitleText;
    public Text skillTitleText;
    public Text differenceTitleText;
    public Text characteristicTitleText;
    
    public GameObject skillBox;
    
    public void SetEquipTips(Equip e)
    {
        nameText.text = e.name;
        nameText.color = EquipUtils.GetEquipColor(e.grade);
        notesText.text = e.explain;
        // Stays null when parts is not 1, 2 or 3, so DifferenceExplain receives null in that case.
        Equip equip= null;
        if (e.parts == 1)
        {
            equip = Singleton<PlayerManager>.Instance.equipController.parts1;
        }

        if (e.parts == 2)
        {
            equip = Singleton<PlayerManager>.Instance.equipController.parts2;
        }

        if (e.parts == 3)
        {
            equip = Singleton<PlayerManager>.Instance.equipController.parts3;
        }
        
        mainText.text = e.InevitableExplain();
        propertyText.text = e.RandomExplain();
        skillText.text = e.SkillExplain();
        differenceText.text = e.DifferenceExplain(equip);
        if (e.skill != null)
        {
            // For example, a level-3 skill builds its name followed by "( Lv.3 )  ".
            characteristicTitleText.text = e.skill.name + string.Format("( Lv.{0} )  " , e.skill.level);
            characteristicText.text =  e.skill.valueTips;
        }
        else
        {
            characteristicText.text = "";
        }
        // Each element is shown only when its text is not exactly empty. The skill box follows the
        // characteristic text, so it is hidden whenever e.skill is null.
        propertyTitleText.gameObject.SetActive(propertyText.text != "");
        skillTitleText.gameObject.SetActive(skillText.text != "");
        differenceTitleText.gameObject.SetActive(differenceText.text != "");
        characteristicTitleText.gameObject.SetActive(characteristicText.text != "");
        mainText.gameObject.SetActive(mainText.text != "");
        skillText.gameObject.SetActive(skillText.text != "");
        propertyText.gameObject.SetActive(propertyText.text != "");
        differenceText.gameObject.SetActive(differenceText.text != "");
        characteristicText.gameObject.SetActive(characteristicText.text != "");
        skillBox.gameObject.SetActive(characteristicText.text != "");
    } 
}
