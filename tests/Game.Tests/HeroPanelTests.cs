/*
 * Drives the hero panel through a new host process for each test and checks two things: what the
 * host prints and what is left in the save file. Each step is a click, key, wait or show command.
 * HeroPanelTests need no shared fixture because each HostSession gets its own save folder.
 * EquipmentRuleTests joins the in-process collection and calls the equipment helpers directly.
 * Screens are often cut at the last "[HeroPanel]" heading, so the later assertions see only the
 * panel's final state.
 */
using System.Linq;
using System.Text.Json;
using Xunit;

/// <summary>The hero panel's tabs, run in the host from the start as a player runs them.</summary>
public class HeroPanelTests
{
    [Fact]
    public void StatsSkillTipAndLevelUpWithGold()
    {
        var session = new HostSession();
        string screen = session.Run("key K", "click intoBtn", "wait 1", "click propertyPlaneBtn", "click tipBtn",
            "click upgradeBtn", "show", "key G", "click upgradeBtn", "show");
        // The first upgrade click comes before key G, so the first show still reads level 1 and
        // carries the shortage text.
        Assert.Contains("等级: <color=#FAFFAA>1</color>", screen);
        Assert.Contains("skillTip/nameText: 金币获取 (Lv. 7)", screen);
        Assert.Contains("金币不足", screen);
        // From here on only the final show is searched, the one after key G and the second
        // upgrade.
        string after = screen.Substring(screen.LastIndexOf("[HeroPanel]"));
        Assert.Contains("等级: <color=#FAFFAA>2</color>", after);
        Assert.Contains("needGoldText: 228", after);
        Assert.Contains("propertyPlane/goldText: 金币: <color=#FAFFAA>9.99e6</color>", after);
        // The hero is saved as JSON under Hero1, and gold as a plain string, so both checks read
        // the save rather than the screen.
        Assert.Contains("\"level\":2", session.Saved("Hero1"));
        Assert.Equal("9999866", session.Saved("Gold"));
    }

    [Fact]
    public void WornEquipmentTipsAndBreakingDownTheRest()
    {
        var session = new HostSession();
        string screen = session.Run("click intoBtn", "wait 1", "key E", "key E", "click equipPlaneBtn", "click parts1Box/equipPlaneData(Clone)/btn",
            "show", "click returnBtn", "wait 0.2", "click parts1Box/equipPlaneData(Clone)/sellBtn", "show");
        Assert.Contains("equipTips/nameText: 橙鸡喙", screen);
        // The tip of a piece that is already worn shows no equip button.
        Assert.DoesNotContain("(equipBtn)", screen);
        Assert.DoesNotContain("Error", screen);
        // Splitting on the slot path and subtracting one counts how often it appears: after the
        // sale, exactly one entry remains in the first part box.
        Assert.Equal(1, screen.Substring(screen.LastIndexOf("[HeroPanel]")).Split("parts1Box/equipPlaneData(Clone)/text").Length - 1);
        // Pressing key E twice leaves six pieces, so selling one leaves five.
        Assert.Equal(5, session.Saved("EquipIndex").Split(',', System.StringSplitOptions.RemoveEmptyEntries).Length);
        // The sold piece yields 32 salvage material, the grade-5 value that 2 << 4 gives in
        // EquipmentRuleTests.
        Assert.Equal("32", session.Saved("EquipStuff4"));
        // The piece worn in slot 1 must still be listed in the index after the sale.
        Assert.Contains(session.Saved("PlayerEquip_1"), session.Saved("EquipIndex"));
    }

    [Fact]
    public void ForgeByGradeAndPartThenSalvageAndSellAfterConfirming()
    {
        var session = new HostSession();
        string screen = session.Run("click intoBtn", "wait 1", "click forgePlaneBtn", "show", "key E", "key E", "key S", "click grade4Btn", "click yifuBtn",
            "click forgeBtn", "wait 1.5", "show", "click decompose5Btn", "show", "click alertPanel/box/enterBtn");
        // Before key S, the default forge choice has no material and shows 0 / 45 in red. After
        // key S and forging grade 4, the stock reads 99927 against a cost of 72.
        Assert.Contains("needStuff4Text: <color=#FF0000>0 / 45</color>", screen);
        Assert.Contains("needStuff4Text: 99927 / 72", screen);
        // In the checkbox rendering, grade 4 is marked as selected and grade 3, listed just above
        // it, is not.
        Assert.Contains("[ ] forgePlane/gradeGroup/grade3Btn\n  [x] forgePlane/gradeGroup/grade4Btn", screen);
        Assert.Contains("text: 确认分解", screen);
        // Three worn pieces and the forged grade-4 one stay; three grade-5 pieces are salvaged (32 each).
        Assert.Equal(4, session.Saved("EquipIndex").Split(',', System.StringSplitOptions.RemoveEmptyEntries).Length);
        // 99927 + 3 × 32 = 100023: the three salvaged grade-5 pieces add to what remained after
        // forging.
        Assert.Equal("100023", session.Saved("EquipStuff4"));
        // A later session reads the same total back from the save.
        Assert.Contains("stuffText: 100023", session.Run("show"));
    }

