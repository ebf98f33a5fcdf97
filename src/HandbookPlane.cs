/*
 * Switches between the formula and pet views through two toggles, showing one view at a time. Each
 * toggle acts only when it turns on.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandbookPlane : MonoBehaviour
{
    public Toggle formulaBtn;
    public Toggle petBtn;

    public FormulaPlane formulaPlane;
    public PetShowPlane petShowPlane;

    // Use this for initialization
    void Start()
    {
        // Starts the formula view with Init(false) before any toggle is handled.
        formulaPlane.Init(false);

        formulaBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn)
                return;
            ShowPlane(formulaPlane.gameObject);
        });

        petBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn)
                return;
            ShowPlane(petShowPlane.gameObject);
        });
    }

    /// <summary>
    /// Hides both views, then shows the one asked for.
    /// </summary>
    private void ShowPlane(GameObject obj) {
        formulaPlane.gameObject.SetActive(false);
        petShowPlane.gameObject.SetActive(false);

        obj.SetActive(true);
    }
}
