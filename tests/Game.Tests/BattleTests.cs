using Xunit;

/// <summary>The battle, started from the map in the host as a player starts it.</summary>
public class BattleTests
{
    [Fact]
    public void AMapBattleStartsItsMissionAndTheBattlePanelBuysLevelsAndRestartsAsAFarm()
    {
        var session = new HostSession();
        string start = session.Run("click intoBtn", "wait 1", "click petBattlePanel/exitBtn", "wait 1", "click battleSceneBtn(Clone)", "show");
        Assert.All(new[] { "SceneManager/missionEffect: 1", "missionText: 1", "hpText: 621/621(+1)", "mpText: 200/200(+2)", "expText: 0/124" }, text => Assert.Contains(text, start));
        Assert.Equal("CommonBattle", session.Saved("PhaseType"));
        Assert.Equal("1", session.Saved("BattleGuide"));

        // The next start continues the battle, with no guide pausing it.
        string battle = session.Run("click intoBtn", "wait 0.1", "key G", "click battleUIPanel/levelupBtn", "show", "click battleUIPanel/exitBtn", "wait 2.5", "show");
        Assert.All(new[] { "levelText: 2", "expText: 0/228", "levelupNeedText: 228", "countdownText: 18" }, text => Assert.Contains(text, battle));
        Assert.Equal("9999866", session.Saved("Gold"));
        Assert.Contains("\"level\":2,\"exp\":\"0\"", session.Saved("Hero1"));
    }
}
