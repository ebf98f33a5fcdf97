/*
 * Shows a defeat screen that lists spoil equipment. AddSpils replaces the spoils box contents with
 * one EquipImage per equip. Victory shows the fail text first and, two seconds later, swaps it for
 * the spoils area. The continue button raises onContinue and then hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FailPanel : BasePanel
{
    public GameObject spoilsBox;
    public GameObject failText;
    public Button continueBtn;
    public MissionBonusPanelEvent onContinue { get; set; } = new MissionBonusPanelEvent();
    public void RemoveAllBox()
    {
        foreach (Transform item in spoilsBox.transform)
        {
            // Destroy takes effect at the end of the frame, so the old children still exist while
            // AddSpils adds the new ones.
            Destroy(item.gameObject);
        }
    }
    public void AddSpils(List<Equip> list)
    {
        RemoveAllBox();
        foreach (Equip equip in list)
        {
            var go = ObjectProp.Instantiate(Constant.EquipImage, Vector3.zero, Quaternion.identity, spoilsBox.transform);
            var equipImage = go.GetComponent<EquipImage>();
            equipImage.equip = equip;
            // Each image's anchored position is reset to zero after it is parented.
            equipImage.transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        }
    }

    public void Victory()
    {
        spoilsBox.transform.parent.gameObject.SetActive(false);
        failText.gameObject.SetActive(true);
        // Invoke looks the handler up by name string, so renaming ShowSpilsHandle breaks this
        // without any compile error.
        Invoke("ShowSpilsHandle", 2f);
    }

    private void ShowSpilsHandle()
    {
        spoilsBox.transform.parent.gameObject.SetActive(true);
        failText.gameObject.SetActive(false);
    }

    private void ContinueHandle()
    {
        onContinue.Invoke();
        // The listeners run before the panel hides, and the panel deactivates itself directly
        // instead of going through a close call.
        gameObject.SetActive(false);
    }
    void Start()
    {
        continueBtn.onClick.AddListener(ContinueHandle);

    }

    // Update is called once per frame
    void Update()
    {

    }
    public class MissionBonusPanelEvent : UnityEvent
    {
    }
}
