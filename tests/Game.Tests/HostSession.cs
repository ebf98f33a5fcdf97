using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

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

    /// <summary>Sets values of the save as a run leaves them (ints as ints, else strings), in a new save if there is none.</summary>
    public HostSession Save(params (string key, object value)[] values)
    {
        string file = Path.Combine(SaveFolder, "PlayerPrefs.json");
        JsonNode save = JsonNode.Parse(File.Exists(file) ? File.ReadAllText(file) : "{\"ints\":{\"version_1.2.1\":1,\"version_1.2.3\":1,\"MissionLevel\":1},\"floats\":{},\"strings\":{}}");
        foreach (var (key, value) in values)
        {
            save[value is int ? "ints" : "strings"][key] = value is int i ? JsonValue.Create(i) : JsonValue.Create((string)value);
        }
        Directory.CreateDirectory(SaveFolder);
        File.WriteAllText(file, save.ToJsonString());
        return this;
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
