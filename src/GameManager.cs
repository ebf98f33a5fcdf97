/*
 * Saves game state to Unity PlayerPrefs and restores it at startup. Init runs one-time key
 * migrations, loads or creates the account id, then ReadSavePlayer pushes saved values into the
 * shared manager singletons, and only after that does InitEvent attach the listeners that write
 * each change back under a fixed key. The save listeners are therefore not yet attached while the
 * Read methods run. Phases and scene levels are stored as enum names and parsed back with
 * Enum.Parse, and pets and equipment are stored one record per id, with a comma-separated index
 * key listing the ids.
 */
using Assets.Scripts.Utils;
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

public class GameManager
{
	/// <summary>
	/// The migration checks in Init do not read this value; they use their own fixed key names.
	/// </summary>
	public static readonly string version = "1.2.4";

	/// <summary>
	/// These are resolved once, when GameManager is first used. If a singleton's Instance later
	/// changes, these fields still hold the earlier object.
	/// </summary>
	private static PlayerManager pm = Singleton<PlayerManager>.Instance;

	private static StatsManager sm = Singleton<StatsManager>.Instance;

	private static AccountManager am = Singleton<AccountManager>.Instance;

	private static HeroManager hm = Singleton<HeroManager>.Instance;

	private static MissionManager mm = MonoSingleton<MissionManager>.Instance;

	private static CardManager cm = MonoSingleton<CardManager>.Instance;

	private static UIManager um = MonoSingleton<UIManager>.Instance;

	private static MapManager map = MonoSingleton<MapManager>.Instance;

	private static AudioManager dm = MonoSingleton<AudioManager>.Instance;

	/// <summary>
	/// Taken from the UIManager's GameObject; Unity's GetComponent yields null if that object has
	/// no NoviceGuideMediator.
	/// </summary>
	private static NoviceGuideMediator nm = MonoSingleton<UIManager>.Instance.GetComponent<NoviceGuideMediator>();

	private static GuideManager gm = MonoSingleton<GuideManager>.Instance;

	/// <summary>
	/// Per-install id, set by Init from the saved key or freshly generated.
	/// </summary>
	public static string accounts;

	public static void Init()
	{
		// A missing marker means a fresh install or a save older than the marker. DeleteAll wipes
		// every pref, including "accounts" and the 1.2.3 marker, so the next block also runs. For
		// example, on a fresh install the result is MissionLevel=1 and PhaseType="None".
		if ((!PlayerPrefs.HasKey("version_1.2.1")))
		{
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("version_1.2.1", 1);
		}
		if ((!PlayerPrefs.HasKey("version_1.2.3")))
		{
			// Runs once per install and resets mission progress and phase without wiping other
			// keys.
			PlayerPrefs.SetInt("MissionLevel", 1);
			PlayerPrefs.SetString("PhaseType", MissionManager.PhaseType.None.ToString());
			PlayerPrefs.SetInt("version_1.2.3", 1);
		}
		if ((!PlayerPrefs.HasKey("accounts")))
		{
			// Generated only when no id is stored, so the same id is reused on later launches
			// unless the DeleteAll above has cleared it.
			accounts = Assets.Scripts.Utils.NumberUtils.GuidTo16String();
			PlayerPrefs.SetString("accounts", accounts);
		}
		else
		{
			accounts = PlayerPrefs.GetString("accounts");
		}
		// Loading must come first; otherwise the listeners would fire while saved values are being
		// applied and write back partial state.
		ReadSavePlayer();
		InitEvent();
	}

