/*
 * xUnit tests that play the game through the Play harness and check the printed output lines, the
 * values stored in PlayerPrefs and objects found in the scene. Each test builds a Play and feeds
 * it text commands: press a named button, wait some seconds, swipe, tap a tile at screen
 * coordinates, or look. Play's constructor arguments are key=value entries named like the
 * PlayerPrefs keys the tests read back. The waits give tweens and timers time to finish before the
 * next command or assertion, so shortening them can make a check run too early.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    [Fact]
    public void StartFadesInPlaysMusicAndShowsTheCompleteScore()
    {
        // The complete score takes levels 0 to 45, the last normal level included, and not rush (46).
        Play play = new Play("level0=100", "level45=50", "level46=1000");
        GameObject overlay = GameObject.Find("StartMenu").transform.FindChild("TranspQuad").gameObject;
        Transform controls = GameObject.Find("SoundButton").transform;
        float startY = controls.position.y;
        string output = play.Run("wait 3", "look", "press bLeaderboard");
        Assert.False(overlay.activeSelf);
        Assert.Contains("Sound: music", output);
        // The music source's volume is 0.8 after the three-second wait, compared to three decimal
        // places.
        Assert.Equal(0.8f, Camera.main.audio.volume, 3);
        // The sound button's column must have risen more than 300 world units from where it stood
        // before the wait.
        Assert.True(controls.position.y > startY + 300);
        // Level 0 is unlocked although no levelEnabled0 entry was given.
        Assert.Equal(1, PlayerPrefs.GetInt("levelEnabled0"));
        Assert.Contains("Text CompleteScore: 150", output);
        // The leaderboard gets the same total, 100 + 50 = 150, as its best.
        Assert.Contains("Leaderboard LEADERBOARD_ID_SCORE: best 150", output);
    }

    [Fact]
    public void PlayOpensTheLevelMenuWithLocksAndStars()
    {
        Play play = new Play("levelEnabled1=1", "levelStar0=3");
        string[] lines = play.Lines("press bPlay", "wait 1", "look");
        Assert.Contains("Menus: LevelMenu, LogoAndScore, MainControlls", lines);
        // Button LevelN shows level N-1. levelStar0=3 puts three stars on Level1, levelEnabled1=1
        // unlocks Level2, and Level3 stays locked because levelEnabled2 was never given.
        Assert.Contains("Text Level1: 1 ***", lines);
        Assert.Contains("Text Level2: 2", lines);
        Assert.Contains("Text Level3: 3 locked", lines);
    }

    [Fact]
    public void SwipesPageTheLevelMenuAndStopAtTheEnds()
    {
        Play play = new Play();
        play.Run("press bPlay", "wait 1");
        // The menu pages by 16 buttons: Level1, Level17 and Level33. A right swipe on the first
        // page stays there, and the third left swipe finds no page beyond Level33.
        Assert.Contains("Buttons: Level1,", play.Run("swipe right", "look"));
        Assert.Contains("Buttons: Level33,", play.Run("swipe left", "swipe left", "swipe left", "look"));
        // One right swipe from the last page goes back one page, 33 - 16 = 17.
        Assert.Contains("Buttons: Level17,", play.Run("swipe right", "look"));
    }

    [Fact]
    public void AnUnlockedLevelButtonStartsItsLevel()
    {
        Play play = new Play("levelEnabled1=1");
        play.Run("press bPlay", "wait 1", "press Level3", "wait 1");
        // Level3 is locked here, so pressing it lays out no tiles and the level menu stays.
        Assert.Empty(play.Tiles());
        Assert.Contains("Menus: LevelMenu, LogoAndScore", play.Run("look"));

        // Level 2 is "010", "101", "010", "101": only its '1' cells get a tile.
        play.Run("press Level2", "wait 2");
        var tiles = play.Tiles();
        Assert.Equal(6, tiles.Count);
        // For every tile, the number of tiles of its form equals the number of tiles that
        // complement it.
        Assert.All(tiles, t => Assert.Equal(tiles.Count(o => o.form == t.form), tiles.Count(o => Tile.Complement(o, t))));
        // Each tap command has an x from 100 to 999 and a y of three digits, or four starting with
        // 1, within the 1080 by 1920 pixel screen of the stub camera.
        Assert.All(tiles, t => Assert.Matches("^tap [1-9][0-9]{2} 1?[0-9]{3}$", t.tap));
    }

    [Fact]
    public void TappingSelectsClearsComplementsAndScoresTheMultiplier()
    {
        Play play = new Play("levelEnabled1=1");
        play.Run("press bPlay", "wait 1", "press Level2");
        var tiles = play.Tiles();
        Tile a = tiles[0];
        Tile a2 = tiles.First(t => Tile.Complement(a, t));
        // Right after the two taps the score is not yet 150; it appears only after the
        // three-second wait below.
        Assert.DoesNotContain("Text Score: 150", play.Run(a.tap, a2.tap, "look"));
        // A pair that is scaling out takes no more taps.
        Assert.DoesNotContain("Sound: win", play.Run(a.tap, a2.tap));
        Assert.Contains("Text Score: 150", play.Run("wait 3", "look"));
        tiles = play.Tiles();
        Assert.Equal(4, tiles.Count);

        Tile b = tiles[0];
        // c is chosen so that tapping it after b is not a match and moves the selection instead.
        Tile c = tiles.First(t => t != b && !Tile.Complement(b, t));
        Tile c2 = tiles.First(t => Tile.Complement(c, t));
        play.Run(b.tap, "wait 0.5");
        Assert.Equal(play.skin.selectionColor.ToString(), play.Find(b).color);
        play.Run(c.tap, "wait 0.5");
        Assert.Equal(play.skin.selectionColor.ToString(), play.Find(c).color);
        // Selecting c returns b to the main colour, and c2 is not yet marked.
        Assert.Equal(play.skin.mainColor.ToString(), play.Find(b).color);
        Assert.Equal(play.skin.mainColor.ToString(), play.Find(c2).color);

        // Once the bar has emptied, the complement blinks and a pair scores the lowest multiplier.
        play.Run("wait 5.5");
        Assert.Equal(play.skin.selectionColor.ToString(), play.Find(c2).color);
        // Matching c with c2 adds 30, taking the score from 150 to 180.
        Assert.Contains("Text Score: 180", play.Run(c2.tap, "wait 3", "look"));
    }

    [Fact]
    public void ClearingTheBoardEndsTheLevel()
    {
        Play play = new Play();
        // The 31-second wait places the level end more than 30 seconds after the level started.
        play.Run("press bPlay", "wait 1", "press Level1", "wait 31");
        string output = play.Clear() + play.Run("wait 4");
        Assert.Contains("Sound: level end", output);
        Assert.Contains("Full-screen ad", output);
        string[] lines = play.Lines("look");
        Assert.Contains("Menus: LevelMenu, ResultMenu, MainControlls", lines);
        Assert.Contains("Text ResultText: Score 180", lines);
        Assert.Contains("Text LevelText: LEVEL 1", lines);
        // A score of 180 on Level 1 earns three stars, the top band named in the next test.
        Assert.Contains("Stars: 3", lines);
        // Finishing Level1 unlocks Level2, stores 180 and three stars for level 0, and updates the
        // complete score text.
        Assert.Equal(1, PlayerPrefs.GetInt("levelEnabled1"));
        Assert.Equal(180, PlayerPrefs.GetInt("level0"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelStar0"));
        Assert.Equal("180", play.game.completeScoreText.text);

        // The next ad waits until 30 s have passed since the last one.
        play.Run("press bTryAgain", "wait 2");
        Assert.DoesNotContain("Full-screen ad", play.Clear() + play.Run("wait 4"));
    }

    [Fact]
    public void StarsFollowTheScoreAndOnlyGoUp()
    {
        // Level 1 has two pairs: 180 or more gives three stars, 120 or more two, less one.
        Play play = new Play();
        play.Run("press bPlay", "wait 1", "press Level1", "wait 1.2");
        // The first run matches one pair 1.2 s into the level and the next 5.5 s later, scoring
        // 150: two stars.
        Assert.Contains("Text ResultText: Score 150", pairs(play, "wait 5.5"));
        Assert.Contains("Stars: 2", play.Run("look"));
        play.Run("press bTryAgain", "wait 5.5");
        // Waiting 5.5 s before each pair scores only 60, one star. The stored stars and best score
        // keep the first run's 2 and 150.
        Assert.Contains("Text ResultText: Score 60", pairs(play, "wait 5.5"));
        Assert.Contains("Stars: 1", play.Run("look"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelStar0"));
        Assert.Equal(150, PlayerPrefs.GetInt("level0"));
    }

    /// <summary>
    /// Taps the first tile and its complement, runs the between command, calls Play.Clear and
    /// returns the output of a look six seconds later.
    /// </summary>
    static string pairs(Play play, string between)
    {
        var tiles = play.Tiles();
        Tile a = tiles[0];
        Tile a2 = tiles.First(t => Tile.Complement(a, t));
        play.Run(a.tap, a2.tap, between);
        play.Clear();
        return play.Run("wait 6", "look");
    }

    [Fact]
    public void TheResultScreenAndTheGameMenuLeadOn()
    {
        Play play = new Play();
        play.Run("press bPlay", "wait 1", "press Level1");
        play.Clear();
        play.Run("wait 6", "press bNextLevel", "wait 2");
        // bNextLevel goes from Level 1 to Level 2, which has six tiles; currentLevelNumber counts
        // from 0, so it reads 1.
        Assert.Equal(6, play.Tiles().Count);
        Assert.Equal(1, play.game.currentLevelNumber);

        // Leaving a running level forgets its tiles and selection: the next level starts with none
        // selected, and its end recycles each tile once instead of destroying those recycled twice.
        GameObject[] left = GameObject.FindGameObjectsWithTag("GameQuad");
        // One tile is tapped so that a selection is pending when the level is left.
        play.Run(play.Tiles()[0].tap);
        Assert.Contains("Menus: LevelMenu, LogoAndScore", play.Run("press bLevelMenu", "wait 2", "look"));
        Assert.Empty(play.Tiles());
        play.Run("press Level1");
        Assert.Null(play.game.currentSelection);
        play.Clear();
        play.Run("wait 6", "press bTryAgain", "wait 2");
        Assert.All(left, tile => Assert.True(tile != null));
        // Trying Level 1 again lays out its four tiles.
        Assert.Equal(4, play.Tiles().Count);
        play.Clear();
        // bMenu returns to the first page of the level menu.
        Assert.Contains("Buttons: Level1, Level2, Level3,", play.Run("wait 6", "press bMenu", "wait 2", "look"));
        play.Run("press Level1");
        play.Clear();
        Assert.Contains("Menus: StartMenu", play.Run("wait 6", "press bHome", "wait 3", "look"));
    }

    [Fact]
    public void RushPlaysTheTimedBoardAndSavesTheBest()
    {
        Play play = new Play();
        string[] lines = play.Lines("press bRush", "wait 2", "look");
        ColorSkin[] skins = GameObject.Find("ColorSchemes").GetComponent<ColorSchemes>().skins;
        Assert.Contains(play.skin, skins);
        var tiles = play.Tiles();
        // The rush board has 56 tiles, all in the main colour of a skin taken from ColorSchemes,
        // and it runs as level 46.
        Assert.Equal(56, tiles.Count);
        Assert.All(tiles, t => Assert.Equal(play.skin.mainColor.ToString(), t.color));
        Assert.Equal(46, play.game.currentLevelNumber);
        Assert.Contains("Text CountDownTimer: 59", lines);

        Tile a = tiles[0];
        play.Run(a.tap, tiles.First(t => Tile.Complement(a, t)).tap);
        // The one pair is the run's whole score of 30. After 28.2 more seconds the countdown reads
        // 30 and the countdown line's x scale is 0.5, checked to one decimal place.
        Assert.Contains("Text CountDownTimer: 30", play.Run("wait 28.2", "look"));
        Assert.Equal(0.5f, play.game.countDownLine.transform.localScale.x, 1);
        lines = play.Lines("wait 31", "look");
        // The leaderboard line this call prints is read from the output of the empty Run below.
        play.host.googlePlay.showLevelboardRush();
        Assert.Contains("Text ResultText: Score 30", lines);
        // BEST SCORE shows the best from before this run, 0, while 30 is saved as the new best.
        Assert.Contains("Text LevelText: BEST SCORE 0", lines);
        Assert.Contains("Leaderboard LEADERBOARD_ID_TIME: best 30", play.Run());
        Assert.Equal(30, PlayerPrefs.GetInt("Best Rush score"));

        // Trying rush again restarts the countdown at 59 and lays out all 56 tiles.
        Assert.Contains("Text CountDownTimer: 59", play.Run("press bTryAgainRush", "wait 2", "look"));
        Assert.Equal(56, play.Tiles().Count);
    }

    [Fact]
    public void ALevelStartedFromTheRushGameMenuPlaysAsANormalLevel()
    {
        Play play = new Play();
        // Sixty-two seconds outlast the rush countdown, yet the level chosen from the rush game
        // menu is still running with its in-game menu and has unlocked nothing.
        play.Run("press bRush", "wait 2", "press bLevelMenu", "wait 2", "press Level1", "wait 62");
        Assert.Contains("Menus: LevelMenu, InGameMenu, MainControlls", play.Run("look"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelEnabled1"));
    }

    [Fact]
    public void RushKeepsTheBestWhenARunScoresLess()
    {
        Play play = new Play("Best Rush score=500");
        // A rush with no taps scores less than 500, so the stored best stays at 500.
        Assert.Contains("Text LevelText: BEST SCORE 500", play.Run("press bRush", "wait 62", "look"));
        Assert.Equal(500, PlayerPrefs.GetInt("Best Rush score"));
    }

    [Fact]
    public void TheSoundButtonMutesAndUnmutes()
    {
        Play play = new Play();
        Image image = GameObject.Find("SoundButton").transform.FindChild("Image").GetComponent<Image>();
        AudioSource[] effects = GameObject.Find("Sounds").GetComponents<AudioSource>();
        // The press that mutes still plays the button sound. Later presses are silent, and the
        // music and every effect source are muted.
        Assert.Contains("Sound: button", play.Run("press SoundButton"));
        Assert.DoesNotContain("Sound: button", play.Run("press bPlay", "wait 1"));
        Assert.True(Camera.main.audio.mute);
        Assert.All(effects, s => Assert.True(s.mute));
        Assert.Equal("sound off", image.sprite.name);
        play.Run("press SoundButton");
        // Unmuting brings the button sound back on the next press.
        Assert.Contains("Sound: button", play.Run("press Level1"));
        Assert.False(Camera.main.audio.mute);
        Assert.All(effects, s => Assert.False(s.mute));
        Assert.Equal("sound on", image.sprite.name);
    }

    [Fact]
    public void LeaderboardRateAndShareButtonsOpenTheirPages()
    {
        Play play = new Play();
        string output = play.Run("wait 1", "press bLeaderboard", "press bLeaderboardRush", "press bRate");
        // With no scores stored, both leaderboards report a best of 0.
        Assert.Contains("Leaderboard LEADERBOARD_ID_SCORE: best 0", output);
        Assert.Contains("Leaderboard LEADERBOARD_ID_TIME: best 0", output);
        Assert.Contains("Open URL: market://details?id=", output);
        play.Run("press bPlay", "wait 1", "press Level1");
        play.Clear();
        // 23 is the length of "Text ResultText: Score ", so only the number is left.
        string score = play.Lines("wait 6", "look").First(l => l.StartsWith("Text ResultText: Score ")).Substring(23);
        Assert.Contains("Open URL: http://twitter.com/intent/tweet?text=I+get+" + score + "+scores", play.Run("press bShare"));
    }

    [Fact]
    public void TheBackKeyQuits()
    {
        StringWriter output = new StringWriter();
        // PlayerPrefs is pointed at a new empty temporary file, and standard input feeds the
        // commands back and look to Host.Main.
        PlayerPrefs.path = Path.GetTempFileName();
        Console.SetOut(output);
        Console.SetIn(new StringReader("back\nlook\n"));
        Host.Main(new string[0]);
        Assert.True(Application.isQuitting);
        // No look output appears, so back ended the run before the look line was handled.
        Assert.DoesNotContain("Menus:", output.ToString());
    }
}
