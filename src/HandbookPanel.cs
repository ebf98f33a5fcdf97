/*
 * Shows a handbook of every ability, artifact, eye, card and pet id, with a close button.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandbookPanel : BasePanel
{
    public Button exitBtn;
    public Text nameText;
    public HandbookBox handbookBox;

    void Start()
    {
        exitBtn.onClick.AddListener(() =>
        {
            ClosePanel();
        });
    }

    public void Init()
    {
        // showLock is set before SetList so the list is built with that setting already in place.
        handbookBox.showLock = true;
        handbookBox.SetList(SkillManager.abilityList.ToArray(), SkillManager.artifactList.ToArray(), SkillManager.eyesList.ToArray(), SkillManager.cardList.ToArray(), PetManager.petIdList.ToArray());
    }
}
