/*
 * Lists equipment rows in three boxes chosen by each equip's parts value, and forwards row actions
 * to the plane's own events. AddEquip creates a row from the equipPlaneData prefab under the
 * matching box, records it in equipDataList and hooks the row's button, sell and upgrade events.
 * RemoveEquip finds rows by reference inside that same box, destroys them and drops them from the
 * list. UpdateEquipData refreshes each row's equipped flag and moves equipped rows to the top of
 * their box. The tab toggles in group set currentShow and raise onPartsClickEvent, once Start has
 * subscribed to the group.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Numerics;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;

public class EquipPlane : MonoBehaviour
{
    public Toggle parts1Btn;
    public Toggle parts2Btn;
    public Toggle parts3Btn;
    public GameObject box1;
    public GameObject box2;
    public GameObject box3;
    public GameObject parts1Box;
    public GameObject parts2Box;
    public GameObject parts3Box;
    /// <summary>
    /// Set only by GroupClickHandle to 1, 2 or 3; a toggle that matches none of the three leaves
    /// the old value in place and it is raised again.
    /// </summary>
    public int currentShow;
    public EquipImage parts1Data;
    public EquipImage parts2Data;
    public EquipImage parts3Data;
    public Button sellBtn1;
    public Button sellBtn2;
    public Button sellBtn3;
    public Button sellBtn4;
    public ButtonGroup group;
    public InEquipEvent clickEquipEvent { get; set; } = new InEquipEvent();
    public InEquipEvent onSell { get; set; } = new InEquipEvent();
    public InEquipEvent onUpgrade { get; set; } = new InEquipEvent();
    public InEquipEvent onClose { get; set; } = new InEquipEvent();
    public EquipPlaneEvent onPartsClickEvent { get; set; } = new EquipPlaneEvent();

    /// <summary>
    /// Row prefab; each AddEquip instantiates it, casts it to GameObject and reads its
    /// EquipPlaneData component.
    /// </summary>
    public Object equipPlaneData;

    /// <summary>
    /// One entry per live row. GetEquipData searches it to reject duplicates, and UpdateEquipData
    /// walks it.
    /// </summary>
    public List<EquipPlaneData> equipDataList = new List<EquipPlaneData>();

    public class InEquipEvent : UnityEvent<Equip> {
    }

    public class EquipPlaneEvent : UnityEvent<int> { }

    /// <summary>
    /// Empties the three EquipImage slots and the three boxes, then starts a fresh list so
    /// GetEquipData no longer finds rows from before.
    /// </summary>
    public void Clear() {
        parts1Data.equip = null;
        parts2Data.equip = null;
        parts3Data.equip = null;

        parts1Box.RemoveAll();
        parts2Box.RemoveAll();
        parts3Box.RemoveAll();

        equipDataList = new List<EquipPlaneData>();
    }

    // Use this for initialization
    void Start()
    {
        group.onClick.AddListener(GroupClickHandle);
    }

    /// <summary>
    /// The checks are independent ifs that compare toggles by reference; the event carries whatever
    /// currentShow holds afterwards.
    /// </summary>
    private void GroupClickHandle(Toggle toggle) {
        if (toggle == parts1Btn) {
            currentShow = 1;
        }
        if (toggle == parts2Btn)
        {
            currentShow = 2;
        }
        if (toggle == parts3Btn)
        {
            currentShow = 3;
        }

        onPartsClickEvent.Invoke(currentShow);
    }

    /// <summary>
    /// Matches by reference. The row is destroyed and dropped from equipDataList, so a later AddEquip
    /// of the same equip creates a new row.
    /// </summary>
    public void RemoveEquip(Equip equip) {
       
       // equip.parts must be 1 to 3, since GetBox returns null for other values. Every child of
       // the box must carry an EquipPlaneData. Unity defers Destroy to the end of the frame, so
       // the loop still visits every child while it runs.
       foreach (Transform t in (GetBox(equip.parts).transform)) {
            if (t.GetComponent<EquipPlaneData>().equip == equip) {
                equipDataList.Remove(t.GetComponent<EquipPlaneData>());
                Destroy(t.gameObject);
            }           
        }                
    }

    /// <summary>
    /// Applies the single-equip removal to each entry in turn; an equip with no row is passed over.
    /// </summary>
    public void RemoveEquip(Equip[] list) {
        foreach (Equip equip in list)
        {
            RemoveEquip(equip);
        }
    }

    public void AddEquip(Equip equip) {
        // Equips are matched by reference, so adding the same object twice keeps a single row.
        if (GetEquipData(equip) != null) {
            return;
        }

        // The row is created as a child of the box for equip.parts, so RemoveEquip later searches
        // that same box.
        EquipPlaneData data = (Instantiate(equipPlaneData, Vector3.zero, Quaternion.identity, GetBox(equip.parts).transform) as GameObject).GetComponent<EquipPlaneData>();
        equipDataList.Add(data);

        // Sets the row's anchored position to the box origin whatever the prefab carried.
        data.transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;

        data.AddEquip(equip);
    

        // The lambda captures this equip, so a click on the row always reports the equip it was
        // created for.
        data.btn.onClick.AddListener(()=> {
            clickEquipEvent.Invoke(equip);
        });

        data.gameObject.SetActive(true);

        // Sell and upgrade requests from the row are passed on unchanged, with the row's own equip
        // argument.
        data.onSell.AddListener((Equip v) => {
            onSell.Invoke(v);
        });

        // The row's upgrade is forwarded to onUpgrade.
        data.onUpgrade.AddListener((Equip v) => {
            onUpgrade.Invoke(v);
        });
    }

    /// <summary>
    /// Linear search by reference through equipDataList; returns null when no row holds the equip.
    /// </summary>
    EquipPlaneData GetEquipData(Equip equip) {
        foreach (EquipPlaneData data in equipDataList)
        {
            if (data.equip == equip) {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// Rows are handled in list order, and each equipped row is moved to first sibling. With
    /// equipped rows A then B in one box, B ends on top and A comes second.
    /// </summary>
    public void UpdateEquipData() {
        foreach (EquipPlaneData data in equipDataList)
        {
            data.SetIsEquip(data.equip.isEquip);

            if (data.equip.isEquip) {
                data.transform.SetAsFirstSibling();
            }
        }
    }

    public void AddEquipList(List<Equip> list) {
        foreach (Equip item in list)
        {
            AddEquip(item);
        }
    }

    /// <summary>
    /// Maps 1, 2 and 3 to the three part boxes; any other value returns null.
    /// </summary>
    public GameObject GetBox(int value) {
        GameObject obj = null;
        switch (value){
            case 1:
                obj = this.parts1Box;
                break;
            case 2:
                obj = this.parts2Box;
                break;
            case 3:
                obj = this.parts3Box;
                break;
        }

        return obj;
    }

    /// <summary>
    /// Closes the equip tips panel whenever this plane is hidden, so no tip stays open over another
    /// tab.
    /// </summary>
    private void OnDisable()
    {
        UIManager.Instance.ClosePanel(UIManager.Instance.equipTipsPanel);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
