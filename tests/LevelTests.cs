/*
 * Checks winning, losing, pausing, sound, the tutorial and scene setup. Each test loads a scene,
 * drives it with Run and Until, and checks visible containers with Active, PlayerPrefs values,
 * Time.timeScale and which scene is loaded. Reloads are detected by the Board found after the
 * command being a new instance.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
    [Fact]
    public void TheObjectiveWinsTheLevelAndNextLevelLoadsTheNextScene()
    {
        // (10, 4.5) is where the objective is reached in level 2. Starting with ReachedLevel 2, a
        // win raises it to 3.
        Load(2, 1, reachedLevel: 2);
        Find<Actor>("Captain").transform.position = new Vector3(10, 4.5f, 0);
        Run("wait 0.1");
        Assert.Contains("sound: victory", Console.ToString());
        Assert.Equal(3, PlayerPrefs.GetInt("ReachedLevel"));
        // The win panel appears between 5.6 s and 6.1 s after the win.
        Run("wait 5.5");
        Assert.False(Active("WinContainer"));
        Run("wait 0.5");
        Assert.True(Active("WinContainer"));
        Run("click BtnNextLevel");
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void ABeamFallingOnHimLosesTheLevelAndRestartReloadsIt()
    {
        Load(2, 1);
        Find<Actor>("Captain").transform.position = new Vector3(7.5f, 1.6f, 0);
        Board board = Find<Board>("Board");
        // The captain stands still at 7.5. After the shape spawns, two right moves and a drop land
        // it on him.
        Run("wait 0.52", "key RightArrow", "key RightArrow", "key DownArrow");
        Assert.Contains("sound: defeat", Console.ToString());
        // The lose panel shows at once, but the Die bool only after a further 0.1 s.
        Assert.True(Active("LoseContainer"));
        Run("wait 0.1");
        Assert.True(Find<Animator>("Captain").GetBool("Die"));
        Run("click BtnLoseRestart");
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotSame(board, Find<Board>("Board"));
    }

    [Fact]
    public void PauseStopsTimeAndControlsResumeBringsThemBackQuitGoesToTheMenu()
    {
        Load(2, 1);
        // Pausing sets timeScale to 0, so neither the 1 s wait nor the key press changes the
        // shape's cells.
        Run("wait 0.52", "click BtnPause");
        string[] cells = Cells();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseContainer"));
        // Resume restores timeScale 1, after which a key press moves the shape again.
        Run("wait 1", "key LeftArrow");
        Assert.Equal(cells, Cells());
        Run("click BtnResume", "key LeftArrow");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseContainer"));
        Assert.NotEqual(cells, Cells());
        Run("click BtnPause", "click BtnQuit");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void TheSoundButtonsMuteAndUnmuteTheLevelMusic()
    {
        Load(2, 1);
        var music = Find<AudioSource>("SoundManager");
        // Sound off mutes the music, stores 1 under "sound" and greys the other button; sound on
        // undoes all three.
        Run("click BtnPause", "click BtnSoundOff");
        Assert.True(music.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(Color.gray, Find<UIButton>("BtnSoundOn").defaultColor);
        Run("click BtnSoundOn");
        Assert.False(music.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(Color.gray, Find<UIButton>("BtnSoundOff").defaultColor);
    }

    [Fact]
    public void TheTutorialStartsPausedBeginsWithTheOAndReloadsOnALandingOffTarget()
    {
        // The tutorial loads paused with its tooltip shown; starting it hides the tooltip and
        // spawns the O first.
        Load(1, 1);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("Tooltip"));
        Run("click BtnStartTutorial");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("Tooltip"));
        Run("wait 0.52");
        Assert.Equal(new[] { "5,16", "5,17", "6,16", "6,17" }, Cells());
        Board board = Find<Board>("Board");
        // Dropping the O straight from its spawn column reloads the scene, which is paused again.
        Run("key DownArrow", "wait 0.02");
        Assert.NotSame(board, Find<Board>("Board"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheBackgroundFollowsTheLevelChangeSizeSetsTheUiAndResetLevelReloads()
    {
        Load(3);
        Assert.Equal("background A", Find<GUITexture>("Background").texture.name);
        Load(2);
        Assert.Equal("background C", Find<GUITexture>("Background").texture.name);
        // Level 2 sets the UI root height to 550 and places BtnPause at (35, 52).
        Assert.Equal(550, Find<UIRoot>("UI Root").manualHeight);
        Assert.Equal(new Vector3(35, 52, 0), GameObject.Find("BtnPause").transform.localPosition);
        Board board = Find<Board>("Board");
        Run("gui ResetLevel");
        Assert.NotSame(board, Find<Board>("Board"));
    }

    [Fact]
    public void TheLevelMusicIsOneOfItsBackgroundLoops()
    {
        Load(2, 1);
        AudioClip clip = Find<AudioSource>("SoundManager").clip;
        Assert.Contains(clip, Find<SoundManager>("SoundManager").backgroundLoops);
        // Sound defaults to 0 in Load, so the music is unmuted and its clip was logged as played.
        Assert.Contains("sound: " + clip.name, Console.ToString());
    }
}
