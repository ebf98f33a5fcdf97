using System;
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

/// <summary>
/// The rules that battle rests on and the mission's two ends, run in this process through the game's
/// classes on the host's scene. The monster prefabs get here the content that the editor gives them
/// (a MonsterMoveController, the main body).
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

    [Fact]
    public void AMissionCastsSkillsEndsOnItsLastKillWithItsDropsOrFailsOnTheHerosDeath()
    {
        foreach (string command in new[] { "click intoBtn", "wait 1", "click petBattlePanel/exitBtn", "wait 1" })
        {
            Host.Command(command);
        }
        SceneManager.Test = true;
        pm.player.property.gainEquip.baseValue = 1e5f;
        Host.Command("click battleSceneBtn(Clone)");
        UIManager.Instance.guidePanel.ClickExit();

        // An active card skill in the battle panel's slots (which the scene holds) wants MP, casts, then cools.
        BattleUIPanel panel = UIManager.Instance.battleUIPanel;
        panel.skillImageList = Enumerable.Range(0, 6).Select(i =>
        {
            GameObject g = Placeholder.Make("slot");
            g.SetActive(false);
            PlayerSkillImage slot = g.AddComponent<PlayerSkillImage>();
            Placeholder.Fill(slot);
            return slot;
        }).ToArray();
        Skill skill = pm.player.skillCardController.AddSkill("C512001");
        Assert.Same(skill, panel.skillImageList[0].skill);
        MpController mp = pm.player.mpController;
        mp.mp = 0;
        panel.onUseSkill.Invoke(panel.skillImageList[0]);
        mp.mp = mp.mpMax;
        panel.onUseSkill.Invoke(panel.skillImageList[0]);
        Assert.Equal(mp.mpMax - skill.expendMp, mp.mp, 3);
        panel.onUseSkill.Invoke(panel.skillImageList[0]);
        var toasts = UIManager.Instance.alertPanel.GetComponentsInChildren<AlertText>().Select(a => a.text.text).ToList();
        Assert.Contains("魔法值不够", toasts);
        Assert.Contains("技能冷却中", toasts);
        MissionManager mm = MissionManager.Instance;
        // Each monster dies as soon as it shows, the first one alone (split ones bring more).
        int kills = 0;
        for (int i = 0; i < 20 && mm.currentMission != null; i++)
        {
            Host.Command(i == 0 ? "wait 0.02" : "wait 0.5");
            int before = kills;
            foreach (Role monster in mm.currentMission?.monsterList.ToArray() ?? new Role[0])
            {
                Assert.True(monster.mainBody.Hurt(BigInteger.Pow(10, 20), 0f, 0f, null, null, pm.player).dead);
                kills++;
            }
            Assert.True(kills == before || Host.Show().Contains("hpBox/Effect/Hp/HPPreb/text: 1e20"));
        }
        Assert.Equal(kills.ToString(), UIManager.Instance.battleUIPanel.killText.text);
        Assert.True(pm.player.exp >= kills);
        Assert.All(pm.battlePetList, pet => Assert.True(pet.exp > 0));
        Assert.True(UIManager.Instance.postwarPanel.gameObject.activeSelf);
        Assert.Equal("Postwar", PlayerPrefs.GetString("PhaseType"));
        Assert.Equal(2, PlayerPrefs.GetInt("MissionLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighestProgress"));
        Assert.Equal(kills, PlayerPrefs.GetString("EquipIndex").Split(',', StringSplitOptions.RemoveEmptyEntries).Length);

        // A boss floor: its boss alone, and a monster it summons that fights too; the last death ends the mission.
        mm.missionProgress = 10;
        mm.Phase_MissionStart(MapManager.MissionType.BossScene);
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
        Assert.Equal(10, PlayerPrefs.GetInt("HighestProgress"));
        Assert.Equal("BossBattle", PlayerPrefs.GetString("LastMapPhaseType"));
        Assert.Equal(pets + 1, pm.petList.Count);

        mm.Phase_MissionStart(MapManager.MissionType.BattleScene);
        SceneManager.Instance.player.mainBody.main = true;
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
