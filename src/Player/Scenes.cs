// Stands in for the game's Unity scene files (TitleScreen, SongSelect, DifficultySelect, Gameplay), which are not in the project:
// it makes each scene's objects that the scripts find by name or receive in their fields, wired as the scripts expect.
// The order in which objects are made is the order in which they start and update.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Called with each loaded scene's name, after the old scene's roots that are not kept across
    /// loads are gone; any other name builds nothing.
    /// </summary>
    public static void Build(string scene)
    {
        if (scene == "TitleScreen") TitleScreen();
        else if (scene == "SongSelect") SongSelect();
        else if (scene == "DifficultySelect") DifficultySelect();
        else if (scene == "Gameplay") Gameplay();
    }

    static void TitleScreen()
    {
        var bgm = Make("Title BGM");
        bgm.AddComponent<BGM>();
        var music = bgm.AddComponent<AudioSource>();
        music.clip = Resources.Load<AudioClip>("title_bgm_loop");
        // Played while the scene is built, before any script starts, so the title loop is already
        // playing on the first frame.
        music.Play();
        var canvas = Make("TitleScreenCanvas");
        Make("Logo", canvas, 0, 150).AddComponent<logo_>();
        var pressEnter = Label("PressEnter", "press enter", canvas, 0, -100);
        var tutorialButton = Label("TutorialButton", "H: how to play", canvas, 0, -200);
        // Made as roots, not under the canvas, and hidden: an inactive object neither starts,
        // updates nor shows until the title script turns it on.
        var tutorial = Label("TutorialScreen", "Hit each note with its key (Q A Z X C D E W) as it reaches its activator. Esc: back", null);
        var loading = Label("LoadingScreen", "Loading", null);
        tutorial.SetActive(false);
        loading.SetActive(false);
        // Bar lies under the hidden loading screen, so its Animation appears only when
        // LoadingScreen is made active.
        var bar = Make("Bar", loading);
        bar.AddComponent<Animation>();
        // Wired once every target exists; each name must match a titlescreenscript field exactly,
        // the lowercase bar included.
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
        // Three slots 210 apart, the middle one level with the panel; SongScroll starts on the
        // first frame, by which time all three are its children.
        foreach (float y in new[] { 210f, 0f, -210f })
        {
            var slot = Make("Slot", panel, -1.4217f, y);
            slot.AddComponent<RectTransform>();
            slot.AddComponent<SlotAnimation>();
        }
        var menu = Make("SongMenu");
        menu.AddComponent<SongEnter>();
        menu.AddComponent<SongReturn>();
        // Three score labels in a column at x 500, 100 apart, assigned straight into highscore's
        // fields.
        var scores = Make("HighscoreCanvas");
        var panelScores = scores.AddComponent<highscore>();
        panelScores.EasyScore = Label("EasyScore", "", scores, 500, 100).GetComponent<Text>();
        panelScores.MediumScore = Label("MediumScore", "", scores, 500, 0).GetComponent<Text>();
        panelScores.HardScore = Label("HardScore", "", scores, 500, -100).GetComponent<Text>();
        // SongInfoHandler keeps the chosen song and difficulty; the tests find it again in
        // Gameplay.
        Make("SongInfoHandler").AddComponent<SongChoice>();
    }

    static void DifficultySelect()
    {
        var canvas = Make("DifficultyCanvas");
        var events = Make("EventSystem");
        // diffselect, DiffEnter and DiffReturn share the EventSystem object, and start and update
        // in that order.
        var select = events.AddComponent<diffselect>();
        events.AddComponent<DiffEnter>();
        events.AddComponent<DiffReturn>();
        float y = 100;
        // Each difficulty gets a plain label and a highlighted one at the same spot (y 100, 0,
        // -100), wired to diffselect fields of those names, such as Easy and EasySelected.
        foreach (string difficulty in new[] { "Easy", "Medium", "Hard" })
        {
            Wire(select, difficulty, Label(difficulty, difficulty, canvas, 0, y));
            Wire(select, difficulty + "Selected", Label(difficulty + "Selected", "> " + difficulty + " <", canvas, 0, y));
            y -= 100;
        }
    }

    // SongPlayer first, Pause_BG (PauseMenu) next and GameManager after the Canvas: PlaySong finds Pause_BG before
    // GameManager hides it, and each frame PlaySong updates before PauseMenu, and PauseMenu before GameManager.
    static void Gameplay()
    {
        var player = Make("SongPlayer");
        player.AddComponent<AudioSource>();
        player.AddComponent<PlaySong>();
        var canvas = Make("Canvas");
        var score = Label("Score", "", canvas, 600, 300);
        var combo = Label("Combo", "", canvas, 600, 200);
        var pause = Make("Pause_BG", canvas);
        pause.AddComponent<PauseMenu>();
        Make("Resume", pause, 0, 100).AddComponent<Image>();
        Make("Retry", pause).AddComponent<Image>();
        Make("Return", pause, 0, -100).AddComponent<Image>();
        // Notes holds NoteParent and the NoteSprite template, whose NoteObject receives the four
        // effect templates below.
        var notes = Make("Notes", canvas).AddComponent<appearandanimate>();
        notes.NoteParent = Make("NoteParent", notes.gameObject).transform;
        notes.NoteSprite = Make("NoteSprite", notes.gameObject);
        notes.NoteSprite.AddComponent<RectTransform>();
        notes.NoteSprite.AddComponent<Collider2D>().radius = 5;
        var note = notes.NoteSprite.AddComponent<NoteObject>();
        for (int direction = 1; direction <= 8; direction++) // as notemotion flies them, keys Q A Z X C D E W
        {
            // Direction 1 (Q) gives 3π/4, placing its activator near (-190.9, 190.9), up and left;
            // each next key turns π/4 anticlockwise, so A at π sits at (-270, 0) and W at 5π/2 at
            // (0, 270).
            float angle = Mathf.PI / 4 * (direction - 1) + 3 * Mathf.PI / 4;
            var activator = Make("Activator " + "QAZXCDEW"[direction - 1], canvas, 270 * Mathf.Cos(angle), 270 * Mathf.Sin(angle));
            activator.tag = "Activator";
            activator.AddComponent<Collider2D>().radius = 55; // with the note's 5, reached from 60 units off
        }
        Make("Effects", canvas);
        var templates = Make("Effect templates", canvas);
        // Hiding the templates' parent keeps all four from starting, updating or showing.
        templates.SetActive(false);
        note.hitEffect = Effect("Normal", templates);
        note.goodEffect = Effect("Good", templates);
        note.perfectEffect = Effect("Perfect", templates);
        note.missEffect = Effect("Miss", templates);
        var manager = Make("GameManager").AddComponent<GameManager>();
        // In the tests a combo of 4 already gives multiplier 2.
        manager.multiplierThresholds = new[] { 4, 8, 16 };
        manager.scoreText = score.GetComponent<Text>();
        manager.comboText = combo.GetComponent<Text>();
        // Results is a root outside Canvas, so its labels can stay shown once Canvas is gone at
        // the end of the song.
        var results = manager.resultsScreen = Make("Results");
        manager.normalsText = Label("Normal", "", results, 0, 200).GetComponent<Text>();
        manager.goodsText = Label("Good", "", results, 0, 150).GetComponent<Text>();
        manager.perfectsText = Label("Perfect", "", results, 0, 100).GetComponent<Text>();
        manager.missesText = Label("Miss", "", results, 0, 50).GetComponent<Text>();
        manager.percentHitText = Label("Hit", "", results).GetComponent<Text>();
        manager.finalScoreText = Label("Final score", "", results, 0, -50).GetComponent<Text>();
        // Six rank objects at one spot, best to worst; the tests expect only the earned one to be
        // found, such as Rank: the rest at 16.7% hits.
        manager.ranksactive = new[] { "all hit", "over 90%", "over 80%", "over 70%", "over 60%", "the rest" }
            .Select(rank => Make("Rank: " + rank, results, 0, -100)).ToArray();
        Make("SceneListener").AddComponent<ReturnToMainMenu>();
        Make("HighscoreUpdater").AddComponent<highscore>();
    }

    static GameObject Effect(string name, GameObject templates)
    {
        var effect = Make(name, templates);
        effect.AddComponent<EffectObject>();
        return effect;
    }

    /// <summary>
    /// Position is set after parenting, so x and y are offsets from the parent; with no parent the
    /// object is a scene root. Resume, at (0, 100) under Pause_BG at the canvas origin, sits at (0,
    /// 100).
    /// </summary>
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
