using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the console player does, in a fresh copy of src/Assets, so that the tracked highscores.json stays as it is.
static class Play
{
    static readonly string assets = Path.Combine(FindSource(AppContext.BaseDirectory), "Assets");

    /// <summary>
    /// Walks up from the test output folder. If no folder above holds src/Game.csproj, the folder
    /// becomes null and Path.Combine throws.
    /// </summary>
    static string FindSource(string folder) =>
        File.Exists(Path.Combine(folder, "src", "Game.csproj")) ? Path.Combine(folder, "src") : FindSource(Path.GetDirectoryName(folder));

    public static void Start()
    {
        string copy = Path.Combine(Path.GetTempPath(), "rhythm-game-tests");
        // Deleting the whole copy also drops its Saves folder, so no test sees an earlier test's
        // high scores.
        if (Directory.Exists(copy)) Directory.Delete(copy, true);
        foreach (string file in Directory.GetFiles(assets, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(copy, "Assets", Path.GetRelativePath(assets, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        // Resources and persistentDataPath both resolve against the current directory, so it must
        // point at the copy before the game starts.
        Directory.SetCurrentDirectory(copy);
        Program.Start();
    }

    public static void Lines(params string[] lines)
    {
        // Program.Play must accept every line. A refusal fails with the line as the message.
        foreach (string line in lines) Assert.True(Program.Play(line), line);
    }

    public static void ToSongSelect()
    {
        Start();
        Lines("Return", "210");
    }

    // Song 1 on Medium, one frame in: its first note (Q) is dead on its activator for a key pressed 122 frames in.
    public static void ToGameplay()
    {
        ToSongSelect();
        Lines("Return", "DownArrow", "Return", "1");
    }

    // Each of song 1 Medium's six notes hit dead on, from the start of the chart.
    public static readonly string[] AllPerfect = { "120", "Q", "29", "D", "29", "Z", "29", "W", "29", "C", "59", "A" };

    public static string Effects()
    {
        var effects = Find("Effects").transform;
        return string.Join(" ", Enumerable.Range(0, effects.childCount).Select(i => effects.GetChild(i).gameObject.name));
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    public static GameObject Find(string name) => GameObject.Find(name);

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    public static AudioSource Music => Find("Title BGM").GetComponent<AudioSource>();
}
