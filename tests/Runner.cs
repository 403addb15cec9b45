using System.Diagnostics;

namespace Game.Tests;

// Drives the runner in play/ as a separate process, as a player's command file would, with its own PlayerPrefs file.
public sealed class Runner : IDisposable
{
    /// <summary>
    /// Each Runner has its own folder and prefs file. Tests never share saves, while scripts run on
    /// one Runner do.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("game-test-").FullName;
    public readonly Dictionary<string, string> Env = new();

    public string Prefs => Path.Combine(dir, "PlayerPrefs.txt");

    public string Run(string script)
    {
        var psi = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Play.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = dir,
        };
        psi.Environment["PLAYERPREFS_PATH"] = Prefs;
        foreach (var kv in Env) psi.Environment[kv.Key] = kv.Value;
        using var p = Process.Start(psi)!;
        p.StandardInput.Write(script);
        p.StandardInput.Close();
        // Output is read while the process runs, so a full pipe cannot stall the wait below.
        var read = p.StandardOutput.ReadToEndAsync();
        // A script that hangs the game is ended after two minutes, and its test fails on what was printed by then.
        if (!p.WaitForExit(120000)) p.Kill(true);
        string output = read.Result;
        return output;
    }

    /// <summary>
    /// Empty lines are dropped, so a print of empty text adds no entry and shifts later indexes.
    /// </summary>
    public string[] Lines(string script) => Run(script).Split('\n', StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// Deleting the folder also removes the prefs file kept between scripts.
    /// </summary>
    public void Dispose() => Directory.Delete(dir, true);
}
