/*
 * Puts a started run into a chosen post-battle phase by rewriting its save, then resumes it with
 * the continue button and drives the panel through the host. Each test checks both the screen text
 * and the saved keys. SavedAt, Bag and Held wrap the save format: phase values are written as
 * strings or ints, and the CardSkill bag is JSON whose list items are themselves JSON strings.
 * PostwarRulesTests runs in the shared in-process game and calls the managers directly. The
 * DeviceManager rates and the artifact controller are shared state, so the artifact test removes
 * what it adds.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Xunit;

/// <summary>After a battle: gold, card skills, formulas, the artifact choice and the settlement, each
/// reached from 继续 with the phase saved as the game saves it; then the rules they rest on.</summary>
public class PostwarTests
{
    /// <summary>A started run's own save, with these values set as a later phase writes them.</summary>
    private static HostSession SavedAt(params (string key, object value)[] values)
    {
        // Starting the run first creates the save that the phase values are written over. The next
        // Run's intoBtn then continues at that phase.
        var session = new HostSession();
        session.Run("click intoBtn");
        return session.Save(values);
    }

    /// <summary>The CardSkill value of a bag holding these "id:slot" skills at level 1.</summary>
    private static string Bag(params string[] skills)
    {
        // Each skill is serialized on its own, so list holds strings. For example, "C510001:1"
        // becomes {"id":"C510001","level":1,"exp":"0","index":1,"isLock":false} stored as text.
        var list = skills.Select(s => JsonSerializer.Serialize(new { id = s.Split(':')[0], level = 1, exp = "0", index = int.Parse(s.Split(':')[1]), isLock = false }));
        return JsonSerializer.Serialize(new { list });
    }

    /// <summary>The bag's skills as saved, "id Lv.level" each.</summary>
    private static string[] Held(HostSession session)
    {
        // Each list item is a JSON string and is parsed a second time before its id and level are
        // read, giving for example "C003001 Lv.1".
        return JsonNode.Parse(session.Saved("CardSkill"))["list"].AsArray()
            .Select(s => JsonNode.Parse((string)s)).Select(s => s["id"] + " Lv." + s["level"]).ToArray();
    }

    [Fact]
    public void TheWonBattleShowsItsGoldNameAndLevel()
    {
        var session = SavedAt(("PhaseType", "Postwar"), ("PostwarSpoils", "10"), ("LastMapPhaseType", "CommonBattle"));
        string screen = session.Run("click intoBtn", "show");
        // The gold text shows the PostwarSpoils value of 10 written above.
        Assert.Contains("winTimeline/goldText: 10", screen);
        Assert.Contains("winTimeline/nameText: 小白鸡", screen);
        Assert.Contains("winTimeline/levelText: Lv. 1", screen);
    }

    [Fact]
    public void PoolCardsGoIntoAnEmptySlotFeedAHeldOneAndReplaceItForGold()
    {
        var session = SavedAt(("PhaseType", "SkillSpoilsPool"), ("PoolSkillSpoils", "C001001,1;C002001,1;C003001,1"), ("Gold", "100"));
        // The first pool card fills an empty slot, the second is fed to it through levelupBtn, and
        // the third replaces it.
        string screen = session.Run("click intoBtn", "click useBtn", "click poolSkillBox/SkillSelectImage(Clone)", "click skillSpoilsPanel/levelupBtn", "show",
            "click poolSkillBox/SkillSelectImage(Clone)", "click replaceBtn");
        Assert.DoesNotContain("Error", screen);
        Assert.Contains("skillRectBoxLeft/expText: Lv.2 Exp.0.00", screen);
        // Only the replacing card is left, at level 1.
        Assert.Equal(new[] { "C003001 Lv.1" }, Held(session));
        // Of the 100 gold, 6 is spent over these steps.
        Assert.Equal("94", session.Saved("Gold"));
        // All three pool cards were used, so the pool is saved as an empty string.
        Assert.Equal("", session.Saved("PoolSkillSpoils"));
    }

    [Fact]
    public void RerollAndDeviceLevelCostGoldAndTheExitGoesToTheFormation()
    {
        var session = SavedAt(("PhaseType", "SkillSpoilsPool"), ("PoolSkillSpoils", "C001001,1"), ("Gold", "100"));
        string screen = session.Run("click intoBtn", "click changeBtn", "click dlevelBtn", "show", "click skillSpoilsPanel/exitBtn");
        Assert.Contains("deviceLevelText: 2", screen);
        Assert.Contains("二星2%", screen);
        // Rerolling refills the pool: five separators mean six cards.
        Assert.Equal(5, session.Saved("PoolSkillSpoils").Count(c => c == ';'));
        // The reroll and the device level-up together cost 3 of the 100 gold.
        Assert.Equal("97", session.Saved("Gold"));
        Assert.Equal("2", session.Saved("DeviceLevel"));
        // The exit moves the saved phase on to the formation.
        Assert.Equal("Embattle", session.Saved("PhaseType"));
    }

    [Fact]
    public void AFormulaCombinesItsIngredientsEachTimeAndAMissingOneKeepsItShut()
    {
        // The bag holds two full sets of C510001, C510002 and C510003, the ingredients of C510101,
        // so the formula can be made twice.
        string bag = Bag("C510001:0", "C510001:1", "C510002:0", "C510003:1", "C510002:2", "C510003:3");
        var session = SavedAt(("PhaseType", "SkillSpoilsPool"), ("PoolSkillSpoils", "C001001,1"), ("CardSkill", bag));
        string slots = "skillSynthesisPanel/skillBagBox/";
        // A "#n" suffix clicks the n-th matching element, so the second round picks the copies
        // that are not yet used.
        string screen = session.Run("click intoBtn", "click skillSpoilsPanel/formulaBtn", "click canDoToggle",
            "click SkillFormulaUI(Clone)/formulaBtn", "click " + slots + "activeBox/active", "click " + slots + "passiveBox/passive",
            "click " + slots + "passiveBox/passive#2", "click synthesisPlane/enterBtn",
            "click skillSpoilsPanel/formulaBtn", "click SkillFormulaUI(Clone)/formulaBtn", "click " + slots + "activeBox/active#2",
            "click " + slots + "passiveBox/passive#3", "click " + slots + "passiveBox/passive#4", "click synthesisPlane/enterBtn",
            "click skillSpoilsPanel/formulaBtn", "click canDoToggle", "click SkillFormulaUI(Clone)/formulaBtn",
            "click " + slots + "activeBox/active", "show");
        Assert.DoesNotContain("no active", screen);
        // On the third round the ingredients are gone, so the confirm button is shown switched
        // off.
        Assert.Contains("(synthesisPlane/enterBtn) off", screen);
        // Both crafted skills are held at level 2, and all six ingredients are consumed.
        Assert.Equal(new[] { "C510101 Lv.2", "C510101 Lv.2" }, Held(session));
    }

    [Fact]
    public void AnArtifactIsChosenAfterAnEliteFloor()
    {
        var session = SavedAt(("PhaseType", "SelectArtifactCard"), ("SceneLevel", "ELITE"));
        string screen = session.Run("click intoBtn", "show", "click itemObject(Clone)/selectBtn#2", "click selectTreasurePlane/enterBtn");
        Assert.Contains("titleText: 选择一个神器", screen);
        Assert.Contains("expText: 解锁神器，战斗中将会出现", screen);
        // Reward records are joined by "&SkillSaveData&". Element 1 is the second offer, and its
        // id comes before the first comma, which matches the second select button clicked.
        string second = session.Saved("ArtifactSkillReward").Split("&SkillSaveData&")[1].Split(',')[0];
        Assert.Contains(second, session.Saved("ArtifactSkill"));
        Assert.Equal("Embattle", session.Saved("PhaseType"));
    }

    [Fact]
    public void TheSettlementAdOfferAddsHalfTheStonesWhenWatchedAndNoneWhenClosed()
    {
        var watched = SavedAt(("PhaseType", "WarSettle"), ("WarSettle", "dead"), ("MissionLevel", 20));
        string screen = watched.Run("click intoBtn", "click settlePanel/exitBtn", "show", "click advertisementPanel/button", "wait 1",
            "click advertisementPanel/button", "show");
        // A death settlement at MissionLevel 20 gives 7 soul stones.
        Assert.Contains("soulStoneText: 7", screen);
        // Watching the ad adds 3, half of 7 rounded down, so the save holds 10.
        Assert.Contains("rewardText: 额外获得: <color=#FF2200>3</color>", screen);
        Assert.Contains("[MainPanel]", screen.Substring(screen.LastIndexOf("[AlertPanel]")));
        Assert.Equal("10", watched.Saved("SoulStone"));
        var closed = SavedAt(("PhaseType", "WarSettle"), ("WarSettle", "dead"), ("MissionLevel", 20));
        closed.Run("click intoBtn", "click settlePanel/exitBtn", "click advertisementPanel/exitBtn");
        // Closing the offer keeps only the base 7, resets MissionLevel to 1 and leaves a fresh
        // start on the main menu.
        Assert.Equal("7", closed.Saved("SoulStone"));
        Assert.Equal("1", closed.Saved("MissionLevel"));
        Assert.Contains("intoText: 开始", closed.Run("show"));
    }
}

/// <summary>The rules of the card draft and the formulas: draw odds by device level, formula matching, levels by fed exp, artifact draws.</summary>
[Collection("Game in this process")]
public class PostwarRulesTests
{
    [Fact]
    public void TheDeviceLevelOpensHigherGradesAndThePoolDrawsFromThem()
    {
        // ChanceLevel sets the static rates that GetRandomSkill1 reads. At level 1, only grades 1
        // and 2 have any chance.
        DeviceManager.ChanceLevel(1);
        Assert.Equal(new[] { 0.99f, 0.01f, 0f, 0f, 0f }, new[] { DeviceManager.rate1, DeviceManager.rate2, DeviceManager.rate3, DeviceManager.rate4, DeviceManager.rate5 });
        Assert.All(Enumerable.Range(0, 200).Select(i => SkillManager.GetRandomSkill1()), s => Assert.InRange(s.grade, 1, 2));
        DeviceManager.ChanceLevel(100);
        Assert.Equal(0f, DeviceManager.rate1 + DeviceManager.rate2);
        // At level 100 the rates move wholly to grades 3 to 5. The sum is compared to three
        // decimal places because of float rounding.
        Assert.Equal(1f, DeviceManager.rate3 + DeviceManager.rate4 + DeviceManager.rate5, 3);
        Assert.All(Enumerable.Range(0, 200).Select(i => SkillManager.GetRandomSkill1()), s => Assert.InRange(s.grade, 3, 5));
    }

    [Fact]
    public void AFormulaMatchesItsIngredientsInAnyOrderButCountsCopies()
    {
        var skills = new[] { "C510003", "C510001", "C510002" }.Select(id => SkillManager.GetSkill(id)).ToList();
        // The ingredients match the formula in any order.
        Assert.Equal("C510101", SkillManager.GetSkillFormula(skills).skill.id);
        skills[0] = SkillManager.GetSkill("C510001");
        // Replacing C510003 with a second C510001 keeps the count but breaks the match, and one
        // ingredient alone matches nothing.
        Assert.Null(SkillManager.GetSkillFormula(skills));
        Assert.Null(SkillManager.GetSkillFormula(skills.Take(1).ToList()));
    }

    [Fact]
    public void FedExpRaisesTheLevelOverSeveralLevelsByTheGrade()
    {
        Skill fed = SkillManager.GetSkill("C001002", 3);
        // C001002, created with 3 as its second argument, provides 8 exp when fed.
        Assert.Equal(8, (int)fed.provideExp);
        Skill grade1 = SkillManager.GetSkill("C001001");
        grade1.AddExp(fed.provideExp);
        // The same 8 exp takes the grade-1 skill to level 3 with 2 exp left, but the grade-2 skill
        // only to level 2 with 4 left.
        Assert.Equal((3, 2), (grade1.level, (int)grade1.exp));
        Skill grade2 = SkillManager.GetSkill("C510002");
        grade2.AddExp(fed.provideExp);
        Assert.Equal((2, 4), (grade2.level, (int)grade2.exp));
    }

    [Fact]
    public void ArtifactDrawsLeaveOutHeldAndLockedOnesAndDrawAgainPastHeldOnes()
    {
        PlayerManager pm = Singleton<PlayerManager>.Instance;
        // Picks a grade-2 artifact that the account has not unlocked.
        string locked = SkillManager.artifact2List.First(id => !Singleton<AccountManager>.Instance.HasUnlockSkill(id));
        // Holding every grade-1 artifact leaves nothing of grade 1 to draw below.
        var held = SkillManager.artifact1List.Select(id => pm.skillArtifactController.AddSkill(id)).ToList();
        try
        {
            Assert.Empty(SkillManager.GetCanUseArtifactList(SkillManager.artifact1List));
            Assert.Empty(SkillManager.GetCanUseArtifactList(new System.Collections.Generic.List<string> { locked }));
            // Grade 1 is all held, so each reward is drawn again until it is of grade 2.
            var rewards = SkillManager.GetSkillReward(SkillManager.GetArtifactReward(1, 10));
            // Ten rewards are requested and ten come back, all of grade 2.
            Assert.Equal(10, rewards.Count);
            Assert.All(rewards, r => Assert.Contains(r.id, SkillManager.artifact2List));
        }
        finally
        {
            // The controller belongs to the shared singleton, so the held artifacts are removed
            // even when an assertion fails. This keeps the later tests in the collection
            // unaffected.
            held.ForEach(s => pm.skillArtifactController.RemoveSkill(s));
        }
    }
}
