/*
 * Binds the sound controls to the AudioManager singleton. The slider writes volume and the toggle
 * writes open, and OnEnable reads both back into the controls. A dropdown click sets its list
 * canvas's sorting layer to UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetupPlane : MonoBehaviour
{
    public Slider sliderSound;
    public Toggle toggleSound;
    public Button mainBtn;
    public Dropdown dropdown;

    public int currentVolume;
    void Start()
    {
        sliderSound.onValueChanged.AddListener((v) =>
        {
            MonoSingleton<AudioManager>.Instance.volume = sliderSound.value;
        });
        toggleSound.onValueChanged.AddListener((v) =>
        {
            MonoSingleton<AudioManager>.Instance.open = toggleSound.isOn;
        });
        mainBtn.onClick.AddListener(() =>
        {

        });
        dropdown.GetComponent<GameImage>().onMouseClick.AddListener((v)=> {
            // The child must be named exactly Dropdown List.
            dropdown.transform.Find("Dropdown List").GetComponent<Canvas>().sortingLayerName = "UI";
        });
    }

    private void OnEnable()
    {
        // Setting the controls here fires their onValueChanged handlers, which write the same
        // values back to AudioManager.
        sliderSound.value = MonoSingleton<AudioManager>.Instance.volume;
        toggleSound.isOn = MonoSingleton<AudioManager>.Instance.open;
    }
}
