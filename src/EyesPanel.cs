/*
 * Displays one eyes event and turns its options into clickable buttons. SetData builds the
 * before-choice layout, with one button per option, and keeps the particle effects looping.
 * OperationOver clears the buttons, stops the looping and shows the after-choice text along with
 * the exit button. Button clicks raise onSelectSkill carrying that option. The exit button raises
 * onExit with null and then closes the panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EyesPanel : BasePanel
{
    public Transform somke;
    public Transform box;
    public Text explainText;
    public Object btnObject;
    public Button exitBtn;
    public Text exitText;
    public Text qianText;
    public Text houText;
    public GameObject qianObj;
    public GameObject houObj;
    public EyesPanelEvent onSelectSkill { get; set; } = new EyesPanelEvent();
    public EyesPanelEvent onExit { get; set; } = new EyesPanelEvent();

    private ParticleSystem[] pslist;

    void Awake()
    {
        // Particle systems are collected once here, so only children present at Awake are looped
        // or stopped later.
        pslist = GetComponentsInChildren<ParticleSystem>();
        exitBtn.onClick.AddListener(() =>
        {
            onExit.Invoke(null);
            um.ClosePanel(um.eyesPanel);

        });
    }

    public void SetData(EyesData data)
    {
        foreach (var item in pslist)
        {
            var main = item.main;
            // Looping keeps the effects running while a choice is pending. OperationOver turns
            // looping off so they play out and stop.
            main.loop = true;
        }
        box.RemoveAll();
        // Smoke and the exit button stay hidden until a choice is made, so the player cannot leave
        // before choosing.
        somke.gameObject.SetActive(false);
        exitBtn.gameObject.SetActive(false);
        qianText.gameObject.SetActive(true);
        houText.gameObject.SetActive(false);
        explainText.gameObject.SetActive(true);
        explainText.text = data.explain;
        // An empty ending falls back to a fixed default exit label.
        if (data.ending == "")
        {
            exitText.text = "离开";
        }
        else
        {
            exitText.text = data.ending;
        }
        foreach (var eo in data.list)
        {
            GameObject go = Instantiate(btnObject, box) as GameObject;
            var text = go.GetComponentInChildren<Text>();
            // An option without explain text shows only the skill's tips in brackets. One without
            // a skill shows only its explain text. With both, the explain text comes first and the
            // tips follow on the next line.
            if (eo.explain == "")
            {
                text.text = "(" + SkillManager.GetSkill(eo.skill).valueTips + ")";
            }
            else if(eo.skill=="")
            {
                text.text = eo.explain;
            }
            else
            {
                text.text = eo.explain + "\n(" + SkillManager.GetSkill(eo.skill).valueTips + ")";
            }
                
            // The cost is appended in white when affordable and in red otherwise. It is checked
            // only while the buttons are built, and red options remain clickable because the
            // mediator checks again on payment.
            if (eo.payType == "gold")
            {
                System.Numerics.BigInteger pay = System.Numerics.BigInteger.Parse(eo.payCount);
                if (pay <= Singleton<PlayerManager>.Instance.gold)
                {
                    text.text += string.Format("\n<color=#FFFFFF>支付{0}金币</color>", pay);
                }
                else
                {
                    text.text += string.Format("\n<color=#FF000D>支付{0}金币</color>", pay);
                }

            }
            if (eo.payType == "pet")
            {
                int pay = int.Parse(eo.payCount);
                if (pay <= Singleton<PlayerManager>.Instance.petList.Count)
                {
                    text.text += string.Format("\n<color=#FFFFFF>失去{0}个宠物</color>", pay);
                }
                else
                {
                    text.text += string.Format("\n<color=#FF000D>失去{0}个宠物</color>", pay);
                }
            }

            go.GetComponent<Button>().onClick.AddListener(() =>
            {
                // The lambda captures this iteration's option, so each button reports its own
                // option.
                onSelectSkill.Invoke(eo);
            });
        }

    }

    public void OperationOver()
    {
        foreach (var item in pslist)
        {
            var main = item.main;
            main.loop = false;
        }
        // This is the after-choice state, and it mirrors SetData's layout in reverse.
        box.RemoveAll();
        somke.gameObject.SetActive(true);
        exitBtn.gameObject.SetActive(true);
        qianText.gameObject.SetActive(false);
        houText.gameObject.SetActive(true);
        explainText.gameObject.SetActive(false);
    }

    public class EyesPanelEvent : UnityEvent<EyesOption>
    {
    }
}
