/*
 * Checks the main menu by starting the host on a fresh save and reading what it prints. A second
 * session on the same save folder shows what persists between starts. Developer keys grant
 * resources, levels, pets and equipment. HostSession.Save seeds a highest floor before the first
 * start.
 */
using Xunit;

/// <summary>The main menu's jobs, run from the start in the host as a player runs them.</summary>
public class MainMenuTests
{
    [Fact]
    public void StartOpensTheMainPanelWithTheTopBar()
    {
        string screen = new HostSession().Run("show");
        Assert.Contains("[MainPanel]", screen);
        Assert.Contains("intoText: 开始", screen);
        Assert.Contains("levelText: 最高到达1层", screen);
        Assert.Contains("versionText: 1.2.4", screen);
        Assert.Contains("soulText: 0", screen);
    }

    [Fact]
    public void DeveloperKeysGrantResourcesThatASecondRunResumes()
    {
        var session = new HostSession();
        string first = session.Run("key S", "key G", "show");
        Assert.Contains("soulText: 99999", first);
        Assert.Contains("goldText: 9.99e6", first);
        // A second Run starts a new host process on the same folder, so the matching values prove
        // the grant was written to the save.
        string second = session.Run("show");
        Assert.Contains("soulText: 99999", second);
        Assert.Contains("goldText: 9.99e6", second);
    }

    [Fact]
    public void AStartedRunContinuesOnTheNextStart()
    {
        var session = new HostSession();
        string first = session.Run("click intoBtn", "wait 1", "show");
        Assert.DoesNotContain("Error", first);
        // A newly started run shows three battle pets out of five places.
        Assert.Contains("battlePetCountText: 3/5", first);
        string screen = session.Run("show", "click intoBtn", "show");
        Assert.Contains("intoText: 继续", screen);
        Assert.Contains("(agBtn)", screen);
        // After continuing, the pet battle panel appears after the last hero panel heading.
        Assert.Contains("[PetBattlePanel]", screen.Substring(screen.LastIndexOf("[HeroPanel]")));
    }

    [Fact]
    public void AbandoningTheRunSettlesItThenStartsANewOne()
    {
        var session = new HostSession();
        session.Run("click intoBtn");
        // The first session only starts a run. The second abandons it with agBtn, and it settles
        // after one day with no stones.
        string screen = session.Run("click agBtn", "show", "click settlePanel/exitBtn", "wait 1", "show");
        Assert.Contains("[SettlePanel]", screen);
        Assert.Contains("missionText: 抵御了1天", screen);
        Assert.Contains("soulStoneText: 0", screen);
        Assert.Contains("[InheritPetPanel]", screen.Substring(screen.LastIndexOf("[AlertPanel]")));
    }

    [Fact]
    public void DeveloperKeysGrantLevelsPetsEquipmentAndAbility()
    {
        var session = new HostSession();
        session.Run("key T", "key J", "key K", "key E");
        // After key T, the hero is no longer saved at level 1.
        Assert.DoesNotContain("\"level\":1,", session.Saved("Hero1"));
        Assert.True(session.Saved("PetIndex").Split(',', System.StringSplitOptions.RemoveEmptyEntries).Length >= 3);
        // Key E pressed once yields exactly three pieces of equipment.
        Assert.Equal(3, session.Saved("EquipIndex").Split(',', System.StringSplitOptions.RemoveEmptyEntries).Length);
        Assert.Contains("A10003", session.Saved("AbilitySkill"));
    }

    [Fact]
    public void KeyPWipesTheSave()
    {
        var session = new HostSession();
        session.Run("key S", "key P");
        Assert.Contains("soulText: 0", session.Run("show"));
    }

    [Fact]
    public void BrowsingFloorsStaysWithinTheHighestFloor()
    {
        string screen = new HostSession().Run("click rightBtn", "show");
        Assert.Contains("selectLevelText: 1", screen);
        string saved = new HostSession().Save(("HighestProgress", 23)).Run("click rightBtn", "show", "click rightBtn", "show");
        // Splitting gives one more part than there are matches, so two matches mean both shows
        // read floor 21: the second right click does not go past it.
        Assert.Equal(2, saved.Split("selectLevelText: 21").Length - 1);
    }
}
