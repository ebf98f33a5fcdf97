/*
 * Drives the game through a HostSession, which runs click, key, drag, wait and show commands and
 * returns the screen text, and whose Save and Saved write and read saved keys. RunTests sets up
 * states by saving a phase and map slots through AtMap. It then checks two things: that each panel
 * resumes when the main panel's intoBtn is clicked again, and that the saved keys change as a
 * played run would change them. MapRuleTests skips the host and calls the MissionManager and
 * MapManager singletons directly. It sets missionProgress and puts the old value back after its
 * loop.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

/// <summary>A run from the main panel to the map and its encounters, in the host as a player plays it.</summary>
public class RunTests
{
    /// <summary>A run stopped on the map with these slots; with pets, started from the main panel first (the gift pets).</summary>
    private static HostSession AtMap(string slots, bool pets = false)
    {
        var session = new HostSession();
        if (pets)
        {
            // These clicks run before the Save below, so the phase and slots saved there are
            // written last, over whatever state the first start leaves.
            session.Run("click intoBtn", "click petBattlePanel/exitBtn");
        }
        // Save hands back the session itself, so the result can be returned directly; the next
        // intoBtn click opens the map with exactly these slots.
        return session.Save(("PhaseType", "Map"), ("PrewarMap", slots));
    }

    private static int Count(string list)
    {
        // Empty entries from a leading or trailing comma are dropped, so "a,b," counts 2 and an
        // empty string counts 0.
        return list.Split(',', System.StringSplitOptions.RemoveEmptyEntries).Length;
    }

    [Fact]
    public void SkillsAndPetsCarryOverIntoTheNextRunAndEachStepResumes()
    {
        var session = new HostSession();
        session.Run("click intoBtn");
        // Doubled braces are literal braces for string.Format, so {0} id, {1} level and {2} index
        // are the only holes; each row comes out JSON-escaped, to sit as a string inside the list.
        string skill = "{{\\\"id\\\":\\\"{0}\\\",\\\"level\\\":{1},\\\"exp\\\":\\\"0\\\",\\\"index\\\":{2},\\\"isLock\\\":false}}";
        // Three kept with the ability A10301 at level 2: two passives and an active, each row numbered from 0.
        session.Save(("CardSkill", "{\"list\":[\"" + string.Format(skill, "C018102", 1, 0) + "\",\"" + string.Format(skill, "C517002", 2, 1) + "\",\""
            + string.Format(skill, "C002001", 1, 2) + "\",\"" + string.Format(skill, "C512001", 1, 0) + "\"]}"),
            ("AbilitySkill", "{\"list\":[\"" + string.Format(skill, "A10301", 2, 0) + "\"]}"));
        // The gift pets grown to level 5 in the run that ends.
        session.Save(session.Saved("PetIndex").Split(',', System.StringSplitOptions.RemoveEmptyEntries).Select(id => (id, (object)session.Saved(id).Replace("\"level\":1", "\"level\":5"))).ToArray());
        // Ending the run through agBtn and the settle panel leads to the carry-over step; the 3 in
        // this text matches the 0 / 3 selection count checked below.
        Assert.Contains("expText: 你可以保留3个已解锁的技能", session.Run("click agBtn", "click settlePanel/exitBtn", "wait 1", "show"));
        // Before any pick the count reads 0 of 3, and a locked row shows (未解锁).
        string locked = session.Run("click intoBtn", "click passive", "show");
        Assert.Contains("(未解锁)", locked);
        Assert.Contains("selectText: 0 / 3", locked);
        // Picks the second and third passive and the active, leaving out the first passive
        // C018102; no step may print Error.
        Assert.DoesNotContain("Error", session.Run("click intoBtn", "click passive#2", "click passive#3", "click active", "click inheritSkillPanel/exitBtn", "wait 1"));
        // Kept rows are renumbered from 0 per kind: the passives C517002 and C002001 were saved at
        // index 1 and 2 and come back as 0 and 1, while the active C512001 stays 0. Each list
        // entry is itself a JSON string, hence the second parse.
        Assert.Equal(new[] { "C517002:0", "C002001:1", "C512001:0" }, JsonNode.Parse(session.Saved("CardSkill"))["list"].AsArray()
            .Select(s => JsonNode.Parse((string)s)).Select(s => s["id"] + ":" + s["index"]));
        Assert.Equal("InheritPet", session.Saved("PhaseType"));
        // One gift pet picked on the carry-over panel gives 1 of 1; after leaving, the battle
        // count reads 3/5.
        string pets = session.Run("click intoBtn", "click PetImageFrame(Clone)", "show", "click inheritPetPanel/exitBtn", "wait 1", "show");
        Assert.Contains("selectText: 1 / 1", pets);
        Assert.Contains("battlePetCountText: 3/5", pets);
        // Every pet was raised to level 5 before the run ended, yet each saved pet reads level 1
        // again, so carried pets restart at level 1.
        Assert.Equal(4, Count(session.Saved("PetIndex")));
        Assert.All(session.Saved("PetIndex").Split(',', System.StringSplitOptions.RemoveEmptyEntries), id => Assert.Contains("\"level\":1,", session.Saved(id)));
    }

    [Fact]
    public void FormationFillsUpToTheLimitThenTheMapResumesAndStartsAnEncounter()
    {
        var session = new HostSession();
        // Drags into row 1 fill the battle up to the 5-slot limit, after which the full message
        // appears; dragging the pet at row 3, slot 3 back to the scroll list frees a slot, giving
        // 4/5.
        string screen = session.Run("click intoBtn", "key J", "drag petBox/PetImageFrame(Clone) petBattleRow1/1", "drag petBox/PetImageFrame(Clone) petBattleRow1/2", "show",
            "drag petBox/PetImageFrame(Clone) petBattleRow1/4", "drag petBattleRow3/3 scrollRect", "show", "click petBattlePanel/exitBtn", "show");
        Assert.Contains("battlePetCountText: 5/5", screen);
        Assert.Contains("出战宠物已满", screen);
        Assert.Contains("battlePetCountText: 4/5", screen);
        // Only the text after the last [MapPanel] header is checked, which is the map shown after
        // the pet panel exits.
        string map = screen.Substring(screen.LastIndexOf("[MapPanel]"));
        Assert.Contains("currentMapLevelText: 第1关", map);
        // Each map slot prints as an indented (box/...) button line.
        string[] slots = map.Split('\n').Where(l => l.StartsWith("  (box/")).ToArray();
        Assert.Equal(6, slots.Length);
        // Reopening must redraw the same six slots rather than draw new ones. Clicking the battle
        // slot then saves CommonBattle both as the phase and as the last map phase.
        string resumed = session.Run("click intoBtn", "show", "click battleSceneBtn(Clone)");
        Assert.Equal(slots, resumed.Split('\n').Where(l => l.StartsWith("  (box/")).ToArray());
        Assert.Equal("CommonBattle", session.Saved("PhaseType"));
        Assert.Equal("CommonBattle", session.Saved("LastMapPhaseType"));
    }

    [Fact]
    public void OracleResumesThenAPickPaysAddsItsEyeSkillAndGoesOn()
    {
        var session = AtMap("Eyes", true);
        Assert.Contains("<color=#FF000D>支付", session.Run("click intoBtn", "click eyesBtn(Clone)", "show"));
        string screen = session.Run("click intoBtn", "show", "key G", "click btnObject(Clone)#2", "show", "click eyesPanel/exitBtn", "wait 1", "show");
        // The last EyesPanel screen, after the pick, still offers its exitBtn to leave.
        Assert.Contains("(exitBtn)", screen.Substring(screen.LastIndexOf("[EyesPanel]")));
        // The second option's skill stays as an eye skill in the altar and stone events; the others' are used at once.
        Assert.Equal(screen.Contains("元素祭坛") || screen.Contains("石碑"), session.Saved("EyeSkill").Contains("E1"));
        // Either the gold is no longer 9999990 or PetIndex is down to two pets, so a pick paid in
        // gold and one paid in pets both pass.
        Assert.True(session.Saved("Gold") != "9999990" || Count(session.Saved("PetIndex")) == 2);
        // The wishing well's pick leaves card skills to take first.
        Assert.Contains(session.Saved("PhaseType"), new[] { "Embattle", "SkillSpoilsTode" });
        // Leaving the event moves MissionLevel on to 2.
        Assert.Equal("2", session.Saved("MissionLevel"));
    }

    [Fact]
    public void ShopsSellForGoldMarkTheItemSoldAndResume()
    {
        var session = AtMap("SkillShop");
        string poor = session.Run("click intoBtn", "click skillShopBtn(Clone)", "show", "click buyBtn", "show", "key G", "click buyBtn", "click shopPlane/enterBtn");
        // The plane to buy from opens on a pick.
        Assert.DoesNotContain("shopPlane", poor.Remove(poor.LastIndexOf("[ShopPanel]")));
        Assert.Contains("shopPlane/goldText: 花费", poor);
        Assert.DoesNotContain("(shopPlane/enterBtn)", poor);
        Assert.Contains("\\\"sell\\\":true", session.Saved("ShopItemCode"));
        string todo = session.Saved("TodoSkillSpoils");
        Assert.NotEmpty(todo);
        Assert.NotEqual("9999990", session.Saved("Gold"));
        string resumed = session.Run("click intoBtn", "show", "click shopPanel/exitBtn", "wait 1", "show");
        Assert.Equal(9, resumed.Split("itemGold").Length - 1);
        Assert.Contains("[SkillSpoilsPanel]", resumed);
        Assert.Equal(todo, session.Saved("TodoSkillSpoils"));

        // Gold equal to the price buys the pet.
        var pets = AtMap("PetShop");
        pets.Run("click intoBtn", "key T", "click petShopBtn(Clone)");
        // Gold is set to the digits that follow gold and any non-word characters in the offer's
        // code, so buying leaves exactly 0.
        pets.Save(("Gold", System.Text.RegularExpressions.Regex.Match(pets.Saved("ShopItemCode"), "gold\\W+(\\d+)").Groups[1].Value));
        // The level digits sit exactly five non-word characters after level in the stored code.
        string level = System.Text.RegularExpressions.Regex.Match(pets.Saved("ShopItemCode"), "level\\W{5}(\\d+)").Groups[1].Value;
        pets.Run("click intoBtn", "click buyBtn", "click shopPlane/enterBtn", "click shopPanel/exitBtn");
        // Without the gift pets, the bought pet is PetIndex's only entry, and its id, with the
        // comma trimmed, is the save key of its data.
        Assert.Equal(1, Count(pets.Saved("PetIndex")));
        // The pet comes at the level in the offer's code, the hero's when the shop opened.
        Assert.NotEqual("1", level);
        Assert.Contains("\"level\":" + level + ",", pets.Saved(pets.Saved("PetIndex").Trim(',')));
        Assert.Equal("0", pets.Saved("Gold"));
        Assert.Equal("2", pets.Saved("MissionLevel"));
    }

    [Fact]
    public void PetAltarResumesAndMergesThreePetsOfAGradeIntoOneOfTheNext()
    {
        var session = AtMap("PetSynthesis", true);
        session.Run("click intoBtn", "click petBtn(Clone)");
        // selectBtn fills the altar to 3 of 3, synthesisEnterBtn merges the pets, and leaving
        // shows the pet battle panel after the hero panel.
        string screen = session.Run("click intoBtn", "click selectBtn", "show", "click synthesisEnterBtn", "click petSynthesisPanel/exitBtn", "wait 1", "show");
        Assert.Contains("synthesisText: 3 / 3", screen);
        Assert.Contains("[PetBattlePanel]", screen.Substring(screen.LastIndexOf("[HeroPanel]")));
        string[] index = session.Saved("PetIndex").Split(',', System.StringSplitOptions.RemoveEmptyEntries);
        // The three gift pets merge into one, whose petId must be one of the three accepted ids.
        Assert.Single(index);
        Assert.Matches("\"petId\":\"(409|365|299)\"", session.Saved(index[0]));
        Assert.Equal("2", session.Saved("MissionLevel"));
    }
}

/// <summary>The map's slots per floor, drawn by the game's MapManager in this process.</summary>
[Collection("Game in this process")]
public class MapRuleTests
{
    [Fact]
    public void MapDrawsSixSlotsAndABossAloneOnEveryTenthFloor()
    {
        // The singleton's progress is shared with the collection's other tests, so its value is
        // kept here and put back at the end.
        int progress = MonoSingleton<MissionManager>.Instance.missionProgress;
        // At progress 20 the selection is the boss alone.
        MonoSingleton<MissionManager>.Instance.missionProgress = 20;
        Assert.Equal("BossScene", MonoSingleton<MapManager>.Instance.GetSelectMission());
        // At progress 7, fifty random draws each must give six slots, at least one battle and no
        // boss.
        MonoSingleton<MissionManager>.Instance.missionProgress = 7;
        for (int i = 0; i < 50; i++)
        {
            var slots = MonoSingleton<MapManager>.Instance.DecodeSelectMission(MonoSingleton<MapManager>.Instance.GetSelectMission());
            Assert.Equal(6, slots.Length);
            Assert.Contains(MapManager.MissionType.BattleScene, slots);
            Assert.DoesNotContain(MapManager.MissionType.BossScene, slots);
            // Equal plain and distinct counts of non-battle slots mean that only battle may
            // repeat: Battle, Battle, Shop, Eyes, Pet, Altar gives 4 and 4.
            Assert.Equal(slots.Count(s => s != MapManager.MissionType.BattleScene), slots.Where(s => s != MapManager.MissionType.BattleScene).Distinct().Count());
        }
        MonoSingleton<MissionManager>.Instance.missionProgress = progress;
    }
}
