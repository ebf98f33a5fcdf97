/*
 * Builds one numbered button per secret scene on the first update. Each update then enables only
 * the buttons whose number does not exceed the given progress, and a click reports that button's
 * number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AdventurePanel : BasePanel
{
    public GameObject box;
    public Object objBtn;
    public AdventurePanelEvent onAdventureClick { get; set; } = new AdventurePanelEvent();

    public List<Button> btnList=new List<Button>();

    public void UpdateButtonState(int value)
    {
        // Buttons are built only once, while the list is empty; later calls only refresh which
        // ones are interactable.
        if (btnList.Count == 0)
        {
            for (int i = 1; i <= MonoSingleton<MissionManager>.Instance.maxSecretSceneCount; i++)
            {
                Button btn = (Instantiate(objBtn ,box.transform) as GameObject).GetComponent<Button>();
                btn.name = i.ToString();
                btn.onClick.AddListener(() =>
                {
                    // Reads the number from the button's name, because the for-loop variable i is
                    // shared across iterations and capturing it would report its final value for
                    // every button.
                    onAdventureClick.Invoke(int.Parse(btn.name));
                });
                btn.GetComponentInChildren<Text>().text = i.ToString();
                btnList.Add(btn);
            }
        }


        foreach(var i in btnList)
        {
            // Example: value 3 enables buttons 1 to 3 and disables 4 and up, while value 0
            // disables every button.
            i.interactable = int.Parse(i.name) <= value;
        }
    }

    public class AdventurePanelEvent : UnityEvent<int> { }
}
