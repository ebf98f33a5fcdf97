using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

/// <summary>
/// Starts the game in the host as a player does, in a process of its own with its own save folder,
/// and drives it by the host's commands; a later session on the same folder resumes the save.
/// </summary>
public sealed class HostSession
{
    public string SaveFolder { get; } = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    /// <summary>A value of the save (PlayerPrefs), as text; null when the key is not saved.</summary>
    public string Saved(string key)
    {
        using (JsonDocument save = JsonDocument.Parse(File.ReadAllText(Path.Combine(SaveFolder, "PlayerPrefs.json"))))
        {
            foreach (JsonProperty kind in save.RootElement.EnumerateObject())
            {
                if (kind.Value.TryGetProperty(key, out JsonElement value))
                {
                    return value.ToString();
                }
            }
        }
        return null;
    }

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
