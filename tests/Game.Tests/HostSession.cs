using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Starts the game in the host as a player does, in a process of its own with its own save folder,
/// and drives it by the host's commands; a later session on the same folder resumes the save.
/// </summary>
public sealed class HostSession
{
    public string SaveFolder { get; } = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    /// <summary>Runs the commands, then quit, and returns all that the host printed.</summary>
    public string Run(params string[] commands)
    {
        var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = AppContext.BaseDirectory,
        };
        info.Environment["GAME_DATA"] = SaveFolder;
        using (Process process = Process.Start(info))
        {
            var error = process.StandardError.ReadToEndAsync();
            foreach (string command in commands)
            {
                process.StandardInput.WriteLine(command);
            }
            process.StandardInput.WriteLine("quit");
            string output = process.StandardOutput.ReadToEnd();
            if (!process.WaitForExit(120000))
            {
                process.Kill();
            }
            return output + error.Result;
        }
    }
}
