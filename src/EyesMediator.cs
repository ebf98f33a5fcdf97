/*
 * Runs the eyes event phase by linking the mission manager, the eyes panel and the player manager.
 * When the mission enters the eyes phase, the eyes and hero panels are opened and filled with the
 * eyes data for that phase value. A chosen option is paid for first, then its skill is granted and
 * the panel switches to its after-choice state. Leaving the panel moves the mission to its
 * complete phase. Listeners are registered before onInitComplete fires.
 */
using UnityEngine;

public class EyesMediator : Mediator
{
    // Start is called before the first frame update
    void Start()
    {
        InitPanelEvent();
        onInitComplete.Invoke(this);
    }

    private void InitPanelEvent()
    {
        // Payment comes before anything else, and each failed payment check returns early: the
        // skill is not granted, OperationOver is not called, and the option buttons stay
        // clickable.
        um.eyesPanel.onSelectSkill.AddListener(eo =>
        {
            if (eo.payType != "")
            {
                if (eo.payType == "gold")
                {
                    // payCount is parsed as a BigInteger, so gold costs beyond long range are
                    // accepted. A false result from SubGold aborts the choice.
                    if (!Singleton<PlayerManager>.Instance.SubGold(System.Numerics.BigInteger.Parse(eo.payCount)))
                        return;
                }
                if (eo.payType == "pet")
                {
                    int petCount = int.Parse(eo.payCount);
                    // The whole pet cost must be affordable before any pet is removed, so no pets
                    // are lost when there are too few.
                    if (Singleton<PlayerManager>.Instance.petList.Count >= petCount)
                    {
                        for (int i = 0; i < petCount; i++)
                        {
                            // Each pass picks a random index over the list count read fresh on
                            // that pass. For example, a cost of 2 with 5 pets first picks from 5
                            // entries, then from the list as it stands afterwards.
                            Singleton<PlayerManager>.Instance.RemovePet(new Pet[] { Singleton<PlayerManager>.Instance.petList[UnityEngine.Random.Range(0,Singleton<PlayerManager>.Instance.petList.Count)] });
                        }
                    }
                    else
                        return;
                }
            }
            if (!string.IsNullOrEmpty(eo.skill))
            {
                pm.player.skillEyeController.AddSkill(eo.skill);
            }
            // This is reached only after a successful payment, or when no payment type was set.
            um.eyesPanel.OperationOver();

        });
        mm.onPhaseEyes.AddListener(value =>
        {
            um.OpenPanel(um.eyesPanel);
            um.OpenPanel(um.heroPanel);
            // The phase value selects which eyes data set is shown.
            um.eyesPanel.SetData(EyesManager.GetEyesData(value));
        });
        um.eyesPanel.onExit.AddListener(value =>
        {
            // The exit event ignores its payload and ends the eyes phase.
            mm.Phase_MissionComplete();
        });
    }
}
