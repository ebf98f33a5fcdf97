/*
 * An icon for one pet skill with an optional level badge. A null skill shows an empty, greyed,
 * locked slot. Without a pet model, only the icon is shown. With a pet model, the displayed level
 * comes from the skill's level thresholds and the pet's level. Pointer down re-raises the current
 * data through onMouseDown, even when it is null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// 宠物技能图片
/// </summary>
public class PetSkillImage : MonoBehaviour,IPointerDownHandler
{
    public Image image;
    public Image lockImage;
    public RoleSkillData data;

    public GameObject levelObj;//等级显示_
    public Text levelText;//等级显示_

    public void SetSkill(RoleSkillData value,PetModel petmodel=null)
    {
        data = value;
        if (value != null)
        {
            // This branch activates the object but leaves lockImage, levelObj and levelText in
            // whatever state an earlier call set.
            if (petmodel==null)
            {//没传入宠物
                image.sprite = SkillManager.GetSkillSprite(value.id);
                gameObject.SetActive(true);
                image.color = Color.white;
            }
            else
            {//传入了宠物
                int level = 0;
                // The last entry in list order whose limit is at most the pet's level wins. With
                // entries (limit 1, level 1), (10, 2) and (20, 3) and a pet at level 15, level
                // becomes 2.
                foreach (RoleSkillLevelData vaule in value.list)
                {
                    if (vaule.limit<=petmodel.level)
                    {
                        level = vaule.level;
                    }
                }
                // A level of 0 means no threshold was reached. The icon is greyed, and levelText
                // keeps its previous text.
                if (level != 0)
                {
                    levelText.text = level + "";//等级显示_
                    image.color = Color.white;
                }
                else
                {
                    image.color = Color.gray;
                }

                // The badge is shown whenever thresholds exist, even when the pet has reached none
                // of them.
                if (value.list.Count==0)
                {
                    levelObj.SetActive(false);
                }
                else
                {
                    levelObj.SetActive(true);
                }

                image.sprite = SkillManager.GetSkillSprite(value.id);
                lockImage.gameObject.SetActive(false);
            }

        }
        else
        {
            image.sprite = null;
            image.color = Color.gray;
            lockImage.gameObject.SetActive(true);

            levelText.text = "";//等级显示_
            levelObj.SetActive(false);
        }
    }
    #region 监听
    public PetSkillImageEvent onMouseDown { get; set; } = new PetSkillImageEvent(); //点击图标时的事件
    public void OnPointerDown(PointerEventData eventData)
    {
        onMouseDown.Invoke(data);
    }
    public class PetSkillImageEvent : UnityEvent<RoleSkillData>
    {

    }
    #endregion
}
