/*
 * A panel holding upgrade rows for player and pet stats, assigned in the inspector, that can also
 * spawn extra rows from a prefab.
 */
using UnityEngine;

public class UpgradePanel : MonoBehaviour
{
    public Transform upgradeDataPlane;
    public Object upgradeDataObj;

    public UpgradeData gainGoldLevelsData;

    public UpgradeData attackLevelsData;

    public UpgradeData intervalLevelsData;

    public UpgradeData ballLifeLevelsData;

    public UpgradeData criticalChanceLevelsData;

    public UpgradeData criticalDamageLevelsData;

    public UpgradeData PetAttackLevelsData;

    public UpgradeData PetIntervalLevelsData;

    public UpgradeData PetBallLifeLevelsData;

    public UpgradeData PetCriticalChanceLevelsData;

    public UpgradeData PetCriticalDamageLevelsData;

    // Use this for initialization
    void Start()
    {

    }

    public void RefreshUpgradeData()
    {
    }


    /// <summary>
    /// upgradeDataObj must be a GameObject prefab with an UpgradeData component, or the as cast
    /// yields null and GetComponent throws. The new row is placed under upgradeDataPlane and
    /// receives both texts.
    /// </summary>
    UpgradeData GetUpgradeData(string s, string d)
    {
        var obj = Instantiate(upgradeDataObj, upgradeDataPlane) as GameObject;
        var data = obj.GetComponent<UpgradeData>();
        data.skillName.text = s;
        data.describe.text = d;
        return data;
    }


    // Update is called once per frame
    void Update()
    {
    }
}
