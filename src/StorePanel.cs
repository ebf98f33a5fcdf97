using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Store screen; its plane's purchases are handled by StoreMediator.
/// </summary>
public class StorePanel : BasePanel
{
    /// <summary>
    /// 退出按钮
    /// </summary>
    public Button exitBtn;

    public StorePlane storePlane;

    // Start is called before the first frame update
    void Start()
    {
        exitBtn.onClick.AddListener(() => {
            // Only hides the object rather than calling ClosePanel.
            gameObject.SetActive(false);
        });
    }

    void Update()
    {

    }
}
