using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Runs the built host as its own process, fed typed commands, and returns what it prints.
/// </summary>
static class Game
{
    /// <summary>From the start to the level select, with the digital controls chosen.</summary>
    public const string ToLevelSelect = "frames 30\nclick digital\nframes 30\n";

    /// <summary>From the level select into level 1, with its title up.</summary>
    public const string IntoLevel1 = ToLevelSelect + "click 1\nframes 30\nclick brief\nframes 5\n";

    /// <summary>From a win screen, next, then the next level's brief.</summary>
    public const string Next = "frames 41\nclick next\nframes 41\nclick brief\nframes 5\n";

    public static string Run(string commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll")) {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var host = Process.Start(start);
        host.StandardInput.Write(commands);
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        return output;
    }

    /// <summary>What was printed up to each show and by it, a block a show.</summary>
    public static string[][] Shows(string output)
    {
        var blocks = output.Split("camera on:");
        return blocks.Take(blocks.Length - 1).Select((b, i) => (b + "camera on:" + blocks[i + 1].Split('\n')[0]).Split('\n')).ToArray();
    }

    public static int Count(string output, string line) => output.Split('\n').Count(l => l == line);
}
