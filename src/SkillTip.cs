/*
 * A skill card popup whose exit button only deactivates its own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTip : MonoBehaviour
{
    public SkillCard skillCard;

    public Button exitBtn;
    
    private void Start()
    {
        exitBtn.onClick.AddListener((() =>
        {
            gameObject.SetActive(false);
        }));
    }
}
