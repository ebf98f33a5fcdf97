/*
 * Shows artifact choices by id and reports the clicked item's id through onSelect.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectSkillPanel : BasePanel
{
    public SelectTreasurePlane selectTreasurePlane;
    public SelectSkillPanelEvent onSelect { get; set; } = new SelectSkillPanelEvent();
    void Start()
    {
        selectTreasurePlane.onClick.AddListener((TreasureItem v) => {
            onSelect.Invoke(v.id);
        });
    }
    /// <summary>
    /// Only each entry's id is passed on to the plane.
    /// </summary>
    public void SetSkills(List<SkillSaveData> list)
    {
        List<string> ids = new List<string>();
        foreach (var item in list)
        {
            ids.Add(item.id);
        }
        selectTreasurePlane.SetId(ids);
    }


    public class SelectSkillPanelEvent : UnityEngine.Events.UnityEvent<string> { }
}
