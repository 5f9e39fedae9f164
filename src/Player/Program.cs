// The start of the game, in place of the Unity player: loads the title screen, plays the lines typed on standard
// input as frames, and after each line prints the screen (the stand-in for the renderer).
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static void Main()
    {
        Start();
        Console.WriteLine("Type a number of frames to wait, or key names to press in one frame (Return Escape UpArrow DownArrow W S H Q A Z X C D E).");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Play(line)) Console.Write(Screen());
            else Console.WriteLine("Skipped, neither a number of frames nor key names: " + line);
        }
    }

    public static void Start() => Engine.Start(Scenes.Build, "TitleScreen");

    // A number N runs N frames with no key; key names run one frame with those keys pressed.
    public static bool Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 1 && uint.TryParse(words[0], out uint frames))
        {
            for (uint i = 0; i < frames; i++) Engine.Frame();
            return true;
        }
        if (words.Length == 0 || !words.All(word => Enum.GetNames<KeyCode>().Contains(word, StringComparer.OrdinalIgnoreCase))) return false;
        Engine.Frame(words.Select(word => Enum.Parse<KeyCode>(word, true)).ToArray());
        return true;
    }

    // The active scene and frame, then every active object in hierarchy order, indented by depth.
    public static string Screen()
    {
        var screen = new StringBuilder($"== {SceneManager.GetActiveScene().name}, frame {Engine.frameCount} ==\n");
        foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) Show(root.transform, 0, screen);
        return screen.ToString();
    }

    static void Show(Transform transform, int depth, StringBuilder screen)
    {
        var obj = transform.gameObject;
        if (!obj.activeSelf) return;
        screen.Append(' ', 2 * depth).Append(obj.name);
        var text = obj.GetComponent<Text>();
        if (text != null) screen.Append(" \"").Append(text.text.Replace("\n", " ")).Append('"');
        var image = obj.GetComponent<Image>();
        if (image != null && image.sprite != null) screen.Append(" [").Append(image.sprite.name).Append(']');
        var audio = obj.GetComponent<AudioSource>();
        if (audio != null && audio.clip != null)
            screen.Append($" ({audio.clip.name} {(audio.isPlaying ? "playing" : "not playing")}, volume {audio.volume:0.###})");
        var animation = obj.GetComponent<Animation>();
        if (animation != null && animation.isPlaying) screen.Append(" (animation playing)");
        var at = transform.position;
        if (at.x != 0 || at.y != 0 || at.z != 0) screen.Append($" at ({Round(at.x)}, {Round(at.y)})");
        float turn = transform.localRotation.eulerAngles.z;
        if (turn != 0) screen.Append($" turned {turn:0.##}");
        screen.Append('\n');
        for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), depth + 1, screen);
    }

    static string Round(float value) => (Math.Round(value, 1) + 0).ToString("0.#");
}
