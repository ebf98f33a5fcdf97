using System;
using System.IO;
using Xunit;

/// <summary>
/// The tests that run the game's classes in this process share one game: the host's scene, started
/// once. They run one after another.
/// </summary>
[CollectionDefinition("Game in this process")]
public class GameInThisProcess : ICollectionFixture<GameInThisProcess>
{
    public GameInThisProcess()
    {
        Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
        Host.Start();
    }
}
