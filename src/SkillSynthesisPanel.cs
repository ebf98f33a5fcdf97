/*
 * A skill synthesis panel. Picking a formula in the formula plane raises onSynthesis with that
 * formula and reveals the synthesis plane, which is hidden in Start and again every time the panel
 * is enabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class SkillSynthesisPanel : BasePanel
{
    public SynthesisPanelEvent onSynthesis { get; set; } = new SynthesisPanelEvent();

    public class SynthesisPanelEvent : UnityEngine.Events.UnityEvent<SkillFormula> { }

    /// <summary>
    /// 技能公式
    /// </summary>
    public FormulaPlane formulaPlane;

    public SkillSynthesisPlane synthesisPlane;

    public Button exitBtn;

    private void Start()
    {
        exitBtn.onClick.AddListener(() =>
        {
            // Closing goes through um with this panel, rather than deactivating the object itself.
            um.ClosePanel(um.skillSynthesisPanel);
        });
        formulaPlane.Init(true);

        synthesisPlane.gameObject.SetActive(false);
        formulaPlane.onSynthesis.AddListener((value) =>
        {
             onSynthesis.Invoke(value);
             // The plane is revealed after listeners run, so a listener loading the formula into
             // it does so while it is still hidden.
             synthesisPlane.gameObject.SetActive(true);
        });
    }

    private void OnEnable()
    {
        // The formula list is refreshed on each enable so it reflects the current skills.
        formulaPlane.UpdateData();
        synthesisPlane.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
    }
}
