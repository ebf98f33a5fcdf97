using System;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests that run the game's classes in this process share one game: the host's scene, started
/// once, with the monster prefabs given the content that the editor gives them (a MonsterMoveController,
/// the main body). They run one after another.
/// </summary>
[CollectionDefinition("Game in this process")]
public class GameInThisProcess : ICollectionFixture<GameInThisProcess>
{
    public GameInThisProcess()
    {
        Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
        var config = new XmlDocument();
        config.LoadXml(Resources.Load<TextAsset>("Config/Monster").text);
        foreach (XmlElement e in config.DocumentElement.ChildNodes.OfType<XmlElement>())
        {
            string id = e.GetAttribute("id");
            foreach (string kind in new[] { "Common", "Boss" })
            {
                Monster monster = ((GameObject)Resources.Load("Stage/Role/Monster/" + kind + "/" + id + "/" + id)).GetComponent<Monster>();
                monster.moveController = monster.gameObject.AddComponent<MonsterMoveController>();
                monster.mainBody.main = true;
            }
        }
        Host.Start();
    }
}
