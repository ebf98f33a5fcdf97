/*
 * Builds a paged list of skill-synthesis formula rows. Init creates one SkillFormulaUI per entry
 * in SkillManager.skillFormulaList under a hidden holder. UpdateType then moves rows into box
 * according to canDoToggle, and ShowPage activates at most showCount consecutive children of box.
 * Rows that the filter leaves out stay under the inactive holder, so they are not counted in
 * box.childCount, which both pageMax and ShowPage rely on. Clicking a row's skill opens
 * skillTipPlane, and a row's synthesis request is re-raised through onSynthesis.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
///  合成公式界面
/// </summary>
public class FormulaPlane : MonoBehaviour
{
    public Transform box;   //箱子
    private GameObject tempBox;//容器
    public List<SkillFormulaUI> list = new List<SkillFormulaUI>();   //合成公式列表
    public SkillTipPlane skillTipPlane;
    private bool isInit;
    #region 是否显示
    private bool isShow;
    #endregion
    public FormulaPlaneEvent onSynthesis { get; set; } = new FormulaPlaneEvent();   //合成事件

    #region 分页处理
    int showCount = 6;
    int page = 1;
    public List<string> showList = new List<string>();
    List<GameObject> objList = new List<GameObject>();
    /// <summary>
    /// Rounds box.childCount / showCount up to whole pages: 13 rows at 6 per page give 13 / 6 + 1 =
    /// 3 pages, 12 rows give exactly 2, and an empty box gives 0.
    /// </summary>
    int pageMax
    {
        get
        {
            if (box.childCount % showCount != 0)
            {
                return box.childCount / showCount + 1;
            }
            else
            {
                return box.childCount / showCount;
            }
        }
    }
    #endregion

    /// <summary>
    /// The isInit guard stops a second call from creating rows and adding button listeners again.
    /// isShow decides whether rows show their synthesis button and whether UpdateData refreshes
    /// their ownership counts.
    /// </summary>
    public void Init(bool isShow)
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        this.isShow = isShow;
        #region 创建一个临时的
        {
            tempBox = new GameObject();
            tempBox.name = "temp";
            // The holder is parented beside this panel and set inactive, so rows parked under it
            // are never rendered.
            tempBox.transform.SetParent(transform.parent, true);
            tempBox.gameObject.SetActive(false);
            tempBox.transform.localPosition = Vector3.zero;
            tempBox.transform.localScale    = Vector3.one;
        }
        #endregion


        foreach (var value in SkillManager.skillFormulaList)
        {
            GameObject skillFormulaUI = Instantiate(Resources.Load("UI/SkillFormulaUI"), tempBox.transform) as GameObject;
            SkillFormulaUI p      = skillFormulaUI.GetComponent<SkillFormulaUI>();
            p.SetFormula(value);
            list.Add(p);
            p.lockImage.SetActive(false);
            p.onClickSkill.AddListener(delegate (Skill skill)
            {
                skillTipPlane.gameObject.SetActive(true);
                skillTipPlane.SetSkill(skill);
            });
            p.onSynthesis.AddListener(delegate (SkillFormula v)
            {
                onSynthesis.Invoke(v);
            });
            p.dataImage.gameObject.SetActive(false);
            p.formulaBtn.gameObject.SetActive(isShow);
            p.gameObject.SetActive(false);
            p.transform.localPosition = Vector3.zero;
            p.transform.localScale = Vector3.one;
        }


        // Moving before page 1 clamps the page back without redrawing. Any other step redraws the
        // new page.
        leftBtn.onClick.AddListener(delegate ()
        {
            page--;
            if (page < 1)
            {
                page = 1;
            }
            else
            {
                ShowPage(page);
            }
        });
        // Moving past pageMax clamps the page back without redrawing.
        rightBtn.onClick.AddListener(delegate ()
        {
            page++;
            if (page > pageMax)
            {
                page = pageMax;
            }
            else
            {
                ShowPage(page);
            }
        });

        // Fills box once before the toggle listener is attached, so the first page is shown
        // without waiting for a toggle change.
        UpdateData();

        canDoToggle.onValueChanged.AddListener(delegate (bool value)
        {
            UpdateType();
        });
    }

    public Button leftBtn;
    public Button rightBtn;

    public Toggle canDoToggle;
   
    /// <summary>
    /// With the toggle on, only rows whose isCan is set are placed in box. With it off, every row
    /// is parked first and then re-added in descending hasCount order, so box's child order, which
    /// ShowPage pages through, follows the sort.
    /// </summary>
    public void UpdateType()
    {
        if (canDoToggle.isOn)
        {
            foreach (var value in list)
            {
                if (value.isCan)
                {
                    value.transform.SetParent(box, true);
                }
                else
                {
                    value.transform.SetParent(tempBox.transform, true);
                }
            }
        }
        else
        {
            foreach (var value in list)
            {
                value.transform.SetParent(tempBox.transform, true);
            }
            // Ascending sort followed by Reverse yields descending hasCount. List.Sort is not
            // stable, so rows with equal counts may change order between calls.
            list.Sort(new System.Comparison<SkillFormulaUI>(delegate(SkillFormulaUI p,SkillFormulaUI p1)
            {
                return (p.hasCount.CompareTo(p1.hasCount));
            }));
            list.Reverse();
            foreach (var value in list)
            {
                value.transform.SetParent(box, true);
            }
        }
        // Every refilter returns to the first page, because the old page number may no longer
        // exist.
        page = 1;
        ShowPage(page);
    }

    /// <summary>
    /// Refreshes each time the panel is enabled. Before Init, list is empty, so only ShowPage runs
    /// over whatever box already holds.
    /// </summary>
    void OnEnable()
    {
        UpdateData();
    }
    #region 更新显示
    /// <summary>
    /// 显示某一页数据
    /// </summary>
    /// <param name="value"></param>
    public void ShowPage(int value)
    {
        // Hides the rows activated by the previous call before the new page is shown.
        foreach (var obj in objList)
        {
            obj.gameObject.SetActive(false);
        }
        objList = new List<GameObject>();
        int i;
        {//开始
            int count;
            // Only the last page can be partial. For 13 rows on page 3, 18 > 13, so count = 13 % 6
            // = 1 and only child 12 is activated.
            if (showCount * value > box.childCount)
            {
                count = box.childCount % showCount;
            }
            else count = showCount;

            for (i = 0; i < count; i++)
            {
                GameObject obj = box.GetChild(showCount * (value - 1) + i).gameObject;
                obj.gameObject.SetActive(true);
                objList.Add(obj);
            }
        }//结束
    }
    #endregion

    /// <summary>
    /// Rows are rechecked against the player's current skill cards before UpdateType uses the new
    /// isCan and hasCount values.
    /// </summary>
    public void UpdateData()
    {
        if (isShow)
        {
            foreach (var value in list)
            {
                value.UpdateData(Singleton<PlayerManager>.Instance.skillCardController.skillList);
            }
        }
        UpdateType();
    }

    public class FormulaPlaneEvent : UnityEvent<SkillFormula>
    {

    }
}
