/*
 * Checks the menu scene: panel switching, quitting, the sound setting carried into a level, and
 * paging of the level buttons. Button states are read as a texture name plus label text, and
 * Load's reachedLevel sets which levels show as completed, unlocked or locked.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void GameOptionsAndBackSwitchThePanels()
    {
        Load(0);
        Assert.True(Active("ContainerMain"));
        // Only the main panel is present at start.
        Assert.False(Active("ContainerOptions") || Active("ContainerGame"));
        Run("click BtnGame");
        Assert.True(Active("ContainerGame"));
        Assert.False(Active("ContainerMain"));
        Run("click BtnBackFromGame", "click BtnOptions");
        Assert.True(Active("ContainerOptions"));
        Assert.False(Active("ContainerMain"));
        Run("click BtnBackFromOptions");
        Assert.True(Active("ContainerMain"));
        Assert.False(Active("ContainerOptions"));
    }

    [Fact]
    public void ExitQuits()
    {
        Load(0);
        Run("click BtnExit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MenuSoundOffMutesTheMenuAndTheLevelStartedAfterwards()
    {
        Load(0);
        // Menu sound off mutes the menu source and stores 1 under "sound".
        Run("click BtnOptions", "click MenuTurnOffSound");
        Assert.True(Find<MenuAudioManager>("MenuAudio").source.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(Color.gray, Find<UIButton>("MenuTurnOnSound").defaultColor);
        // The stored setting is applied in the level: its music starts muted, and no background
        // clip was logged.
        Run("click BtnBackFromOptions", "click BtnGame", "click Level1", "wait 0.1");
        Assert.True(Find<AudioSource>("SoundManager").mute);
        Assert.DoesNotContain("sound: background", Console.ToString());

        // Back in the menu, the setting read from PlayerPrefs still greys the on button.
        Run("click BtnPause", "click BtnQuit", "wait 0.1", "click BtnOptions");
        Assert.Equal(Color.gray, Find<UIButton>("MenuTurnOnSound").defaultColor);
        Run("click MenuTurnOnSound");
        Assert.False(Find<MenuAudioManager>("MenuAudio").source.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(Color.gray, Find<UIButton>("MenuTurnOffSound").defaultColor);
    }

    static string Button(string name)
    {
        // Level buttons are named Level1 to Level9 on every page.
        var button = GameObject.Find(name).transform;
        var texture = button.GetComponentInChildren<UITexture>().mainTexture;
        // The result is the texture name, or "none", then a space and the label; for example,
        // "locked " has an empty label.
        return (texture == null ? "none" : texture.name) + " " + button.GetComponentInChildren<UILabel>().text;
    }

    [Fact]
    public void LevelButtonsShowTheirStateAndTheArrowsPageByNine()
    {
        // With ReachedLevel 3, level 1 shows as completed, level 3 as unlocked and level 4 as
        // locked with no number.
        Load(0, reachedLevel: 3);
        Run("click BtnGame", "wait 0.1");
        Assert.Equal("completed 1", Button("Level1"));
        Assert.Equal("unlocked 3", Button("Level3"));
        Assert.Equal("locked ", Button("Level4"));
        // Left on the first page does nothing.
        Run("click LeftArrow", "wait 0.1");
        Assert.Equal("completed 1", Button("Level1"));
        Run("click RightArrow", "wait 0.1");
        // The second page begins at offset 9, so button Level1 stands for level 10 and is locked.
        Assert.Equal("locked ", Button("Level1"));
        Assert.Equal("none ", Button("Level2"));
        // A further Right press is refused, so CurrentLevels stays at 9.
        Run("click RightArrow", "wait 0.1");
        Assert.Equal(9, Find<LevelManager>("LevelManager").CurrentLevels);
        Run("click LeftArrow", "wait 0.1");
        Assert.Equal("completed 1", Button("Level1"));
    }

    [Fact]
    public void AReachedLevelStartsAndALockedOneDoesNot()
    {
        Load(0, reachedLevel: 2);
        // With ReachedLevel 2, clicking level 3 leaves the menu loaded.
        Run("click BtnGame", "wait 0.1", "click Level3");
        Assert.Equal(0, Application.loadedLevel);
        // The camera is fetched before the click, because it is checked again after the level has
        // loaded.
        var secondCamera = Find<Camera>("SecondCamera");
        Run("click Level2");
        Assert.Contains("loading screen up", Console.ToString());
        Assert.False(secondCamera.enabled);
        Assert.Equal("Level2", Application.loadedLevelName);
    }
}
