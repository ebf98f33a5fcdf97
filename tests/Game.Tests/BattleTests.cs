using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Xml;
using UnityEngine;
using Xunit;

/// <summary>The battle, started from the map in the host as a player starts it.</summary>
public class BattleTests
{
    [Fact]
    public void AMapBattleIsWonByTheHerosBallsAsHeSlidesAndItsGoldLeadsToTheCardPool()
    {
        var session = new HostSession();
        // The hero slides across the field and back, so that his balls reach each monster, and waits at
        // the right edge, where the slimes' young gather; an unknown command ("next") echoes as "? next",
        // which splits the output into the parts between.
        var sweep = Enumerable.Range(0, 24).SelectMany(i => new[] { i < 6 || i >= 18 ? "swipe 80" : "swipe -80", i == 5 ? "wait 2.4" : "wait 0.4" }).ToList();
        var commands = new List<string> { "click intoBtn", "wait 1", "click petBattlePanel/exitBtn", "wait 1", "click battleSceneBtn(Clone)", "show", "click battleGuide/exitBtn" };
        for (int i = 0; i < 3; i++)
        {
            commands.AddRange(sweep);
            commands.Add("show");
        }
        commands.Add("next");
        for (int i = 0; i < 12; i++)
        {
            commands.AddRange(sweep);
        }
        // The exit; one time in ten an ad offers more gold first, which is declined.
        commands.AddRange(new[] { "show", "next", "click winTimeline/exitBtn", "click advertisementPanel/exitBtn", "show" });
        string[] parts = session.Run(commands.ToArray()).Split("? next");

        Assert.DoesNotContain("Error", string.Join("", parts));
        Assert.Contains("(paused)", parts[0].Remove(parts[0].IndexOf("killText")));
        Assert.DoesNotContain("(paused)", parts[0].Substring(parts[0].IndexOf("killText")));
        Assert.Matches(@"killText: [1-9]", parts[0]);
        Assert.Matches(@"hpBox/Effect/Hp/HPPreb/text: \d+", parts[0]);
        Assert.Matches(@"\[PostwarPanel\]\n  \(winTimeline/exitBtn\)\n  winTimeline/goldText: 2\n", parts[1]);
        Assert.Contains("[SkillSpoilsPanel]", parts[2]);
        Assert.Equal("2", session.Saved("MissionLevel"));
        Assert.Equal("2", session.Saved("Gold"));
    }

    [Fact]
    public void AMapBattleStartsItsMissionAndContinuesUnguidedAndItsExitRestartsItAsAFarm()
    {
        var session = new HostSession();
        string start = session.Run("click intoBtn", "wait 1", "click petBattlePanel/exitBtn", "wait 1", "click battleSceneBtn(Clone)", "show");
        Assert.All(new[] { "SceneManager/missionEffect: 1", "missionText: 1", "hpText: 621/621(+1)", "mpText: 200/200(+2)", "expText: 0/124" }, text => Assert.Contains(text, start));
        Assert.Equal("CommonBattle", session.Saved("PhaseType"));
        Assert.Equal("1", session.Saved("BattleGuide"));

        // The next start continues the battle, with no guide pausing it.
        string battle = session.Run("click intoBtn", "wait 0.1", "show", "click battleUIPanel/exitBtn", "wait 2.5", "show", "wait 20", "show");
        Assert.DoesNotContain("(paused)", battle);
        Assert.Contains("countdownText: 18", battle);
        // The farm's countdown ends once, at 0.
        Assert.Contains("countdownText: 0", battle);
        Assert.DoesNotContain("countdownText: -", battle);
    }
}

/// <summary>
/// The rules that battle rests on, a boss floor's end and the hero's death, run in this process through
/// the game's classes on the host's scene.
/// </summary>
[Collection("Game in this process")]
public class BattleRuleTests
{
    private static PlayerManager pm => Singleton<PlayerManager>.Instance;

    /// <summary>A role of 1000 HP with one body, outside the scene.</summary>
    private static Body Target(Action<Property> set)
    {
        var g = new GameObject("target");
        g.SetActive(false);
        Role role = g.AddComponent<Role>();
        role.property.maxHP.baseValue = 1000;
        set(role.property);
        Body body = g.AddComponent<Body>();
        body.role = role;
        body.SetHP(body.hpMax);
        return body;
    }

