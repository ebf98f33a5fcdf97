/*
 * A popup that shows one equip's tooltip and offers dress and decompose actions as UnityEvents
 * carrying that equip. SetEquipTips stores the equip, fills the child EquipTips and opens the
 * panel with a short scale-in. The flag decides whether the action buttons appear, and a layout
 * rebuild follows. Each action button raises its event and deactivates the object at once. The
 * return button clears the stored equip and scales out before the base close. While active, box is
 * resized and moved each frame to match box1.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using DG.Tweening;

/// <summary>
/// 装备tips窗口
/// </summary>
public class EquipTipsPanel : BasePanel
{
    /// <summary>
    /// 装备事件
    /// </summary>
    public EquipTipsEvent onDressEquip { get; set; } = new EquipTipsEvent();
    
    public EquipTipsEvent onDecompose { get; set; } = new EquipTipsEvent();

    /// <summary>
    /// 穿戴装备
    /// </summary>
    public Button equipBtn;
    public Button decomposeBtn;
    
    public Button returnBtn;

    public RectTransform rt;

    /// <summary>
    /// Set by SetEquipTips and passed to whichever action event fires. The return button clears it.
    /// </summary>
    private Equip currentEquip;

    public class EquipTipsEvent : UnityEvent<Equip> { }

    public Image huo;
    public Image bing;
    public Image lei;


    public RectTransform box;

    public RectTransform box1;

    public EquipTips equipTips;

    public void SetEquipTips(Equip e , bool t)
    {
        currentEquip = e;
        equipTips.SetEquipTips(e);
        OpenPanel();
        equipBtn.gameObject.SetActive(t);
        decomposeBtn.gameObject.SetActive(t);
        // The rebuild runs after the buttons' visibility changes, so the sizes Update copies from
        // box1 match the new content.
        UpdateFitter();
    }
    
    private void UpdateFitter()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
        LayoutRebuilder.ForceRebuildLayoutImmediate(box1);
    }

    private void Start()
    {
        equipBtn.onClick.AddListener(EquipBtnHandle);
        decomposeBtn.onClick.AddListener(DecomposeBtnHandle);
        returnBtn.onClick.AddListener(ReturnBtnHandle);
        fitterList = GetComponentsInChildren<ContentSizeFitter>();
    }

    private void EquipBtnHandle()
    {
        // Listeners receive the equip stored by the last SetEquipTips. The object is then hidden
        // directly, without the scale-out tween.
        onDressEquip.Invoke(currentEquip);
        gameObject.SetActive(false);
    }
    
    private void DecomposeBtnHandle()
    {
        onDecompose.Invoke(currentEquip);
        gameObject.SetActive(false);
    }
    
    private void ReturnBtnHandle()
    {
        currentEquip = null;
        ClosePanel();
    }

    public override void OpenPanel(object obj = null)
    {
        base.OpenPanel();
        transform.DOScale(Vector3.one , 0.1f);
    }

    public override void ClosePanel()
    {
        // The base close waits until the 0.1 s shrink to zero has finished.
        transform.DOScale(Vector3.zero , 0.1f).OnComplete((() =>
        {
           base.ClosePanel();
        }));
    }

    private ContentSizeFitter[] fitterList;

    private void Update()
    {
        if (gameObject.activeSelf)
        {
            // Copies box1's current rect size and position, so box tracks content that grows or
            // shrinks.
            box.sizeDelta = new Vector2(box1.rect.width, box1.rect.height);
            box.anchoredPosition = box1.anchoredPosition;
        }
    }
}