    [Fact]
    public void PetStatsLockAndMergeByStar()
    {
        var session = new HostSession();
        string screen = session.Run("click intoBtn", "wait 1", "click petPlaneBtn", "click PetImageFrame(Clone)", "show",
            "click propertyBox/unlockBtn", "click PetImageFrame(Clone)#2", "show", "key J", "key J", "click starBtn2");
        Assert.Contains("petPlane/propertyBox/petNameText: 小狐狸", screen);
        // The second pet, not locked, shows its own lock button, not the first one's unlock button.
        string second = screen.Substring(screen.LastIndexOf("[HeroPanel]"));
        Assert.Contains("(petPlane/propertyBox/unlockBtn)", second);
        Assert.DoesNotContain("(petPlane/propertyBox/lockBtn)", second);
        Assert.DoesNotContain("Error", screen);
        string[] pets = session.Saved("PetIndex").Split(',', System.StringSplitOptions.RemoveEmptyEntries);
        var saved = pets.Select(id => JsonDocument.Parse(session.Saved(id)).RootElement).ToList();
        // 3 gift pets fight and 10 grade-1 pets merge by three: 39 pets become 33.
        Assert.Equal(33, pets.Length);
        // Only the first pet, toggled through propertyBox/unlockBtn, is saved with isLock 1.
        Assert.Equal(1, saved.Count(p => p.GetProperty("isLock").GetInt32() == 1));
    }

    [Fact]
    public void TalentsUpgradedFromLevel15AndResetAndSettingsKeptInTheSave()
    {
        var session = new HostSession();
        string screen = session.Run("click intoBtn", "wait 1", "click talentLockBtn", "show", "key T", "click talentLockBtn", "click talentPlaneBtn", "click talentPlane/20001",
            "click upgradeBtn", "click upgradeBtn", "show");
        Assert.Contains("15级解锁", screen);
        // One of the two talentLockBtn clicks finds no active button; the host prints that message
        // instead of stopping.
        Assert.Contains("no active button talentLockBtn", screen);
        // Two upgrades leave 47 points. The reset below gives both back, making 49.
        Assert.Contains("talentPlane/talentCountText: 47", screen);
        Assert.Contains("talentPlane/20001/levelText: 2/5", screen);
        Assert.Matches("20001\\W+level\\W+2\\W", session.Saved("Hero1"));
        // The next start reads the talent from the save; the reset gives its points back.
        string[] parts = session.Run("click intoBtn", "wait 1", "click talentPlaneBtn", "show", "next", "click resetBtn", "show", "next",
            "click setupBtn", "click toggleSound", "click mainBtn", "show").Split("? next");
        Assert.Contains("talentPlane/20001/levelText: 2/5", parts[0]);
        Assert.Contains("talentPlane/talentCountText: 49", parts[1]);
        Assert.Contains("talentPlane/20001/levelText: 0/5", parts[1]);
        // Switching sound off is saved as JSON under Audio with isOpen false.
        Assert.Contains("\"isOpen\":false", session.Saved("Audio"));
        // Only the main panel shown after mainBtn is searched: the run can still be continued, and
        // the hero panel is no longer on screen.
        string after = parts[2].Substring(parts[2].IndexOf("[MainPanel]"));
        Assert.Contains("intoText: 继续", after);
        Assert.DoesNotContain("[HeroPanel]", after);
    }

    [Fact]
    public void LanguageAndVolumeSetInTheSettings()
    {
        var session = new HostSession();
        string screen = session.Run("click intoBtn", "wait 1", "click setupBtn", "set dropdown 1", "set sliderSound 0.2", "click propertyPlaneBtn", "show");
        // Dropdown option 1 switches the property text to English, and the slider value is saved
        // as the Audio volume.
        Assert.Contains("propertyPlane/text2: Level: <color=#FAFFAA>1</color>\nHP: ", screen);
        Assert.Contains("\"volume\":0.2", session.Saved("Audio"));
    }
}

/// <summary>Equipment made by grade and part, and its forge and salvage costs, through the game's classes in this process.</summary>
[Collection("Game in this process")]
public class EquipmentRuleTests
{
    [Fact]
    public void EquipmentByGradeAndPartAndItsForgeAndSalvageCosts()
    {
        // Index 0 is a placeholder, so mainStat[parts] lines up with parts 1 to 3.
        string[] mainStat = { "", "attack", "maxHP", "maxMP" };
        // attributes[grade] is the most properties a piece of that grade may carry, for example 1
        // for grade 1 and 7 for grade 5.
        int[] attributes = { 0, 1, 2, 3, 5, 7 };
        for (int grade = 1; grade <= 5; grade++)
        {
            for (int parts = 1; parts <= 3; parts++)
            {
                Equip equip = EquipUtils.CreateEquip(grade, parts, 10);
                Assert.Equal((grade, parts), (equip.grade, equip.parts));
                Assert.True(equip.propertyDictionary.ContainsKey(mainStat[parts]));
                Assert.InRange(equip.propertyDictionary.Count, 1, attributes[grade]);
                // Salvage material doubles with each grade: 2 << (grade − 1) gives 2, 4, 8, 16 and
                // 32 for grades 1 to 5.
                Assert.Equal(2 << (grade - 1), EquipUtils.GetEquipStuff(equip).stuff4);
            }
        }
        // Forge costs come in grade-major order: grades 1, 3 and 5, each for parts 1, 2 and 3.
        // Within a grade, part 1 costs the most, for example 180, 144, 120 at grade 5.
        Assert.Equal(new[] { 7, 6, 5, 45, 36, 30, 180, 144, 120 },
            new[] { 1, 3, 5 }.SelectMany(g => new[] { 1, 2, 3 }.Select(p => EquipUtils.GetEquipNeedStuff(g, p).stuff4)));
    }
}