    [Fact]
    public void HurtWeighsCritElementsAndDefenceAndStopsAtDodgeOrShield()
    {
        Body armoured = Target(p => p.defense.baseValue = 100);
        HurtData crit = armoured.Hurt(1000, 1f, 0.5f, null, null, null);
        Assert.True(crit.crit);
        Assert.Equal(new BigInteger(750), crit.attack);
        Assert.Equal(new BigInteger(250), armoured.hp);

        // Half physical, half fire: the attacker doubles its fire half, the target resists half of it.
        Role attacker = Target(p => p.fireAttack.baseValue = 1f).role;
        Body fireproof = Target(p => p.fireResistance.baseValue = 0.5f);
        HurtData mixed = fireproof.Hurt(600, 0f, 0f, new HurtElement(1, 1), null, attacker);
        Assert.False(mixed.crit);
        Assert.Equal(new BigInteger(675), mixed.attack);
        Assert.False(mixed.dead);
        Assert.True(fireproof.Hurt(400, 0f, 0f, null, null, null).dead);
        Assert.True(fireproof.isDead);

        Body nimble = Target(p => p.dodge.baseValue = 1f);
        bool dodged = false;
        nimble.onDodge.AddListener(d => dodged = true);
        nimble.Hurt(500, 1f, 1f, null, null, null);
        Body shielded = Target(p => { });
        shielded.shield = 1;
        shielded.Hurt(500, 0f, 0f, null, null, null);
        Assert.True(dodged);
        Assert.Equal(new BigInteger(1000), nimble.hp);
        Assert.Equal(0, shielded.shield);
        Assert.Equal(new BigInteger(1000), shielded.hp);
        Assert.Equal(new BigInteger(500), shielded.Hurt(500, 0f, 0f, null, null, null).attack);
    }

    [Fact]
    public void BuffsActWhileTheyLastThenEnd()
    {
        GameObject g = Placeholder.Make("monster");
        Role role = g.AddComponent<Role>();
        g.AddComponent<Body>().main = true;
        role.SetModel(MonsterManager.CreateMonsterModel("252"));
        role.Init();
        BigInteger hp = role.mainBody.hp;
        float speed = role.property.moveSpeed.value;
        var buff = new Buff(SkillManager.GetSkill("M100001"), 1.25f);
        buff.SetBurning(10);
        buff.SetFrost();
        buff.SetStun();
        bool ended = false;
        buff.onEnd.AddListener(() => ended = true);
        role.buffController.AddBuff(buff);

        Host.Command("wait 0.8");
        Assert.Equal(hp - 10, role.mainBody.hp);
        Assert.Equal(speed / 2, role.property.moveSpeed.value, 3);
        Assert.False(role.moveController.canMove);
        Host.Command("wait 0.6");
        Assert.True(ended);
        Assert.Empty(role.buffController.buffList);
        Assert.Equal(hp - 20, role.mainBody.hp);
        Assert.Equal(speed, role.property.moveSpeed.value, 3);
        Assert.True(role.moveController.canMove);
        UnityEngine.Object.Destroy(g);
    }

    [Fact]
    public void AMonsterMadeOutsideARangeOutlivesItsFrameAndAHiddenClipShowsWhenPlayedAgain()
    {
        Monster monster = RoleFactory.GetMonster("252");
        // The editor's clip on the monster: one frame, hidden at its end.
        var effect = new GameObject("effect");
        effect.transform.SetParent(monster.transform, false);
        AnimeImage clip = effect.AddComponent<AnimeImage>();
        clip.standAnime.url = "Stage/Role/Monster/Common/252";
        clip.standAnime.type = AnimImageType.HIDDEN;
        clip.Stand();
        clip.standAnime.spriteList.Add(new Sprite());
        clip.Stand();
        Host.Command("wait 0.1");
        Assert.True(monster);
        Assert.False(effect.activeSelf);
        clip.Stand();
        Assert.True(effect.activeSelf);
        UnityEngine.Object.Destroy(monster.gameObject);
    }

    [Fact]
    public void LegacyBlastsLowerAttackAndTheirExplosionCritsOnlyWhereTheSkillSays()
    {
        Skill blast = pm.player.skillCardController.AddSkill("C002103");
        Skill noCrit = pm.player.skillCardController.AddSkill("C002005");
        GameObject g = Placeholder.Make("monster");
        Role role = g.AddComponent<Role>();
        g.AddComponent<Body>().main = true;
        role.SetModel(MonsterManager.CreateMonsterModel("252"));
        role.Init();
        float attack = role.property.attack.value;
        blast.SE.fireBlast.Use(role.mainBody);
        Assert.Equal(attack * 0.8f, role.property.attack.value, 3);
        Assert.Contains("对半径", noCrit.SE.boom.tip);
        Assert.DoesNotContain("暴击", noCrit.SE.boom.tip);
        pm.player.skillCardController.RemoveSkill(blast);
        pm.player.skillCardController.RemoveSkill(noCrit);
        UnityEngine.Object.Destroy(g);
    }

