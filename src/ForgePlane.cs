/*
 * Runs the forging screen: one toggle group picks a grade from 2 to 5 and another picks a part
 * from 1 to 3. Each pick refreshes the required material and gold texts against the player's
 * stock, the preview sprite and the background tint, and clears any forged result. The forge
 * button checks the stock through PlayerManager, fills the progress bar over one second, then
 * raises onForge with grade and part. A caller then hands the result to UpdateForge, which shows
 * that equip in place of the preview. Start must cache the progress bar's full size before any
 * forge runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;
using UnityEngine.Events;
using DG.Tweening;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class ForgePlane : MonoBehaviour
{
    public Text hasStuff1Text;
    public Text hasStuff2Text;
    public Text hasStuff3Text;
    public Text hasStuff4Text;
    /// <summary>
    /// Each need text shows the player's count against the count required, as "has / need".
    /// </summary>
    public Text needStuff1Text;
    public Text needStuff2Text;
    public Text needStuff3Text;
    public Text needStuff4Text;

    public Toggle grade2Btn;
    public Toggle grade3Btn;
    public Toggle grade4Btn;
    public Toggle grade5Btn;
    public Button forgeBtn;

    public EquipImage equipImage;

    public Toggle wuqiBtn;
    public Toggle yifuBtn;
    public Toggle shipinBtn;

    public Image previewImg;
    public Image progressImg;

    /// <summary>
    /// Grade chosen in the grade toggles, 2 to 5; Start sets it to 3.
    /// </summary>
    public int currentGrade;
    /// <summary>
    /// Part chosen in the part toggles, 1 to 3; Start sets it to 1.
    /// </summary>
    public int currentParts;
    /// <summary>
    /// Full bar size read once in Start; StartForge shrinks the width to zero and tweens back to
    /// this value.
    /// </summary>
    private float progressWidth;
    private float progressHeight;
    private RectTransform progressRect;

    public ForgePlaneEvent onForge { get; set; } = new ForgePlaneEvent();

    public Image equipBg;
    public Image equipRect;

    public Button decompose1Btn;
    public Button decompose2Btn;
    public Button decompose3Btn;
    public Button decompose4Btn;
    public Button decompose5Btn;

    public Text needGoldText;

    public ButtonGroup gradeGroup;
    public ButtonGroup equipGroup;

    /// <summary>
    /// Drawn through three points: the chosen grade toggle, the chosen part toggle and lineobj3.
    /// </summary>
    public LineRenderer line;
    public GameObject lineobj3;
    private GameObject lineobj1;
    private GameObject lineobj2;
    /// <summary>
    /// Colour of the chosen grade, from EquipUtils.GetEquipColor.
    /// </summary>
    private Color c1;

    // Use this for initialization
    void Start()
    {
        // The size is captured before any tween changes it; read later, it could be a partly
        // filled width.
        progressRect = progressImg.GetComponent<RectTransform>();
        progressWidth = progressRect.sizeDelta.x;
        progressHeight = progressRect.sizeDelta.y;
        // Defaults grade 3 and part 1, matched by switching on the grade 3 and first part toggles
        // below.
        currentGrade = 3;
        currentParts = 1;
        UpdateGradeStuffHandle();

        grade3Btn.isOn = true;
        wuqiBtn.isOn = true;

        previewImg.gameObject.SetActive(true);
        equipImage.gameObject.SetActive(false);

        // One handler serves both groups; it tells them apart by which toggle arrived.
        gradeGroup.onClick.AddListener(GroupClickHandle);
        equipGroup.onClick.AddListener(GroupClickHandle);

        forgeBtn.onClick.AddListener(ForgeHandle);

        // Default line anchors that match the default toggles.
        lineobj1 = grade3Btn.gameObject;
        lineobj2 = wuqiBtn.gameObject;

        c1 = EquipUtils.GetEquipColor(2);
        UpdateLine(c1);
    }

    /// <summary>
    /// Only the field for the clicked group changes, so picking a part keeps the current grade and
    /// the reverse. The preview is shown again, which hides the last forged equip.
    /// </summary>
    private void GroupClickHandle(Toggle toggle) {
        if (toggle == grade2Btn){
            currentGrade = 2;
            lineobj1 = grade2Btn.gameObject;
            c1 = EquipUtils.GetEquipColor(2);
        }
        if (toggle == grade3Btn) {
            currentGrade = 3;
            lineobj1 = grade3Btn.gameObject;
            c1 = EquipUtils.GetEquipColor(3);
        }
        if (toggle == grade4Btn) {
            currentGrade = 4;
            lineobj1 = grade4Btn.gameObject;
            c1 = EquipUtils.GetEquipColor(4);
        }
        if (toggle == grade5Btn) {
            currentGrade = 5;
            lineobj1 = grade5Btn.gameObject;
            c1 = EquipUtils.GetEquipColor(5);
        }
        if (toggle == wuqiBtn)
        {
            currentParts = 1;
            lineobj2 = wuqiBtn.gameObject;
        }
        if (toggle == yifuBtn)
        {
            currentParts = 2;
            lineobj2 = yifuBtn.gameObject;
        }
        if (toggle == shipinBtn)
        {
            currentParts = 3;
            lineobj2 = shipinBtn.gameObject;
        }

        UpdateGradeStuffHandle();

        previewImg.gameObject.SetActive(true);
        equipImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Every point takes the x and y of the object's world position with z fixed at 90.
    /// </summary>
    public void UpdateLine(Color c) {
        line.SetPosition(0, new Vector3(lineobj1.transform.position.x, lineobj1.transform.position.y, 90));
        line.SetPosition(1, new Vector3(lineobj2.transform.position.x, lineobj2.transform.position.y, 90));
        line.SetPosition(2, new Vector3(lineobj3.transform.position.x, lineobj3.transform.position.y, 90));
    }

    /// <summary>
    /// Resets the bar to zero width, then tweens it linearly to full width over 1 second and calls
    /// ForgeCompleteHandle when done.
    /// </summary>
    public void StartForge() {
        progressRect.sizeDelta = new Vector2(0, progressHeight);
        progressRect.DOSizeDelta(new Vector2(progressWidth, progressHeight), 1).SetEase(Ease.Linear).OnComplete(ForgeCompleteHandle);
    }

    public void ForgeCompleteHandle() {
        onForge.Invoke(currentGrade, currentParts);
    }

    /// <summary>
    /// A null equip leaves the preview state as it is; the material texts are refreshed either way,
    /// since forging may have used materials.
    /// </summary>
    public void UpdateForge(Equip equip) {

        if (equip != null) {
            equipImage.gameObject.SetActive(true);
            equipImage.equip = equip;
            equipImage.onMouseClick.AddListener(EquipClickHandle);
            previewImg.gameObject.SetActive(false);
        }    

        UpdateStuffHandle();
    }

    /// <summary>
    /// Nothing happens if the player lacks materials for the current grade and part; the bar runs
    /// only after this check passes.
    /// </summary>
    private void ForgeHandle() {
        if (Singleton<PlayerManager>.Instance.HasEquipStuff(currentGrade, currentParts))
        {
            StartForge();
        } 
    }

    private void EquipClickHandle(GameImage gameImage)
    {
        UIManager.Instance.equipTipsPanel.SetEquipTips((gameImage as EquipImage).equip, false);
    }

    /// <summary>
    /// Each text compares the player's stock with what the current grade and part require. The
    /// preview sprite is loaded from Resources by a path EquipUtils builds, and the background
    /// takes the grade colour at 0.6 alpha.
    /// </summary>
    private void UpdateGradeStuffHandle() {
        StuffData data = EquipUtils.GetEquipNeedStuff(currentGrade, currentParts);

        UpdateStuffText(needStuff1Text, Singleton<PlayerManager>.Instance.stuffEquip1, data.stuff1);
        UpdateStuffText(needStuff2Text, Singleton<PlayerManager>.Instance.stuffEquip2, data.stuff2);
        UpdateStuffText(needStuff3Text, Singleton<PlayerManager>.Instance.stuffEquip3, data.stuff3);
        UpdateStuffText(needStuff4Text, Singleton<PlayerManager>.Instance.stuffEquip4, data.stuff4);
        UpdateGoldText(needGoldText, Singleton<PlayerManager>.Instance.gold, (BigInteger)data.gold);

        previewImg.sprite = Resources.Load<Sprite>(EquipUtils.GetEquipImageUrl(currentGrade, currentParts));
        Color c = EquipUtils.GetEquipColor(currentGrade);
        c.a = 0.6f;
        equipBg.color = c;
    }

    /// <summary>
    /// Equal counts count as enough. With 3 owned and 5 needed the text reads "3 / 5" wrapped in a
    /// red colour tag; with 5 and 5 it stays plain.
    /// </summary>
    private void UpdateStuffText(Text text, int i1, int i2) {
        if (i1 >= i2)
        {
            text.text = string.Format("{0} / {1}", i1, i2);
        }
        else {
            text.text = string.Format("<color=#FF0000>{0} / {1}</color>", i1, i2);
        }
    }

    /// <summary>
    /// Same rule as UpdateStuffText, for gold held as BigInteger and formatted by Counting.
    /// </summary>
    private void UpdateGoldText(Text text, BigInteger i1, BigInteger i2)
    {
        if (i1 >= i2)
        {
            text.text = i1.Counting() + " / " + i2.Counting(); ;
        }
        else
        {
            text.text = "<color=#FF0000>" + i1.Counting() + " / " + i2.Counting() + "</color>";
        }
    }

    public void UpdateStuffHandle() {
        UpdateGradeStuffHandle();
    }

    /// <summary>
    /// Unity runs OnEnable before Start, so the first refresh uses the inspector values of
    /// currentGrade and currentParts.
    /// </summary>
    private void OnEnable()
    {
        UpdateStuffHandle();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Arguments are the grade, then the part.
    /// </summary>
    public class ForgePlaneEvent : UnityEvent<int,int> { }
}
