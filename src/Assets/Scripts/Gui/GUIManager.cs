/*
 * Shows and hides the NGUI pause, win and lose panels and passes button actions on to GameManager.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    public GameManager gameManager;
    public GameObject PauseContainer;
    public GameObject WinContainer;
    public GameObject LoseContainer;
    public AudioSource SoundManager;
    void Awake()
    {
        // The pause panel starts hidden, whatever its state in the scene.
        NGUITools.SetActive(PauseContainer, false);
    }

    public void OpenPauseMenu()
    {
        NGUITools.SetActive(PauseContainer, true);
        // The panel is shown before the game pauses, and ResumeGame reverses both steps.
        gameManager.PauseGame();
    }
    public void ResumeGame()
    {
        NGUITools.SetActive(PauseContainer, false);
        gameManager.ResumeGame();
    }
    public void RestartGame()
    {
        gameManager.RestartGame();
    }
    public void QuitToMainMenu()
    {
        gameManager.QuitToMainMenu();
    }
    public void NextLevel()
    {
        gameManager.NextLevel();
    }

    public void OpenWinMenu()
    {
        NGUITools.SetActive(WinContainer, true);
    }
    public void OpenLoseMenu()
    {
        NGUITools.SetActive(LoseContainer, true);
    }


    public void TurnSoundOn()
    {

        this.SoundManager.mute = false;
        // The stored "sound" value is inverted: 0 means sound on and 1 means muted.
        PlayerPrefs.SetInt("sound", 0);
    }
    public void TurnSoundOff()
    {
        this.SoundManager.mute = true;
        PlayerPrefs.SetInt("sound", 1);
    }
}