    [Fact]
    public void ExpCarriesOverALevelAndAPetStopsShortOfTheHerosNextLevel()
    {
        Player hero = pm.player;
        int level = hero.level;
        hero.exp = 0;
        BigInteger seen = -1;
        UnityEngine.Events.UnityAction check = () => seen = hero.exp;
        hero.onLevelChange.AddListener(check);
        BigInteger need = hero.needExp;
        BigInteger gained = BigIntegerUtils.Multiply(need + 10, 1 + hero.property.gainExp.value);
        hero.AddExp(need + 10);
        hero.onLevelChange.RemoveListener(check);
        Assert.Equal(level + 1, hero.level);
        Assert.Equal(BigInteger.Zero, seen);
        Assert.Equal(gained - need, hero.exp);

        Pet pet = RoleFactory.GetPet("324", 1);
        pet.AddExp(BigInteger.Pow(10, 9));
        Assert.Equal(hero.level, pet.level);
        Assert.Equal(pet.needExp - 1, pet.exp);
        UnityEngine.Object.Destroy(pet.gameObject);
    }

    /// <summary>Starts a mission of the type on the floor, as a map button does, its first guide closed.</summary>
    private static MissionManager StartMission(int floor, MapManager.MissionType type)
    {
        MissionManager mm = MissionManager.Instance;
        mm.missionProgress = floor;
        mm.Phase_MissionStart(type);
        UIManager.Instance.guidePanel.ClickExit();
        return mm;
    }

    [Fact]
    public void AnActiveCardSkillWantsMpThenCastsThenCools()
    {
        StartMission(1, MapManager.MissionType.BattleScene);
        BattleUIPanel panel = UIManager.Instance.battleUIPanel;
        Skill skill = pm.player.skillCardController.AddSkill("C512001");
        PlayerSkillImage slot = panel.skillImageList.Single(s => s.skill == skill);
        MpController mp = pm.player.mpController;
        mp.mp = 0;
        panel.onUseSkill.Invoke(slot);
        mp.mp = mp.mpMax;
        panel.onUseSkill.Invoke(slot);
        Assert.Equal(mp.mpMax - skill.expendMp, mp.mp, 3);
        panel.onUseSkill.Invoke(slot);
        var toasts = UIManager.Instance.alertPanel.GetComponentsInChildren<AlertText>().Select(a => a.text.text).ToList();
        Assert.Contains("魔法值不够", toasts);
        Assert.Contains("技能冷却中", toasts);
        pm.player.skillCardController.RemoveSkill(skill);
    }

    [Fact]
    public void ABossFloorEndsWithTheDeathsOfItsBossAndOfAMonsterItSummons()
    {
        MissionManager mm = StartMission(10, MapManager.MissionType.BossScene);
        Role boss = Assert.Single(mm.currentMission.monsterList);
        Assert.Equal("b1001", boss.modelId);
        Monster summoned = mm.currentMission.sceneController.AddMonster("252_2", UnityEngine.Vector3.zero);
        Assert.True(summoned.isFight);
        pm.player.property.bossDropChancePet.baseValue = 1f;
        int pets = pm.petList.Count;
        foreach (Role monster in new[] { boss, summoned })
        {
            monster.mainBody.Hurt(BigInteger.Pow(10, 20), 0f, 0f, null, null, pm.player);
            Host.Command("wait 1.5");
        }
        Assert.Equal(11, PlayerPrefs.GetInt("MissionLevel"));
        Assert.Equal("BossBattle", PlayerPrefs.GetString("LastMapPhaseType"));
        Assert.Equal(pets + 1, pm.petList.Count);
    }

    [Fact]
    public void TheHerosDeathFailsTheMissionAndSettlesTheRun()
    {
        MissionManager mm = StartMission(1, MapManager.MissionType.BattleScene);
        // The developer key's blow, again while the dropped equipment's dodge or shield takes it.
        for (int i = 0; i < 20 && !UIManager.Instance.failPanel.gameObject.activeSelf; i++)
        {
            Host.Command("key H");
        }
        Assert.True(UIManager.Instance.failPanel.gameObject.activeSelf);
        Host.Command("wait 2.5");
        Assert.True(UIManager.Instance.settlePanel.gameObject.activeSelf);
        Assert.Equal("dead", PlayerPrefs.GetString("WarSettle"));
        Assert.Null(mm.currentMission);
    }
}
