/*
 * Plays the Gameplay scene frame by frame and checks scoring, combo, pause, retry, the results
 * screen and high-score saving against what the scripts show and what GameManager keeps. Each test
 * reaches Gameplay through Play.ToGameplay and then feeds lines that are either a frame count or
 * key names for one frame; at 60 frames a second, 120 frames are two seconds of song. Manager and
 * Song are looked up again at each use, so they follow a retry or a reload, and Scores reads the
 * saved high-score file from the Saves folder.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    static GameManager Manager => GameManager.instance;
    static AudioSource Song => Play.Find("SongPlayer").GetComponent<AudioSource>();
    static string Scores => File.ReadAllText(Path.Combine(Application.persistentDataPath, "highscores.json"));

    [Fact]
    public void NotesFlyToTheirActivatorsAndAreJudgedByDistance()
    {
        Play.ToGameplay();
        Assert.Equal(("song1", true), (Song.clip.name, Song.isPlaying));
        Assert.Equal(6, Manager.totalNotes);
        // After 120 frames the first note, Q, is at its activator: pressing then gives a Perfect
        // worth 150 and starts the combo at 1.
        Play.Lines("120", "Q");
        Assert.Equal(("150", "Combo\nx1", "Perfect"), (Play.Text("Score"), Play.Text("Combo"), Play.Effects()));
        // D 17 frames later is judged Normal and adds 100; Effects lists every effect still
        // showing, oldest first.
        Play.Lines("17", "D");
        Assert.Equal(("250", "Perfect Normal"), (Play.Text("Score"), Play.Effects()));
        // Z after 47 more frames is a Good worth 125 (250 + 125 = 375), and with no miss between,
        // the combo reaches 3.
        Play.Lines("47", "Z");
        Assert.Equal(("375", "Combo\nx3", "Normal Good"), (Play.Text("Score"), Play.Text("Combo"), Play.Effects()));
        // Letting 61 frames pass with no key misses the next note: the score stays, the combo
        // drops to 0 and only the Miss effect remains.
        Play.Lines("61");
        Assert.Equal(("375", "Combo\nx0", 1f, "Miss"), (Play.Text("Score"), Play.Text("Combo"), Manager.missedHits, Play.Effects()));
    }

    [Fact]
    public void KeysDoNothingWithNoNoteInReach()
    {
        Play.ToGameplay();
        // Q at 100 frames is too early and D comes with no D note in reach; neither scores, and
        // neither shows an effect.
        Play.Lines("99", "Q", "21", "D");
        Assert.Equal(("0", ""), (Play.Text("Score"), Play.Effects()));
        // The early Q did not use up the note: Q now still scores its 150.
        Play.Lines("Q");
        Assert.Equal("150", Play.Text("Score"));
    }

    [Fact]
    public void AMissResetsComboAndMultiplierAfterTheyRose()
    {
        Play.ToGameplay();
        // Four hits 29 frames apart raise the combo to 4, which reaches the first threshold of 4
        // and makes the multiplier 2, for a score of 600.
        Play.Lines("120", "Q", "29", "D", "29", "Z", "29", "W");
        Assert.Equal((4, 2, "600"), (Manager.combo, Manager.currentMultiplier, Play.Text("Score")));
        Play.Lines("59");
        Assert.Equal((0, 1), (Manager.combo, Manager.currentMultiplier));
        // After the reset one more hit adds 150, from 600 to 750, the value of a Perfect at
        // multiplier 1.
        Play.Lines("30", "A");
        Assert.Equal("750", Play.Text("Score"));
    }

    [Fact]
    public void PauseStopsEverythingAndTheMenuResumesWhereTheGameStopped()
    {
        Play.ToGameplay();
        // One frame after Escape the pause menu is up and the song has stopped.
        Play.Lines("109", "Escape", "1");
        var music = Song;
        Assert.NotNull(Play.Find("Pause_BG"));
        Assert.False(music.isPlaying);
        float at = music.time;
        // While paused, 60 frames and a Q that would have met the first note change neither the
        // score nor the song time, and DownArrow moves the highlight from Resume to Retry, shown
        // by its _on sprite.
        Play.Lines("60", "Q", "DownArrow");
        Assert.Equal(("0", at), (Play.Text("Score"), music.time));
        Assert.Equal(("resume", "retry_on", "return"), (Sprite("Resume"), Sprite("Retry"), Sprite("Return")));
        Play.Lines("UpArrow");
        Assert.Equal(("resume_on", "retry"), (Sprite("Resume"), Sprite("Retry")));
        Play.Lines("Return", "1");
        Assert.Null(Play.Find("Pause_BG"));
        Assert.True(music.isPlaying);
        // Escape also closes the menu, and no results are shown.
        Play.Lines("Escape", "5", "Escape", "1");
        Assert.Null(Play.Find("Pause_BG"));
        Assert.True(music.isPlaying);
        Assert.Null(Play.Find("Results"));
        // Q still lands Perfect on the first note, so the paused frames did not move the chart.
        Play.Lines("7", "Q");
        Assert.Equal("Perfect", Play.Effects());
    }

    static string Sprite(string name) => Play.Find(name).GetComponent<Image>().sprite.name;

    [Fact]
    public void RetryRestartsChartSongAndScore()
    {
        Play.ToGameplay();
        // Escape, DownArrow to Retry, then Return restarts the song from its start with score,
        // combo and counts all at zero.
        Play.Lines("120", "Q", "10", "Escape", "DownArrow", "Return");
        Assert.Equal(("0", "Combo\nx0", 0f), (Play.Text("Score"), Play.Text("Combo"), Manager.perfectHits));
        Assert.True(Song.time < 0.1f);
        // AllPerfect then plays the whole restarted chart: six Perfects make 1200.
        Play.Lines(Play.AllPerfect);
        Assert.Equal(("1200", 6f), (Play.Text("Score"), Manager.perfectHits));
    }

    [Fact]
    public void ReturnFromThePauseMenuGoesBackToSongSelectWithItsMusic()
    {
        Play.ToGameplay();
        Assert.Null(Play.Find("Title BGM"));
        // From Resume, UpArrow wraps round to Return, which within two frames leaves for
        // SongSelect and starts song1's preview.
        Play.Lines("10", "Escape", "UpArrow", "Return", "2");
        Assert.Equal("SongSelect", Play.Scene);
        Assert.Equal(("song1_preview", true), (Play.Music.clip.name, Play.Music.isPlaying));
        Assert.NotNull(Play.Find("HighscoreCanvas"));
    }

    [Fact]
    public void ResultsShowCountsShareRankAndScoreThenReturn()
    {
        Play.ToGameplay();
        Play.Lines("120", "Q", "400");
        Assert.Null(Play.Find("Canvas"));
        // One hit out of six notes shows as 16.7%.
        Assert.Equal(new[] { "0", "0", "1", "5", "16.7%", "150" },
            new[] { Play.Text("Normal"), Play.Text("Good"), Play.Text("Perfect"), Play.Text("Miss"), Play.Text("Hit"), Play.Text("Final score") });
        Assert.NotNull(Play.Find("Rank: the rest"));
        Assert.Null(Play.Find("Rank: all hit"));
        Play.Lines("Return", "1");
        Assert.Equal("SongSelect", Play.Scene);
        Assert.Equal(("song1_preview", true), (Play.Music.clip.name, Play.Music.isPlaying));
    }

    [Fact]
    public void AHigherScoreIsSavedAndShownALowerOneChangesNothing()
    {
        Play.ToGameplay();
        // All six Perfect at Medium, the difficulty ToGameplay picks, earns the top rank and saves
        // 1200 under mediumScore.
        Play.Lines(Play.AllPerfect);
        Play.Lines("300");
        Assert.NotNull(Play.Find("Rank: all hit"));
        Assert.Contains("\"mediumScore\":1200", Scores);
        Play.Lines("Return", "1");
        Assert.Equal("1200", Play.Text("MediumScore"));
        string saved = Scores;
        // The same song and difficulty again, with a single Perfect for 150, leaves both the file
        // and the panel at 1200.
        Play.Lines("Return", "DownArrow", "Return", "121", "Q", "400", "Return", "1");
        Assert.Equal((saved, "1200"), (Scores, Play.Text("MediumScore")));
    }
}
