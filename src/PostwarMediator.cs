using UnityEngine;

public class PostwarMediator : Mediator
{
    void Start()
    {
        InitPanelEvent();
        onInitComplete.Invoke(this);
    }

    void InitPanelEvent()
    {
        // value is the key handed to GetSkillReward. The choice is handled by the onSelect
        // listener below, which adds the artifact and moves to Embattle.
        mm.onPhaseSelectArtifactCard.AddListener((string value) =>
        {
            um.OpenPanel(um.selectSkillPanel);
            um.selectSkillPanel.SetSkills(SkillManager.GetSkillReward(value));
            um.selectSkillPanel.selectTreasurePlane.titleText.text = "选择一个神器";
        });

        mm.onPhaseWarSettle.AddListener((string value) =>
        {
            um.OpenPanel(um.settlePanel);
            um.ClosePanel(um.selectSkillPanel);
            um.ClosePanel(um.skillSpoilsPanel);

            um.settlePanel.nameText.text = pm.hero.name;
            // The bracket shows exp as a share of needExp, formatted through P(100f).
            um.settlePanel.levelText.text = $"Lv.{pm.hero.level} ({(BigIntegerUtils.Ratio(pm.player.exp, pm.player.needExp)).P(100f)})";
            um.settlePanel.missionText.text = $"抵御了{mm.missionProgress}天";
            var cnt = Singleton<AccountManager>.Instance.GetSoulStoneByMission(mm.missionProgress);
            um.settlePanel.soulStoneText.text = cnt.ToString();

            // Bonus is half the soul stones by integer division: 7 gives 3, and 1 gives 0, which
            // skips the ad.
            var count1 = cnt / 2;

            um.settlePanel.exitBtn.onClick.AddListener(() =>
            {
                if (count1 > 0)
                {
                    // Three callbacks are passed, and only the first adds count1. Every path,
                    // including the else branch, ends with Phase_WarSettleOver(value), so
                    // settlement finishes whatever the ad result.
                    AdvertisementManager.Open(() =>
                    {
                        Singleton<AccountManager>.Instance.soulStone += count1;
                        mm.Phase_WarSettleOver(value);
                    }, $"额外获得: <color=#FF2200>{count1}</color>", ()=>
                    {
                        mm.Phase_WarSettleOver(value);
                    }, () =>
                    {
                        mm.Phase_WarSettleOver(value);
                    });
                }
                else
                {
                    mm.Phase_WarSettleOver(value);
                }
            });
        });

        mm.onPhaseWarSettleOver.AddListener((string value) =>
        {
            // Soul stones are stored for the reached progress before progress is reset to 1.
            Singleton<AccountManager>.Instance.SetSoulStoneByMission(mm.missionProgress);
            mm.missionProgress = 1;
            // "self" closes the settle and main panels and starts a new run. Any other value
            // closes settlement and goes to Phase_None, whose listener opens the main panel. Both
            // paths clear the exit listeners added during settlement.
            if (value == "self")
            {
                um.ClosePanel(um.settlePanel);
                um.ClosePanel(um.mainPanel);
                mm.Phase_New();
                um.settlePanel.exitBtn.onClick.RemoveAllListeners();
            }
            else
            {
                um.ClosePanel(um.settlePanel);
                mm.Phase_None();
                um.settlePanel.exitBtn.onClick.RemoveAllListeners();
            }
        });

        mm.onPhaseNone.AddListener((string value) =>
        {
            um.OpenPanel(um.mainPanel);
            mm.missionProgress = 1;
            Singleton<PlayerManager>.Instance.PetAllRest();
        });

        um.skillSpoilsPanel.onDeviceLevelup.AddListener(() =>
        {
            pm.AddDeviceRoleLevel();
        });

        // skill is the offered card and skill1 the owned card it feeds. Nothing happens when
        // skill1 is at max level, or when a "pool" skill's gold cannot be paid; otherwise skill1
        // gains skill.provideExp.
        um.skillSpoilsPanel.onLevelup.AddListener((Skill skill, Skill skill1, string type) =>
        {
            //升满级后不操作
            if (skill1.isLevelMax) return;
            if (type == "pool" && !pm.SubGold(skill.gold)) return;
            skill1.AddExp(skill.provideExp);
            um.skillSpoilsPanel.LevelupSkill();
            if (type == "pool")
            {
                pm.RemovePoolSkill(skill);
            }
            else
            {
                pm.RemoveTodoSkill(skill);
            }
        });

        // The owned skill1 is removed from the card controller, and the card created from skill is
        // passed to the panel.
        um.skillSpoilsPanel.onReplace.AddListener((Skill skill, Skill skill1, string type) =>
        {
            if (type == "pool" && !pm.SubGold(skill.gold)) return;
            pm.skillCardController.RemoveSkill(skill1);
           um.skillSpoilsPanel.ReplaceSkill(pm.skillCardController.AddSkill(skill));
            if (type == "pool")
            {
                pm.RemovePoolSkill(skill);
            }
            else
            {
                pm.RemoveTodoSkill(skill);
            }
        });

        um.skillSpoilsPanel.onUse.AddListener((Skill skill, Skill skill1, string type) =>
        {
            if (type == "pool" && !pm.SubGold(skill.gold)) return;
            um.skillSpoilsPanel.UseSkill(pm.skillCardController.AddSkill(skill));
            if (type == "pool")
            {
                pm.RemovePoolSkill(skill);
            }
            else
            {
                pm.RemoveTodoSkill(skill);
            }
        });


        mm.onPhaseSkillSpoilsPool.AddListener((string value) =>
        {
            um.OpenPanel(um.skillSpoilsPanel);

            um.skillSpoilsPanel.SetSkill(pm.poolSkills, "pool");

            um.skillSpoilsPanel.exitBtn.onClick.AddListener(delegate
            {
                um.ClosePanel(um.skillSpoilsPanel);
                mm.Phase_Embattle();
                um.skillSpoilsPanel.exitBtn.onClick.RemoveAllListeners();
            });
        });

        mm.onPhaseSkillSpoilsTode.AddListener((string value) =>
        {
            um.OpenPanel(um.skillSpoilsPanel);
            um.skillSpoilsPanel.SetSkill(pm.todoSkills, "todo");
            um.skillSpoilsPanel.exitBtn.onClick.AddListener(delegate
            {
                um.ClosePanel(um.skillSpoilsPanel);
                mm.Phase_Embattle();
                um.skillSpoilsPanel.exitBtn.onClick.RemoveAllListeners();
            });
        });

        mm.onPhaseEmbattle.AddListener((string value) =>
        {
            um.OpenPanel(um.petBattlePanel);
            um.OpenPanel(um.heroPanel);
            // Refreshes the pet list and rows each time the phase opens, since pets or positions
            // may have changed since the panel was last shown.
            um.petBattlePanel.UpdatePetBox();
            um.petBattlePanel.exitBtn.onClick.AddListener(delegate
            {
                um.ClosePanel(um.petBattlePanel);
                mm.Phase_Map();
                um.petBattlePanel.exitBtn.onClick.RemoveAllListeners();
            });
        });

        um.selectSkillPanel.onSelect.AddListener((string value) =>
        {
            um.ClosePanel(um.selectSkillPanel);
            pm.skillArtifactController.AddSkill(value, 1, -1);
            mm.Phase_Embattle();
        });

        um.skillSpoilsPanel.onChange.AddListener(() =>
        {
            // The reroll price is taken first, and the pool is redrawn only when it was paid.
            if (!pm.SubGold((int)pm.player.property.cardChangeGold.value)) return;
            RefreshPoolSkills();
        });
    }

    /// <summary>
    /// Empties the pool, draws cardShowCount new common mission skills, and shows them as "pool"
    /// skills.
    /// </summary>
    void RefreshPoolSkills()
    {
        pm.ClearPoolSkill();
        pm.AddPoolSkill(Singleton<TreasureManager>.Instance.GetCommonMissionSkill((int)pm.player.property.cardShowCount.value));
        um.skillSpoilsPanel.SetSkill(pm.poolSkills, "pool");
    }

}
