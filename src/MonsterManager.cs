/*
 * Loads monster definitions and per-scene monster groups from two XML config resources into static
 * collections when the singleton is constructed. The constructor keeps the monster element list,
 * so CreateMonsterModel can later build a MonsterModel by scanning for a matching id. It also
 * fills a table of SceneMonsterData keyed by the scene's integer type, which GetSceneMonsterData
 * reads. Both lookups read static state that only the constructor sets, so the instance must exist
 * before they are called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class MonsterManager : Singleton<MonsterManager>
{
    public static List<string> monsterIdList = new List<string>();
    /// <summary>
    /// Kept after loading so CreateMonsterModel can rescan the elements; it stays null until the
    /// constructor runs.
    /// </summary>
    static XmlNodeList monsterNodeList;
    public MonsterManager() {
        //根据配置表加载
        TextAsset text = Resources.Load("Config/Monster") as TextAsset;
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(text.text);
        monsterNodeList = xml.SelectSingleNode("Code").ChildNodes;
        foreach (XmlNode node in monsterNodeList)  //遍历节点下的每个子节点
        {
            if (node is XmlComment) continue;
            XmlElement element = node as XmlElement;
            string id = element.GetAttribute("id");
            // monsterIdList is static and only ever appended to, so each constructor run adds
            // every id again.
            monsterIdList.Add(id);
        }

        //加载场景怪物
        text = Resources.Load("Config/SceneMonster") as TextAsset;
        XmlDocument xml1 = new XmlDocument();          //创建一个xml文档
        xml1.LoadXml(text.text);                          //加载xml文件
        XmlNodeList nodeList1 = xml1.SelectSingleNode("Code").ChildNodes;                   //获取节点集合
        foreach (XmlNode node in nodeList1)  //遍历节点下的每个子节点
        {
            if (node is XmlComment) continue;          //如果该节点的内容为注释文件，则跳过执行下一个节点
            XmlElement element = node as XmlElement;  //获取子节点元素为xml元素
            SceneMonsterData sceneMonsterData = new SceneMonsterData();
            // common is always split, so an empty attribute yields an array holding one empty
            // string, while "a,b" gives ["a","b"].
            sceneMonsterData.common = element.GetAttribute("common").ToString().Split(',');

            // For elite, rare and boss, an empty or absent attribute becomes null instead of an
            // array, so readers must check before use.
            sceneMonsterData.elite = element.GetAttribute("elite").ToString() != "" ? element.GetAttribute("elite").ToString().Split(',') :null;
            sceneMonsterData.rare = element.GetAttribute("rare").ToString() != "" ? element.GetAttribute("rare").ToString().Split(',') :null;
            sceneMonsterData.boss = element.GetAttribute("boss").ToString() != "" ? element.GetAttribute("boss").ToString().Split(',') :null;
            // Hashtable.Add throws on a repeated type, and int.Parse throws if the type attribute
            // is missing or not numeric.
            monsterData.Add(int.Parse(element.GetAttribute("type")), sceneMonsterData);
        }

    }
    public static MonsterModel CreateMonsterModel(string id) {
        foreach (XmlNode node in monsterNodeList)  //遍历节点下的每个子节点
        {
            if (node is XmlComment) continue;
            XmlElement element = node as XmlElement;
            string id_node = element.GetAttribute("id");
            if (id == id_node)
            {
                return new MonsterModel(element);
            }
        }
        return null;
    }
    private static Hashtable monsterData = new Hashtable();
    public static SceneMonsterData GetSceneMonsterData(int type)
    {
        // The int key is boxed and matched by value; an unknown type returns null through the as
        // cast.
        return monsterData[type] as SceneMonsterData;
    }
}
