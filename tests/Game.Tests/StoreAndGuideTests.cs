/*
 * Tests the soul-stone store, the hero panel's box tab, the handbook, the first-time guides, the
 * toasts and confirm box, and the damage meter through a HostSession. Parts splits one long
 * command run into pieces at each echoed unknown command next. Resave edits the saved
 * PlayerPrefs.json text between runs to reach states no command reaches. StoreRuleTests instead
 * calls TreasureManager and AccountManager directly. It removes the box's unlocks from copies it
 * restores in a finally block, then checks what the box draws and costs as unlocks are added.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The soul-stone store's rules, the handbook, the first-time guides, the alerts, the damage meter and the language table.</summary>
public class StoreAndGuideTests
{
    /// <summary>Runs the commands; an unknown command ("next") echoes as "? next", which splits the output into the parts between.</summary>
    private static string[] Parts(HostSession game, params string[] commands)
    {
        // Splitting gives one more part than there are next commands: two nexts yield parts 0 to
        // 2.
        return game.Run(commands).Split("? next");
    }

    /// <summary>Changes the save between two sessions, as a game left in another state would have saved it.</summary>
    private static void Resave(HostSession game, string from, string to)
    {
        string file = Path.Combine(game.SaveFolder, "PlayerPrefs.json");
        // Every occurrence of from in the whole file is replaced; if from is absent, the file is
        // written back unchanged.
        File.WriteAllText(file, File.ReadAllText(file).Replace(from, to));
    }

    [Fact]
    public void StoreSellsUnlocksForSoulStonesAtAGrowingPriceAndSavesThem()
    {
        // Stones for two unlocks: 5, then 6.
        var game = new HostSession().Save(("SoulStone", 11));
        // The first unlock at 5 leaves 6 stones and raises the box to price 6 with count 1. The
        // second spends those 6 and leaves 0, so the next price can't be met.
        string[] parts = Parts(game, "click storeBtn", "click box1/button", "click box1/enterBtn", "click itemObject(Clone)/selectBtn#2", "click storePlane/1/enterBtn", "show", "next",
            "click box1/button", "click box1/enterBtn", "click storePlane/1/enterBtn", "click box1/button", "show", "next", "click storePanel/exitBtn", "show");
        Assert.Contains("storePlane/box1/needText: <color=#000000>6</color>\n  storePlane/box1/countText: 1 / ", parts[0]);
        Assert.Contains("storePlane/soulText: 6", parts[0]);
        // Too few stones left: the chosen box offers only cancel.
        Assert.Contains("(storePlane/box1/cancelBtn)\n  storePlane/box1/needText: <color=#ff0000>", parts[1]);
        Assert.DoesNotContain("box1/enterBtn", parts[1]);
        // After the store's exitBtn its panel is gone. Reopening shows count 2, so both unlocks
        // were saved.
        Assert.DoesNotContain("[StorePanel]", parts[2]);
        Assert.Equal("0", game.Saved("SoulStone"));
        Assert.Contains("storePlane/box1/countText: 2 / ", game.Run("click storeBtn", "show"));
    }

    [Fact]
    public void TheHeroPanelsBoxTabBuysAsTheStoreDoes()
    {
        var game = new HostSession().Save(("SoulStone", 11));
        // The first box through the hero panel's tab costs 5 as well: 11 minus 5 leaves 6, both
        // shown and saved, and the box text reports what was unlocked.
        string shown = game.Run("click intoBtn", "wait 1", "click luckDrawPlaneBtn", "click luckDrawPlane/box1/button", "click luckDrawPlane/box1/enterBtn",
            "click luckDrawPlane/1/itemBox/itemObject(Clone)/selectBtn", "click luckDrawPlane/1/enterBtn", "show");
        Assert.Contains("luckDrawPlane/soulText: 6", shown);
        Assert.Matches("box/text: 解锁了.+", shown);
        Assert.Equal("6", game.Saved("SoulStone"));
    }

    [Fact]
    public void HandbookShowsEachTabsEntries()
    {
        string[] parts = Parts(new HostSession(), "click handbookBtn", "click boxAbility/content/SkillSelectImage(Clone)", "show", "next",
            "click handbookBox/togglePet", "click boxPet/content/PetImageFrame(Clone)", "show");
        // The ability tab is checked by default and no eyes tab is offered; on a fresh save an
        // ability's name ends with 0 over a number.
        Assert.Contains("[x] handbookBox/toggleAbility", parts[0]);
        Assert.DoesNotContain("toggleEyes", parts[0]);
        Assert.Matches(@"skillPropertyBox/cardNameText: .+ \(0 / \d+\)", parts[0]);
        Assert.Matches("petPropertyBox/petNameText: .+", parts[1]);
    }

    [Fact]
    public void FirstBattleAndFirstCardDraftPauseForTheirGuidesOnce()
    {
        var game = new HostSession();
        // The first battle of a fresh save pauses for its guide and saves BattleGuide as 1, while
        // the draft guide's flag stays unset.
        Assert.Contains("(paused)", game.Run("click intoBtn", "wait 1", "click petBattlePanel/exitBtn", "wait 1", "click battleSceneBtn(Clone)", "wait 1", "show"));
        Assert.Equal("1", game.Saved("BattleGuide"));
        Assert.Null(game.Saved("SkillSpoilsGuide"));
        // The novice guide goes no further than its flags, which the first start saves as 0.
        Assert.Equal("0", game.Saved("openHero"));
        // The battle again, from 继续: no guide.
        Assert.DoesNotContain("(paused)", game.Run("click intoBtn", "wait 1", "show"));
        // The saved phase is switched from the battle to the draft pool, so continuing opens the
        // draft and pauses once for its guide, which saves SkillSpoilsGuide.
        Resave(game, "\"PhaseType\":\"CommonBattle\"", "\"PhaseType\":\"SkillSpoilsPool\"");
        string draft = game.Run("click intoBtn", "wait 1", "show");
        Assert.Contains("(paused)", draft);
        Assert.Contains("[SkillSpoilsPanel]", draft);
        Assert.Equal("1", game.Saved("SkillSpoilsGuide"));
    }

    [Fact]
    public void ToastsRiseAndGoAndTheConfirmBoxActsOnYesOnly()
    {
        var game = new HostSession();
        // The toast from the locked talent button is in the first part and gone after waiting 1.1
        // seconds.
        string[] toast = Parts(game, "click intoBtn", "wait 1", "key E", "key E", "click talentLockBtn", "show", "next", "wait 1.1", "show");
        Assert.Contains("alertText(Clone)/text: 15级解锁", toast[0]);
        Assert.DoesNotContain("15级解锁", toast[1]);
        // The grade 5 equips of key E (the first three worn) as grade 4, which the bulk sale asks about.
        Resave(game, "\\\"grade\\\":5", "\\\"grade\\\":4");
        // The first sellBtn4 only asks. Cancel closes the box and all six equips stay, while a
        // second sellBtn4 confirmed with enterBtn sells three, leaving three in the list and in
        // EquipIndex.
        string[] parts = Parts(game, "click intoBtn", "wait 1", "click equipPlaneBtn", "click sellBtn4", "show", "next", "click alertPanel/box/cancelBtn", "show", "next",
            "click sellBtn4", "click alertPanel/box/enterBtn", "show");
        Assert.Contains("box/text: 确认出售", parts[0]);
        Assert.Contains("(box/cancelBtn)", parts[0]);
        Assert.DoesNotContain("确认出售", parts[1]);
        Assert.Equal(6, parts[1].Split("equipPlaneData(Clone)/text").Length - 1);
        Assert.DoesNotContain("确认出售", parts[2]);
        Assert.Equal(3, parts[2].Split("equipPlaneData(Clone)/text").Length - 1);
        Assert.Equal(3, game.Saved("EquipIndex").Split(',', System.StringSplitOptions.RemoveEmptyEntries).Length);
    }

    [Fact]
    public void DamageMeterTogglesOnDAndTextsLookedUpByKeyAreThere()
    {
        // The first press of key D opens the meter and the second closes it.
        string[] parts = Parts(new HostSession(), "click intoBtn", "wait 1", "click propertyPlaneBtn", "key D", "show", "next", "key D", "show");
        Assert.Contains("[DpsPanel]", parts[0]);
        Assert.DoesNotContain("[DpsPanel]", parts[1]);
        string stats = parts[0].Substring(parts[0].IndexOf("propertyPlane/text2: "));
        Assert.StartsWith("propertyPlane/text2: 等级: ", stats);
        Assert.Contains("\n冷却缩减: ", stats);
        // Each stat line must have a label, so no line may start with ": ".
        Assert.DoesNotContain("\n: ", stats);
    }
}

/// <summary>The store's box (id "1" of the config), through the game's classes in this process.</summary>
[Collection("Game in this process")]
public class StoreRuleTests
{
    [Fact]
    public void StoreBoxDrawsWhatIsStillToUnlockAndItsPriceGrowsWithWhatIsOwned()
    {
        TreasureManager.TreasureData box = Singleton<TreasureManager>.Instance.GetData("1");
        TreasureManager tm = Singleton<TreasureManager>.Instance;
        AccountManager am = Singleton<AccountManager>.Instance;
        // The lists are copied before they are changed, and the finally block puts the copies back
        // even when an assertion fails, so the collection's other tests see the old unlocks.
        var skills = new Dictionary<string, int>(am.unlockSkillList);
        var pets = new List<string>(am.unlockPetList);
        try
        {
            // Removing every box skill and pet leaves nothing of the box owned, and the price is
            // then 5.
            string[] skillIds = box.ability.Concat(box.artifact).Concat(box.card).ToArray();
            foreach (string id in skillIds)
            {
                am.unlockSkillList.Remove(id);
            }
            am.unlockPetList.RemoveAll(box.pet.Contains);
            Assert.Equal(5, am.abilityUnlockGold("1"));
            // A draw gives three ids, each a box skill id or a box pet id with PET before it.
            List<string> drawn = tm.GetBuyData("1");
            Assert.Equal(3, drawn.Count);
            Assert.All(drawn, id => Assert.Contains(id, skillIds.Concat(box.pet.Select(p => "PET" + p))));
            // One ability at level 3 plus one pet make the current count 4, and the price rises to
            // 6.
            am.AddUnlockSkill(box.ability[0], 3);
            am.AddUnlockPet(box.pet[0]);
            Assert.Equal(4, tm.GetCountCurrent(box));
            Assert.Equal(6, am.abilityUnlockGold("1"));
            // Forty more cards at level 1 raise the price from 6 to 12.
            foreach (string id in box.card.Take(40))
            {
                am.AddUnlockSkill(id, 1);
            }
            Assert.Equal(12, am.abilityUnlockGold("1"));
            // Every skill unlocked to its chest level (a card or artifact once) and every pet but one: only that pet is left, drawn once.
            foreach (string id in skillIds)
            {
                // Each skill is set to its chestLevel from SkillManager's table, the highest the
                // box unlocks.
                am.unlockSkillList[id] = SkillManager.skillDictionary[id].chestLevel;
            }
            // All pets but the first are added and the first removed, so only that pet is left to
            // draw; once it is added, nothing is drawn and the current count equals the box's
            // maximum.
            am.unlockPetList.AddRange(box.pet.Skip(1));
            am.unlockPetList.Remove(box.pet[0]);
            Assert.Equal(new[] { "PET" + box.pet[0] }, tm.GetBuyData("1"));
            am.AddUnlockPet(box.pet[0]);
            Assert.Empty(tm.GetBuyData("1"));
            Assert.Equal(tm.GetCountMax(box), tm.GetCountCurrent(box));
        }
        finally
        {
            am.unlockSkillList = skills;
            am.unlockPetList = pets;
        }
    }
}
