/*
 * Shows a mission's rewards and closes when the player confirms. SetSpols empties box, then adds
 * an equip image for each equip and a pet image for each pet in the data. enterBtn raises onEnter
 * before ClosePanel is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SpoilsPanel : BasePanel
{
    public GameObject box;
    public Button enterBtn;

    public Text text;
    public class SpoilsPanelEvent : UnityEvent
    {

    }

    public SpoilsPanelEvent onEnter { set; get; } = new SpoilsPanelEvent();


    public void SetSpols(SpoilsMissionData data)
    {
        // Old reward images are destroyed first so that repeated calls don't stack up entries.
        foreach (Transform t in box.transform)
        {
            Destroy(t.gameObject);
        }

        foreach (var i in data.equips)
        {
            var obj = ObjectProp.Instantiate(Constant.EquipImage, Vector3.zero, Quaternion.identity, box.transform);
            var ei = obj.GetComponent<EquipImage>();
            ei.equip = i;
            ei.transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        }

        foreach (var i in data.pets)
        {
            var petImage = PetManager.CreatePetImage(i);
            petImage.transform.SetParent(box.transform);
        }
    }

    void Start()
    {
        enterBtn.onClick.AddListener(()=> {
            onEnter.Invoke();
            ClosePanel();
        });
    }

    void Update()
    {
        
    }
}
