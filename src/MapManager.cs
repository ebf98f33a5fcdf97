/// <summary>
/// 地图随机难度管理
/// </summary>
using System.Collections;
using UnityEngine;
public class MapManager : MonoSingleton<MapManager>
{
    /// <summary>
    /// 决定地图	
    /// </summary>
    public enum MissionType 
    {
        FarmScene=0,
        BattleScene=1,
        InfernalMobs=2,
        BossScene=3,
        SkillShop=4,
        PetShop=5,
        Rest=6,
        Train=7,
        Eyes=8,
        Adventure=9,
        PetSynthesis=10
    }
    /// <summary>
    /// Turns a comma-separated code from GetSelectMission back into mission types. Enum.Parse
    /// accepts names or numbers, so "BattleScene,3" yields BattleScene and BossScene, and an
    /// unknown name throws.
    /// </summary>
    public MissionType[] DecodeSelectMission(string code) 
    {
        string[] placeTypeCode = code.Split(',');
        // There is one slot per comma-separated piece, so an empty code still yields one element,
        // which Enum.Parse rejects.
        MissionType[] missionTypes = new MissionType[placeTypeCode.Length];

        for (int i = 0; i < placeTypeCode.Length; i++)
        {
            missionTypes[i] = (MissionType)System.Enum.Parse(typeof(MissionType), placeTypeCode[i]);
        }

        return missionTypes;
    }
    public string GetSelectMission() 
    {
        //关卡任务概率
        Hashtable missionTypeRandom;
        //任务数量
        int missionCount;

        //每10关为boss关，只有一个boss关卡
        if ((MonoSingleton<MissionManager>.Instance.missionProgress%10)==0)
        {
             // A progress of 0 takes this branch, as do 10, 20 and so on.
             missionTypeRandom = new Hashtable()
            {
                {MissionType.BattleScene, 0f },
                {MissionType.InfernalMobs, 0f },
                {MissionType.BossScene, 1f },
                {MissionType.Adventure, 0f },
            };
            missionCount = 1;
        }
        else
        {
             missionTypeRandom = new Hashtable()
            {
                {MissionType.BattleScene, 1f},
                {MissionType.InfernalMobs, 0.02f },
                {MissionType.BossScene, 0f },
                {MissionType.FarmScene, 0.05f },
                {MissionType.Eyes, 0.01f },
                {MissionType.SkillShop, 0f },
                {MissionType.PetShop, 0.02f },
                {MissionType.PetSynthesis, 0.1f },
                {MissionType.Rest, 0f },
                {MissionType.Adventure, 0f },
            };
            // Ordinary rounds have six slots; only BattleScene can appear more than once among
            // them.
            missionCount = 6;
        }
        

        //确定正式的关卡数据
        MissionType[] missionTypes = new MissionType[missionCount];

        //从概率数据里面挑出合法数据
        bool legalBossSceneSelect = false;
        // Each flag lets its mission type fill at most one slot. SkillShop and PetShop share
        // legalSkillShop, and Rest and Adventure share legalRestScene, so each pair yields at most
        // one slot between them.
        bool legalBattleScene = false;
        bool legalRestScene = false;
        bool legalSkillShop = false;
        bool legalTrain = false;
        bool legalPetSynthesis = false;
        bool legalEyes = false;
        // For each slot the branches are tried from top to bottom. The first branch whose
        // Extension.R check passes while its flag is still false takes the slot; if none does, the
        // slot becomes BattleScene.
        for (int i = 0; i < missionCount; i++)
        {
            if (Extension.R((float)missionTypeRandom[MissionType.BossScene]) && legalBossSceneSelect==false)
            {
                legalBossSceneSelect = true;
                missionTypes[i] = MissionType.BossScene;
            }
            else if (Extension.R((float)missionTypeRandom[MissionType.InfernalMobs]) && legalBattleScene == false)
            {
                // legalBattleScene guards InfernalMobs, not BattleScene, and legalTrain below
                // guards FarmScene.
                legalBattleScene = true;
                missionTypes[i] = MissionType.InfernalMobs;
            }
            else if (Extension.R((float)missionTypeRandom[MissionType.FarmScene]) && legalTrain== false)
            {
                legalTrain = true;
                missionTypes[i] = MissionType.FarmScene;
            }
            else if (Extension.R((float)missionTypeRandom[MissionType.PetSynthesis]) && legalPetSynthesis== false)
            {
                legalPetSynthesis = true;
                missionTypes[i] = MissionType.PetSynthesis;
            }
            else if (Extension.R((float)missionTypeRandom[MissionType.Eyes]) && legalEyes == false)
            {
                legalEyes = true;
                missionTypes[i] = MissionType.Eyes;
            }
            else if (Extension.R((float)missionTypeRandom[MissionType.SkillShop]) && legalSkillShop == false)
            {
                legalSkillShop = true;
                missionTypes[i] = MissionType.SkillShop;
            }
            else if (Extension.R((float)missionTypeRandom[MissionType.PetShop]) && legalSkillShop == false)
            {
                legalSkillShop = true;
                missionTypes[i] = MissionType.PetShop;
            }
            else if (Extension.R((float)missionTypeRandom[MissionType.Rest]) && legalRestScene == false)
            {
                legalRestScene = true;
                missionTypes[i] = MissionType.Rest;
            }
            else if (Extension.R((float)missionTypeRandom[MissionType.Adventure]) && legalRestScene == false)
            {
                legalRestScene = true;
                missionTypes[i] = MissionType.Adventure;
            }
            else
            {
                // BattleScene has no flag, so it can fill any number of slots, e.g.
                // "BattleScene,PetSynthesis,BattleScene,BattleScene,FarmScene,BattleScene".
                missionTypes[i] = MissionType.BattleScene;
            }
        }

        //使用编码方式返回结果
        string missionTypeResult = "";
        // Names are joined with a trailing comma that the Substring then drops. missionCount is at
        // least 1, so the string is never empty at that point.
        foreach (var item in missionTypes)
        {
            missionTypeResult += item.ToString() + ",";
        }
        missionTypeResult = missionTypeResult.Substring(0, missionTypeResult.Length - 1);

        return missionTypeResult;
    }

}
