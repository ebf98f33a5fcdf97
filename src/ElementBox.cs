/*
 * Counts how many element entries in the skills of PlayerManager's skillController.skillList equal
 * the fire, ice and lightning constants, and writes the three totals to text1, text2 and text3. A
 * skill that lists fire twice adds 2 to fire.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementBox : MonoBehaviour
{
    public Text text1;
    public Text text2;
    public Text text3;

    public int fire;
    public int ice;
    public int thunder;

    public void Refresh()
    {
        // The counters are zeroed first so that each Refresh reports only the current skill list
        // and does not add to totals from earlier calls.
        fire = 0;
        ice = 0;
        thunder = 0;
        foreach (Skill skill in Singleton<PlayerManager>.Instance.skillController.skillList)
        {
            var ele = skill.element;
            foreach (var i in ele)
            {
                if (i == Constant.ELEMENT_FIRE)
                {
                    fire++;
                }
                if (i == Constant.ELEMENT_ICE)
                {
                    ice++;
                }
                if (i == Constant.ELEMENT_LIGHTNING)
                {
                    thunder++;
                }
            }
        }
        text1.text = fire.ToString();
        text2.text = ice.ToString();
        text3.text = thunder.ToString();
    }
}
