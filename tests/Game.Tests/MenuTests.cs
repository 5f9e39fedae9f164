/*
 * Drives the title, song-select and difficulty-select scenes with lines of frame counts or key
 * names and checks what each menu shows, which scene is active, and the music. Slots reads the
 * song list from the screen: each Panel child's sprite name and rounded height, top first. Centre
 * reads the songIndex that SlotAnimation holds on the third entry of SongScroll's scroll_list. A
 * slide of the list takes about 25 frames, so tests wait 30 before the next move.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static string Slots()
    {
        var panel = Play.Find("Panel").transform;
        // Sorting by height makes the result independent of the order of Panel's children, which
        // the scroll may change.
        return string.Join(" ", Enumerable.Range(0, panel.childCount).Select(panel.GetChild).OrderByDescending(t => t.position.y)
            .Select(t => t.gameObject.GetComponent<Image>().sprite.name + "@" + (int)System.Math.Round(t.position.y)));
    }

    static int Centre() => Play.Find("Panel").GetComponent<SongScroll>().scroll_list[2].GetComponent<SlotAnimation>().songIndex;

    [Fact]
    public void TitleShowsAndHidesTheTutorialThenLoadsSongSelect()
    {
        Play.Start();
        // H opens the tutorial and hides the press-enter prompt; Return while the tutorial is open
        // loads nothing.
        Play.Lines("H");
        Assert.NotNull(Play.Find("TutorialScreen"));
        Assert.Null(Play.Find("PressEnter"));
        Play.Lines("Return");
        Assert.Null(Play.Find("LoadingScreen"));
        // Escape closes the tutorial, and Return then starts loading: the loading screen with its
        // playing Bar appears, the prompts go, and the logo turns.
        Play.Lines("Escape", "Return");
        Assert.Null(Play.Find("TutorialScreen"));
        Assert.NotNull(Play.Find("LoadingScreen"));
        Assert.Null(Play.Find("PressEnter"));
        Assert.Null(Play.Find("TutorialButton"));
        Assert.True(Play.Find("Bar").GetComponent<Animation>().isPlaying);
        Assert.NotEqual(0, Play.Find("Logo").transform.localRotation.eulerAngles.z);
        // The load takes effect between 191 and 205 frames after Return, about 3.2 to 3.4 seconds
        // at 60 frames a second.
        Play.Lines("190");
        Assert.Equal("TitleScreen", Play.Scene);
        Play.Lines("15");
        Assert.Equal("SongSelect", Play.Scene);
    }

    [Fact]
    public void SongSelectSlidesOneSlotAlternatingSongsThenEntersOrGoesBack()
    {
        Play.ToSongSelect();
        // Song 1 is centred at start, with song 0 shown above and below it.
        Assert.Equal("0@210 1@0 0@-210", Slots());
        // After DownArrow the list is still moving 24 frames later and takes no other move; one
        // frame more finishes the slide, with song 0 centred.
        Play.Lines("DownArrow", "24");
        Assert.Equal(0, Centre());
        Assert.False(Play.Find("Panel").GetComponent<SongScroll>().allow_scroll);
        Play.Lines("1");
        Assert.Equal("1@210 0@0 1@-210", Slots());
        // W moves the list like UpArrow, and S like DownArrow.
        Play.Lines("W", "30");
        Assert.Equal("0@210 1@0 0@-210", Slots());
        Play.Lines("S", "30", "UpArrow", "30");
        Assert.Equal(1, Centre());
        Play.Lines("Return");
        Assert.Equal("DifficultySelect", Play.Scene);
        // Escape twice goes back through SongSelect to the title, and the score panel does not
        // follow.
        Play.Lines("Escape", "Escape");
        Assert.Equal("TitleScreen", Play.Scene);
        Assert.Null(Play.Find("HighscoreCanvas"));
    }

    [Fact]
    public void SongSelectIgnoresAMoveWhileTheListSlides()
    {
        Play.ToSongSelect();
        // The second DownArrow, 10 frames into the slide, is dropped, so the list moves one song
        // and keeps its three slots.
        Play.Lines("DownArrow", "10", "DownArrow", "30");
        Assert.Equal("1@210 0@0 1@-210", Slots());
        Assert.Equal(3, Play.Find("Panel").transform.childCount);
    }

    [Fact]
    public void HighScorePanelShowsTheBestsOfTheCentredSong()
    {
        Play.Start();
        // Scores are written where Resources.Load looks for highscores.json, one entry per song,
        // by song index.
        System.IO.File.WriteAllText("Assets/Song_Select_Screen/Resources/highscores.json",
            "{\"highscores\":[{\"easyScore\":10,\"mediumScore\":20,\"hardScore\":30},{\"easyScore\":40,\"mediumScore\":50,\"hardScore\":60}]}");
        Play.Lines("Return", "210");
        // With song 1 centred, the panel shows entry 1: 40, 50 and 60.
        Assert.Equal(new[] { "40", "50", "60" }, new[] { Play.Text("EasyScore"), Play.Text("MediumScore"), Play.Text("HardScore") });
        Play.Lines("DownArrow", "30", "Return", "1");
        Assert.Equal("DifficultySelect", Play.Scene);
        // After moving to song 0 the panel shows entry 0 and stays on screen in DifficultySelect.
        Assert.Equal(new[] { "10", "20", "30" }, new[] { Play.Text("EasyScore"), Play.Text("MediumScore"), Play.Text("HardScore") });
    }

    [Fact]
    public void DifficultyHighlightWrapsBothWaysAndEnterCarriesTheChoiceToGameplay()
    {
        Play.ToSongSelect();
        // Escape in DifficultySelect returns to SongSelect.
        Play.Lines("Return", "1", "Escape");
        Assert.Equal("SongSelect", Play.Scene);
        Play.Lines("Return", "1");
        // The highlight starts on Easy; the plain label hides while its Selected one shows.
        Assert.NotNull(Play.Find("EasySelected"));
        Assert.Null(Play.Find("Easy"));
        // UpArrow from Easy wraps to Hard, and S from Hard wraps back to Easy.
        Play.Lines("UpArrow");
        Assert.NotNull(Play.Find("HardSelected"));
        Assert.Null(Play.Find("EasySelected"));
        Play.Lines("S");
        Assert.NotNull(Play.Find("EasySelected"));
        Play.Lines("DownArrow", "1");
        Assert.NotNull(Play.Find("MediumSelected"));
        Assert.Null(Play.Find("HardSelected"));
        Play.Lines("Return");
        Assert.Equal("Gameplay", Play.Scene);
        // SongInfoHandler outlasts the load into Gameplay, carrying song 1 and difficulty 1
        // (Medium).
        var choice = Play.Find("SongInfoHandler").GetComponent<SongChoice>();
        Assert.Equal((1, 1), (choice.selected_song, choice.selected_diff));
        Assert.Null(Play.Find("HighscoreCanvas"));
    }

    [Fact]
    public void MusicPlaysTheTitleLoopThenTheCentredPreviewFadingIn()
    {
        Play.Start();
        Play.Lines("1");
        Assert.Equal(("title_bgm_loop", true), (Play.Music.clip.name, Play.Music.isPlaying));
        Play.Lines("Return", "210");
        Assert.Equal(("song1_preview", true), (Play.Music.clip.name, Play.Music.isPlaying));
        float volume = Play.Music.volume;
        // The preview fades in: five frames later its volume has risen.
        Play.Lines("5");
        Assert.True(Play.Music.volume > volume);
        Play.Lines("DownArrow");
        // A move drops the volume to 0 at once, and the newly centred song's preview starts when
        // the slide ends.
        Assert.Equal(0, Play.Music.volume);
        Play.Lines("30");
        Assert.Equal(("song0_preview", true), (Play.Music.clip.name, Play.Music.isPlaying));
        Play.Lines("Escape", "1");
        Assert.Equal(("title_bgm_loop", true), (Play.Music.clip.name, Play.Music.isPlaying));
    }
}