	private static void InitEvent()
	{
		// Full checkpoint: scene level as an enum name (parsed in ReadMission), progress, highest
		// progress, each battle pet's record and the current hero's code. With no battle pets,
		// PetIndex is not touched here.
		mm.onMissionComplete.AddListener(delegate
		{
			PlayerPrefs.SetString("SceneLevel", mm.sceneLevel.ToString());
			PlayerPrefs.SetInt("MissionLevel", mm.missionProgress);
			PlayerPrefs.SetInt("HighestProgress", mm.highestProgress);
			foreach (Pet pet in pm.battlePetList.ToArray())
			{
				PlayerPrefs.SetString(pet.id, PetVO.Parse(pet));
				PlayerPrefs.SetString("PetIndex", pm.petIndex);
			}
			PlayerPrefs.SetString("Hero" + pm.player.heroID, hm.GetHero(pm.player.heroID).code);
		});
		mm.onMissionProgressChange.AddListener(delegate
		{
			PlayerPrefs.SetInt("MissionLevel", mm.missionProgress);
		});
		// Each phase listener stores the phase name, which ReadMission restores into mm.phase.
		// Some also store the payload code that ReadPhase later passes back to the matching Phase_
		// call.
		mm.onPhaseWarSettle.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("WarSettle", code);
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseNone.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseInheritSkill.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseInheritPet.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseDead.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseMap.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PrewarMap", code);
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		// This is where LastMapPhaseType is written; ReadMission reads it back into
		// mm.lastMapPhaseType.
		mm.onPhaseMission.AddListener(delegate(string value)
		{
			PlayerPrefs.SetString("LastMapPhaseType", mm.phase.ToString());
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhasePostwar.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PostwarSpoils", code);
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseSelectArtifactCard.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("ArtifactSkillReward", code);
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseSkillSpoilsPool.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseSkillSpoilsTode.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseEmbattle.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseSynthesisPet.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseSkillShop.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("ShopItemCode", code);
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		mm.onPhaseRest.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PhaseType", mm.phase.ToString());
		});
		// Shares the ShopItemCode key with onPhaseSkillShop, and ReadPhase uses it for both
		// SkillShop and PetShop.
		Singleton<ShopManager>.Instance.onChange.AddListener(delegate
		{
			PlayerPrefs.SetString("ShopItemCode", Singleton<ShopManager>.Instance.code);
		});
		sm.onChange.AddListener(delegate
		{
		});
		pm.onUpdateCardSkill.AddListener(delegate(string value)
		{
			PlayerPrefs.SetString("CardSkill", pm.player.skillCardController.Code);
		});
		pm.onUpdateArtifactSkill.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("ArtifactSkill", pm.skillArtifactController.Code);
		});
		pm.onUpdateEyeSkill.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("EyeSkill", pm.skillEyeController.Code);
		});
		pm.onGoldChange.AddListener(delegate
		{
			// Stored as text and read back with BigInteger.Parse, so amounts past SetInt's 32-bit
			// range keep every digit; HP below follows the same scheme.
			PlayerPrefs.SetString("Gold", pm.gold.ToString());
		});
		pm.player.mpController.onMp.AddListener(delegate
		{
			PlayerPrefs.SetFloat("MP", pm.player.mpController.mp);
		});
		pm.player.mainBody.onHp.AddListener(delegate(Body value)
		{
			PlayerPrefs.SetString("HP", pm.player.mainBody.hp.ToString());
		});
		// Each pet is saved under its own id as PetVO text, and PetIndex is rewritten from pm.
		// ReadPet loads only ids listed in PetIndex, so a record whose id has left the index is
		// never loaded again, even though it stays in prefs.
		pm.onRemovePet.AddListener(delegate(Pet[] pets)
		{
			foreach (Pet pet in pets)
			{
				PlayerPrefs.SetString(pet.id, PetVO.Parse(pet));
				PlayerPrefs.SetString("PetIndex", pm.petIndex);
			}
		});
		pm.onAddPet.AddListener(delegate(Pet[] pets)
		{
			foreach (Pet pet in pets)
			{
				PlayerPrefs.SetString(pet.id, PetVO.Parse(pet));
				PlayerPrefs.SetString("PetIndex", pm.petIndex);
			}
		});
		pm.onPetFight.AddListener(delegate(Pet[] pets)
		{
			foreach (Pet pet in pets)
			{
				PlayerPrefs.SetString(pet.id, PetVO.Parse(pet));
				PlayerPrefs.SetString("PetIndex", pm.petIndex);
			}
		});
		pm.onPetLock.AddListener(delegate(Pet[] pets)
		{
			foreach (Pet pet in pets)
			{
				PlayerPrefs.SetString(pet.id, PetVO.Parse(pet));
				PlayerPrefs.SetString("PetIndex", pm.petIndex);
			}
		});
		pm.onPetPositionChange.AddListener(delegate(Pet[] pets)
		{
			foreach (Pet pet in pets)
			{
				PlayerPrefs.SetString(pet.id, PetVO.Parse(pet));
				PlayerPrefs.SetString("PetIndex", pm.petIndex);
			}
		});
		pm.onDecomposePet.AddListener(delegate(Pet[] pets)
		{
			PlayerPrefs.SetInt("PetStuff1", pm.stuffPet1);
		});
		// Same record-plus-index scheme as pets, with EquipIndex as the comma list of ids.
		pm.onAddEquip.AddListener(delegate(Equip equip)
		{
			PlayerPrefs.SetString(equip.id, equip.code);
			PlayerPrefs.SetString("EquipIndex", pm.equipIndex);
		});
		pm.onClearEquip.AddListener(delegate
		{
			// Deletes every record named in the current index but leaves EquipIndex itself as it
			// is. ReadEquip then finds those ids with empty codes and deletes them.
			foreach (string id in pm.equipIndex.Split(new char[]
			{
				','
			}))
			{
				PlayerPrefs.DeleteKey(id);
			}
		});
		// Writes all five slots. ReadEquip restores all five.
		pm.onDressEquip.AddListener(delegate(Equip equip)
		{
			PlayerPrefs.SetString("PlayerEquip_1", (pm.equipController.parts1 != null) ? pm.equipController.parts1.id : "");
			PlayerPrefs.SetString("PlayerEquip_2", (pm.equipController.parts2 != null) ? pm.equipController.parts2.id : "");
			PlayerPrefs.SetString("PlayerEquip_3", (pm.equipController.parts3 != null) ? pm.equipController.parts3.id : "");
			PlayerPrefs.SetString("PlayerEquip_4", (pm.equipController.parts4 != null) ? pm.equipController.parts4.id : "");
			PlayerPrefs.SetString("PlayerEquip_5", (pm.equipController.parts5 != null) ? pm.equipController.parts5.id : "");
		});
		// Records are deleted first, then the updated index and all four material counts are saved
		// together.
		pm.onDecomposeEquip.AddListener(delegate(Equip[] equip)
		{
			foreach (Equip e in equip)
			{
				PlayerPrefs.DeleteKey(e.id);
			}
			PlayerPrefs.SetString("EquipIndex", pm.equipIndex);
			PlayerPrefs.SetInt("EquipStuff1", pm.stuffEquip1);
			PlayerPrefs.SetInt("EquipStuff2", pm.stuffEquip2);
			PlayerPrefs.SetInt("EquipStuff3", pm.stuffEquip3);
			PlayerPrefs.SetInt("EquipStuff4", pm.stuffEquip4);
		});
		pm.onSellEquip.AddListener(delegate(Equip[] equip)
		{
			foreach (Equip e in equip)
			{
				PlayerPrefs.DeleteKey(e.id);
			}
			PlayerPrefs.SetString("EquipIndex", pm.equipIndex);
			PlayerPrefs.SetInt("EquipStuff1", pm.stuffEquip1);
			PlayerPrefs.SetInt("EquipStuff2", pm.stuffEquip2);
			PlayerPrefs.SetInt("EquipStuff3", pm.stuffEquip3);
			PlayerPrefs.SetInt("EquipStuff4", pm.stuffEquip4);
		});
		pm.onUpdateTodoSkill.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("TodoSkillSpoils", code);
		});
		pm.onUpdatePoolSkill.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("PoolSkillSpoils", code);
		});
		pm.onDeviceLevelChange.AddListener(delegate
		{
			PlayerPrefs.SetInt("DeviceLevel", pm.player.deviceRole.level);
		});
		// Serialises each entry as "key,value;". For example, entries a→2 and b→5 give "a,2;b,5;",
		// which ReadAccount splits on ';' and then ','.
		am.onUnlockSkill.AddListener(delegate(string v)
		{
			string text = "";
			foreach (KeyValuePair<string, int> current in am.unlockSkillList)
			{
				text = string.Concat(new object[]
				{
					text,
					current.Key,
					",",
					current.Value,
					";"
				});
			}
			PlayerPrefs.SetString("UnlockSkill", text);
		});
		// Written as "id;" per entry, for example "p1;p2;". ReadAccount skips the empty piece
		// after the last ';'.
		am.onUnlockPet.AddListener(delegate(string v)
		{
			string text = "";
			foreach (string current in am.unlockPetList)
			{
				text = text + current + ";";
			}
			PlayerPrefs.SetString("UnlockPet", text);
		});
		pm.onUpdateAbilitySkill.AddListener(delegate(string code)
		{
			PlayerPrefs.SetString("AbilitySkill", pm.skillAbilityController.Code);
		});
		am.onSoulStoneChange.AddListener(delegate(string v)
		{
			PlayerPrefs.SetInt("SoulStone", am.soulStone);
		});
		dm.onVolumeChange.AddListener(delegate
		{
			PlayerPrefs.SetString("Audio", dm.code);
		});
		// Hero codes are keyed "Hero"+heroID; ReadHero scans keys Hero1 to Hero19.
		pm.onLevelChange.AddListener(delegate
		{
			PlayerPrefs.SetString("Hero" + pm.player.heroID, hm.GetHero(pm.player.heroID).code);
		});
		pm.onTalentChange.AddListener(delegate
		{
			PlayerPrefs.SetString("Hero" + pm.player.heroID, hm.GetHero(pm.player.heroID).code);
		});
		// The event's string becomes the key itself, stored as 1. ReadGuide tests these keys by
		// presence, or reads them as NoviceGuideManager field values.
		gm.onGuide.AddListener(delegate(string value)
		{
			PlayerPrefs.SetInt(value, 1);
		});
	}

	/// <summary>
	/// Swallows any exception and logs the label, so one corrupt section does not stop the others
	/// from loading. Assignments made before the throw stay in place.
	/// </summary>
	private static void Read(Action action, string value)
	{
		try
		{
			action();
		}
		catch
		{
			DW.Log(value);
		}
	}

	/// <summary>
	/// Each section is guarded separately, so a failure in one does not skip the sections after it.
	/// </summary>
	private static void ReadSavePlayer()
	{
		Read(new Action(ReadAccount), "ReadAccount");
		Read(new Action(ReadPet), "ReadPet");
		Read(new Action(ReadSkill), "ReadSkill");
		Read(new Action(ReadEquip), "ReadEquip");
		Read(new Action(ReadMission), "ReadMission");
		Read(new Action(ReadHero), "ReadHero");
		Read(new Action(ReadPlayer), "ReadPlayer");
		Read(new Action(ReadGuide), "ReadGuide");
	}

	public static void ReadGuide()
	{
		// These flags depend only on whether the key exists; the stored value is not read.
		gm.battleGuide = PlayerPrefs.HasKey("BattleGuide");
		gm.skillSpoilsGuide = PlayerPrefs.HasKey("SkillSpoilsGuide");
		// Each public field name of NoviceGuideManager doubles as a pref key. Keys that are
		// missing are created with 0, so later launches find them.
		foreach (System.Reflection.FieldInfo e in typeof(NoviceGuideManager).GetFields())
		{
			NoviceGuideManager noviceGuideManager = new NoviceGuideManager();
			if ((PlayerPrefs.HasKey(e.Name)))
			{
				e.SetValue(noviceGuideManager, PlayerPrefs.GetInt(e.Name));
			}
			else
			{
				e.SetValue(noviceGuideManager, 0);
				PlayerPrefs.SetInt(e.Name, 0);
			}
		}
	}

	public static void ReadAccount()
	{
		if ((PlayerPrefs.HasKey("SoulStone")))
		{
			am.soulStone = PlayerPrefs.GetInt("SoulStone");
		}
		if ((PlayerPrefs.HasKey("BuyLockCount")))
		{
			am.buyLockCount = PlayerPrefs.GetInt("BuyLockCount");
		}
		if ((PlayerPrefs.HasKey("UnlockSkill")))
		{
			string[] array = PlayerPrefs.GetString("UnlockSkill").Split(new char[]
			{
				';'
			});
			foreach (string s in array)
			{
				if ((!string.IsNullOrEmpty(s)))
				{
					string[] parts = s.Split(new char[]
					{
						','
					});
					// Entries that do not split into exactly two parts are skipped. A non-numeric
					// count makes int.Parse throw, which ends ReadAccount before the AbilitySkill
					// and Audio steps.
					if (parts.Length == 2)
					{
						am.AddUnlockSkill(parts[0], int.Parse(parts[1]));
					}
				}
			}
		}
		if ((PlayerPrefs.HasKey("UnlockPet")))
		{
			string[] array2 = PlayerPrefs.GetString("UnlockPet").Split(new char[]
			{
				';'
			});
			foreach (string s in array2)
			{
				if ((!string.IsNullOrEmpty(s)))
				{
					am.AddUnlockPet(s);
				}
			}
		}
		// Read without a HasKey check; Unity's GetString returns an empty string when the key is
		// absent.
		pm.skillAbilityController.Code = PlayerPrefs.GetString("AbilitySkill");
		if ((PlayerPrefs.HasKey("Audio")))
		{
			dm.code = PlayerPrefs.GetString("Audio");
		}
		else
		{
			// Default audio is half volume and switched on. It is not written to prefs here; it is
			// saved only when onVolumeChange fires.
			AudioVO audio = new AudioVO();
			audio.volume = 0.5f;
			audio.isOpen = true;
			dm.code = AudioVO.Parse(audio);
		}
	}

	public static void ReadMission()
	{
		// GetInt returns 0 for a missing key, and 0 is mapped to 1, so progress always starts from
		// at least 1.
		mm.missionProgress = PlayerPrefs.GetInt("MissionLevel");
		if (mm.missionProgress == 0)
		{
			mm.missionProgress = 1;
		}
		if ((PlayerPrefs.HasKey("SceneLevel")))
		{
			// Enum.Parse throws on an unknown name. Read catches it, and the remaining mission
			// fields stay unread.
			mm.sceneLevel = (SceneLevel)Enum.Parse(typeof(SceneLevel), PlayerPrefs.GetString("SceneLevel"));
		}
		if ((PlayerPrefs.HasKey("HighestProgress")))
		{
			mm.highestProgress = PlayerPrefs.GetInt("HighestProgress");
		}
		else
		{
			mm.highestProgress = 1;
		}
		if ((PlayerPrefs.HasKey("UnlockSecretSceneProgress")))
		{
			mm.unlockSecretSceneProgress = PlayerPrefs.GetInt("UnlockSecretSceneProgress");
		}
		if ((PlayerPrefs.HasKey("LastMapPhaseType")))
		{
			mm.lastMapPhaseType = (MissionManager.PhaseType)Enum.Parse(typeof(MissionManager.PhaseType), PlayerPrefs.GetString("LastMapPhaseType"));
		}
		// Only sets mm.phase; entering that phase is left to ReadPhase.
		if ((PlayerPrefs.HasKey("PhaseType")))
		{
			mm.phase = (MissionManager.PhaseType)Enum.Parse(typeof(MissionManager.PhaseType), PlayerPrefs.GetString("PhaseType"));
		}
		else
		{
			mm.Phase_None();
		}
	}

	public static void ReadEquip()
	{
		// Missing keys read as 0.
		pm.stuffEquip1 = PlayerPrefs.GetInt("EquipStuff1");
		pm.stuffEquip2 = PlayerPrefs.GetInt("EquipStuff2");
		pm.stuffEquip3 = PlayerPrefs.GetInt("EquipStuff3");
		pm.stuffEquip4 = PlayerPrefs.GetInt("EquipStuff4");
		string equipId1 = PlayerPrefs.GetString("PlayerEquip_1");
		string equipId2 = PlayerPrefs.GetString("PlayerEquip_2");
		string equipId3 = PlayerPrefs.GetString("PlayerEquip_3");
		string equipId4 = PlayerPrefs.GetString("PlayerEquip_4");
		string equipId5 = PlayerPrefs.GetString("PlayerEquip_5");
		// All equipment must be added before the slots below are dressed, because dressing looks
		// each id up through pm.GetEquip.
		if ((PlayerPrefs.HasKey("EquipIndex")))
		{
			foreach (string key in PlayerPrefs.GetString("EquipIndex").Split(new char[]
			{
				','
			}))
			{
				if ((!string.IsNullOrEmpty(key)))
				{
					string equipCode = PlayerPrefs.GetString(key);
					// An index id with no record, such as one left after onClearEquip, is removed
					// so it is skipped on later loads.
					if ((string.IsNullOrEmpty(equipCode)))
					{
						PlayerPrefs.DeleteKey(key);
					}
					else
					{
						Equip equip = EquipUtils.MakeEquip(equipCode);
						// Equipment in any of the five slots is marked as worn.
						if ((equip.id == equipId1) || (equip.id == equipId2) || (equip.id == equipId3) || (equip.id == equipId4) || (equip.id == equipId5))
						{
							equip.isEquip = true;
						}
						pm.AddEquip(equip, false);
					}
				}
			}
		}
		// A slot id that no longer matches any loaded equipment has its key deleted, so the next
		// launch skips that slot.
		if ((!string.IsNullOrEmpty(equipId1)))
		{
			Equip equip = pm.GetEquip(equipId1);
			if ((equip != null))
			{
				pm.DressEquip(equip);
			}
			else
			{
				PlayerPrefs.DeleteKey("PlayerEquip_1");
			}
		}
		if ((!string.IsNullOrEmpty(equipId2)))
		{
			Equip equip = pm.GetEquip(equipId2);
			if ((equip != null))
			{
				pm.DressEquip(equip);
			}
			else
			{
				PlayerPrefs.DeleteKey("PlayerEquip_2");
			}
		}
		if ((!string.IsNullOrEmpty(equipId3)))
		{
			Equip equip = pm.GetEquip(equipId3);
			if ((equip != null))
			{
				pm.DressEquip(equip);
			}
			else
			{
				PlayerPrefs.DeleteKey("PlayerEquip_3");
			}
		}
		if ((!string.IsNullOrEmpty(equipId4)))
		{
			Equip equip = pm.GetEquip(equipId4);
			if ((equip != null))
			{
				pm.DressEquip(equip);
			}
			else
			{
				PlayerPrefs.DeleteKey("PlayerEquip_4");
			}
		}
		if ((!string.IsNullOrEmpty(equipId5)))
		{
			Equip equip = pm.GetEquip(equipId5);
			if ((equip != null))
			{
				pm.DressEquip(equip);
			}
			else
			{
				PlayerPrefs.DeleteKey("PlayerEquip_5");
			}
		}
	}

	public static void ReadPet()
	{
		// Blank ids are passed over, and ids with blank records have their key deleted.
		// UpdateBattlePet runs after every pet has been added.
		if ((PlayerPrefs.HasKey("PetIndex")))
		{
			foreach (string key in PlayerPrefs.GetString("PetIndex").Split(new char[]
			{
				','
			}))
			{
				if ((!string.IsNullOrEmpty(key) || !string.IsNullOrWhiteSpace(key)))
				{
					string petCode = PlayerPrefs.GetString(key);
					if ((string.IsNullOrEmpty(petCode) || string.IsNullOrWhiteSpace(petCode)))
					{
						PlayerPrefs.DeleteKey(key);
					}
					else
					{
						pm.AddPet(PetVO.Parse(petCode));
					}
				}
			}
		}
		pm.UpdateBattlePet();
		pm.stuffPet1 = PlayerPrefs.GetInt("PetStuff1");
	}

	/// <summary>
	/// Each part has its own try, so a bad code in one controller does not block the others.
	/// </summary>
	public static void ReadSkill()
	{
		try
		{
			if (PlayerPrefs.HasKey("CardSkill"))
			{
				pm.skillCardController.Code = PlayerPrefs.GetString("CardSkill");
			}
		}
		catch
		{
			DW.Log("CardSkill");
		}
		try
		{
			if ((PlayerPrefs.HasKey("ArtifactSkill")))
			{
				pm.skillArtifactController.Code = PlayerPrefs.GetString("ArtifactSkill");
			}
		}
		catch
		{
			DW.Log("CardSkill");
		}
		try
		{
			if ((PlayerPrefs.HasKey("EyeSkill")))
			{
				pm.skillEyeController.Code = PlayerPrefs.GetString("EyeSkill");
			}
		}
		catch
		{
			DW.Log("CardSkill");
		}
		try
		{
			if ((PlayerPrefs.HasKey("TodoSkillSpoils")))
			{
				pm.AddTodoSkill(PlayerPrefs.GetString("TodoSkillSpoils"));
			}
		}
		catch
		{
			DW.Log("CardSkill");
		}
		try
		{
			if ((PlayerPrefs.HasKey("PoolSkillSpoils")))
			{
				pm.AddPoolSkill(PlayerPrefs.GetString("PoolSkillSpoils"));
			}
		}
		catch
		{
			DW.Log("CardSkill");
		}
	}

	public static void ReadHero()
	{
		// Only hero ids 1 to 19 are checked; any stored Hero key outside that range is ignored.
		for (int i = 1; i < 20; i++)
		{
			if ((PlayerPrefs.HasKey("Hero" + i)))
			{
				hm.GetHero(i.ToString()).code = PlayerPrefs.GetString("Hero" + i);
			}
		}
	}

	public static void ReadPlayer()
	{
		if ((PlayerPrefs.HasKey("MP")))
		{
			pm.player.mpController.mp = PlayerPrefs.GetFloat("MP");
		}
		if ((PlayerPrefs.HasKey("HP")))
		{
			pm.player.mainBody.SetHP(BigInteger.Parse(PlayerPrefs.GetString("HP")));
		}
		if ((PlayerPrefs.HasKey("Gold")))
		{
			// Restored through AddGold rather than by direct assignment.
			pm.AddGold(BigInteger.Parse(PlayerPrefs.GetString("Gold")));
		}
		if ((PlayerPrefs.HasKey("DeviceLevel")))
		{
			pm.player.deviceRole.level = PlayerPrefs.GetInt("DeviceLevel");
		}
	}

	/// <summary>
	/// Re-enters the phase that ReadMission placed in mm.phase, so ReadMission must run first. It
	/// feeds back the payload keys the phase listeners saved; for example, Map with PrewarMap
	/// present calls Phase_Map(code), and without it calls the parameterless overload.
	/// </summary>
	public static void ReadPhase()
	{
		switch (mm.phase)
		{
		case MissionManager.PhaseType.Map:
			if((PlayerPrefs.HasKey("PrewarMap")))
			{
				mm.Phase_Map(PlayerPrefs.GetString("PrewarMap"));
			}
			else
			{
				mm.Phase_Map();
			}
			break;
		case MissionManager.PhaseType.CommonFarm:
			// Battle and farm phases reopen the mission at the saved progress, with scene type and
			// level chosen by the phase.
			mm.OpenMission(mm.missionProgress, SceneType.FARM, SceneLevel.COMMON);
			break;
		case MissionManager.PhaseType.CommonBattle:
			mm.OpenMission(mm.missionProgress, SceneType.BATTLE, SceneLevel.COMMON);
			break;
		case MissionManager.PhaseType.EliteBattle:
			mm.OpenMission(mm.missionProgress, SceneType.BATTLE, SceneLevel.ELITE);
			break;
		case MissionManager.PhaseType.BossBattle:
			mm.OpenMission(mm.missionProgress, SceneType.BATTLE, SceneLevel.BOSS);
			break;
		case MissionManager.PhaseType.SkillSpoilsTode:
			mm.Phase_SkillSpoilsTode(PlayerPrefs.GetString("TodoSkillSpoils"));
			break;
		case MissionManager.PhaseType.SkillSpoilsPool:
			mm.Phase_SkillSpoilsPool(PlayerPrefs.GetString("PoolSkillSpoils"));
			break;
		case MissionManager.PhaseType.Embattle:
			mm.Phase_Embattle();
			break;
		case MissionManager.PhaseType.Eyes:
			mm.Phase_IntoEyes();
			break;
		case MissionManager.PhaseType.Postwar:
			mm.Phase_Postwar(PlayerPrefs.GetString("PostwarSpoils"));
			break;
		case MissionManager.PhaseType.Dead:
			mm.Phase_DeadOver();
			break;
		case MissionManager.PhaseType.None:
			mm.Phase_None();
			break;
		case MissionManager.PhaseType.SelectArtifactCard:
			if ((PlayerPrefs.HasKey("ArtifactSkillReward")))
			{
				mm.Phase_SelectArtifactCard(PlayerPrefs.GetString("ArtifactSkillReward"));
				break;
			}
			// Without a saved reward code, the current scene level is passed instead.
			mm.Phase_SelectArtifactCard(mm.sceneLevel);
			break;
		case MissionManager.PhaseType.InheritSkill:
			mm.Phase_InheritSkill();
			break;
		case MissionManager.PhaseType.InheritPet:
			mm.Phase_InheritPet();
			break;
		case MissionManager.PhaseType.SynthesisPet:
			mm.Phase_IntoSynthesisPet();
			break;
		case MissionManager.PhaseType.SkillShop:
			if((PlayerPrefs.HasKey("ShopItemCode")))
			{
				mm.Phase_IntoShop(PlayerPrefs.GetString("ShopItemCode"));
			}
			else
			{
				mm.Phase_IntoShop(ShopType.SKILL);
			}
			break;
		case MissionManager.PhaseType.PetShop:
			if((PlayerPrefs.HasKey("ShopItemCode")))
			{
				mm.Phase_IntoShop(PlayerPrefs.GetString("ShopItemCode"));
			}
			else
			{
				mm.Phase_IntoShop(ShopType.PET);
			}
			break;
		case MissionManager.PhaseType.Rest:
			mm.Phase_IntoRest();
			break;
		case MissionManager.PhaseType.WarSettle:
			mm.Phase_WarSettle(PlayerPrefs.GetString("WarSettle"));
			break;
		// SecretBattle makes no call and leaves the phase as it is. Any phase not listed falls to
		// Phase_None.
		case MissionManager.PhaseType.SecretBattle:
			break;
		default:
			mm.Phase_None();
			break;
		}
	}
}
