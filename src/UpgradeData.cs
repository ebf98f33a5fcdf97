/*
 * One upgrade row: name and description texts, plus a button whose clicks are forwarded to
 * onUpgrade.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeData : MonoBehaviour
{
    public Image image;

    public Text skillName;

    public Text describe;

    public Button upgradeBtn;


    public class UpgradeDataEvent : UnityEngine.Events.UnityEvent { }

    /// <summary>
    /// Created together with the object, so listeners can subscribe before Start wires up the
    /// button.
    /// </summary>
    public UpgradeDataEvent onUpgrade { get; set; } = new UpgradeDataEvent();

    // Use this for initialization
    void Start()
    {
        upgradeBtn.onClick.AddListener(() =>
        {
            onUpgrade.Invoke();
        });
    }

    public void SetText(string s, string d)
    {
        skillName.text = s;
        describe.text = d;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
