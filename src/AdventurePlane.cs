/*
 * Builds one button per secret scene on first use, then enables only those up to a progress value.
 * A click reports the button's number through onAdventureClick, which HeroMediator turns into a
 * secret mission.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdventurePlane : MonoBehaviour {
    public class AdventurePlaneEvent : UnityEvent<int> { }
    public AdventurePlaneEvent onAdventureClick { get; set; } = new AdventurePlaneEvent();
    public GameObject box;
    public Object objBtn;
    public List<Button> btnList = new List<Button>();
    public void UpdateButtonState(int value) {
        //当按钮组件未实始化时候,初始化按钮组件并设置按钮值
        if (btnList.Count == 0) {
            for (int i = 1; i <= MonoSingleton<MissionManager>.Instance.maxSecretSceneCount; i++) {
                Button btn = (Instantiate(objBtn, box.transform) as GameObject).GetComponent<Button>();
                btn.name = i.ToString();
                // The number is parsed back from the button name when it is clicked, so renaming a
                // button changes which scene is requested.
                btn.onClick.AddListener(()=> { onAdventureClick.Invoke(int.Parse(btn.name)); });
                btn.GetComponentInChildren<Text>().text = i.ToString();
                btnList.Add(btn);
            }
        }
        //每次打开界面后刷新按钮的按钮组件状态
        foreach(Button btn in btnList) {
            // Example: with value 3, buttons 1 to 3 can be pressed and 4 upward are disabled; with
            // value 0 all are disabled.
            btn.interactable = int.Parse(btn.name) <= value;
        }
    }
    private void Update() {
    }
}
