// Stands in for the game's Unity scene files (TitleScreen, SongSelect, DifficultySelect), which are not in the project:
// it makes each scene's objects that the scripts find by name or receive in their fields, wired as the scripts expect.
// The order in which objects are made is the order in which they start and update.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "TitleScreen") TitleScreen();
        else if (scene == "SongSelect") SongSelect();
        else if (scene == "DifficultySelect") DifficultySelect();
    }

    static void TitleScreen()
    {
        var bgm = Make("Title BGM");
        bgm.AddComponent<BGM>();
        var music = bgm.AddComponent<AudioSource>();
        music.clip = Resources.Load<AudioClip>("title_bgm_loop");
        music.Play();
        var canvas = Make("TitleScreenCanvas");
        Make("Logo", canvas, 0, 150).AddComponent<logo_>();
        var pressEnter = Label("PressEnter", "press enter", canvas, 0, -100);
        var tutorialButton = Label("TutorialButton", "H: how to play", canvas, 0, -200);
        var tutorial = Label("TutorialScreen", "Hit each note with its key (Q A Z X C D E W) as it reaches its activator. Esc: back", null);
        var loading = Label("LoadingScreen", "Loading", null);
        tutorial.SetActive(false);
        loading.SetActive(false);
        var bar = Make("Bar", loading);
        bar.AddComponent<Animation>();
        var script = Make("TitleScreen").AddComponent<titlescreenscript>();
        Wire(script, "TitleScreenCanvas", canvas);
        Wire(script, "TutorialScreen", tutorial);
        Wire(script, "LoadingScreen", loading);
        Wire(script, "PressEnter", pressEnter);
        Wire(script, "TutorialButton", tutorialButton);
        Wire(script, "bar", bar);
    }

    static void SongSelect()
    {
        var panel = Make("Panel", Make("Canvas"));
        panel.AddComponent<SongScroll>();
        foreach (float y in new[] { 210f, 0f, -210f })
        {
            var slot = Make("Slot", panel, -1.4217f, y);
            slot.AddComponent<RectTransform>();
            slot.AddComponent<SlotAnimation>();
        }
        var menu = Make("SongMenu");
        menu.AddComponent<SongEnter>();
        menu.AddComponent<SongReturn>();
        var scores = Make("HighscoreCanvas");
        var panelScores = scores.AddComponent<highscore>();
        panelScores.EasyScore = Label("EasyScore", "", scores, 500, 100).GetComponent<Text>();
        panelScores.MediumScore = Label("MediumScore", "", scores, 500, 0).GetComponent<Text>();
        panelScores.HardScore = Label("HardScore", "", scores, 500, -100).GetComponent<Text>();
        Make("SongInfoHandler").AddComponent<SongChoice>();
    }

    static void DifficultySelect()
    {
        var canvas = Make("DifficultyCanvas");
        var events = Make("EventSystem");
        var select = events.AddComponent<diffselect>();
        events.AddComponent<DiffEnter>();
        events.AddComponent<DiffReturn>();
        float y = 100;
        foreach (string difficulty in new[] { "Easy", "Medium", "Hard" })
        {
            Wire(select, difficulty, Label(difficulty, difficulty, canvas, 0, y));
            Wire(select, difficulty + "Selected", Label(difficulty + "Selected", "> " + difficulty + " <", canvas, 0, y));
            y -= 100;
        }
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static GameObject Label(string name, string text, GameObject parent, float x = 0, float y = 0)
    {
        var obj = Make(name, parent, x, y);
        obj.AddComponent<Text>().text = text;
        return obj;
    }

    // Sets a field that the Unity editor would fill in, [SerializeField] private ones included.
    static void Wire(MonoBehaviour script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
}
