/*
 * UI entry for one skill. On Start it fills its name and tip from SkillManager for skillId, and
 * its button raises onClick with that id. Select toggles the enableText marker.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BallChangeData : MonoBehaviour
{
    public Image skillImage;
    public string skillId;
    public Text skillName;
    public Text skillTip;
    public GameObject enableText;
    public Button changeBtn;

    private bool m_Select;

    public BallChangeDataEvent onClick { get; set; } = new BallChangeDataEvent();

    void Start()
    {
        // skillId must be set before Start runs, because these texts are filled only once.
        skillName.text = SkillManager.GetSkillName(skillId);
        // The tip is requested for level 1.
        skillTip.text = SkillManager.GetSkillTip(skillId, 1);

        changeBtn.onClick.AddListener(() =>
        {
            onClick.Invoke(skillId);
        });
    }

    public bool Select
    {
        get
        {
            return m_Select;
        }
        set
        {
            m_Select = value;
            enableText.gameObject.SetActive(m_Select);
        }
    }

    void Update()
    {

    }

    public class BallChangeDataEvent : UnityEvent<string> { }
}
