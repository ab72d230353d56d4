/*
 * Menu sound-on button. It starts grey while the stored value is nonzero. A click turns sound on,
 * whitens this button and greys the off button.
 */
using UnityEngine;

public class MenuTurnOnSound : MonoBehaviour {
    public MenuAudioManager soundManager;
	public UIButton thisButton, 
					offButton; 

	void Awake()
	{
		int soundInt = PlayerPrefs.GetInt("sound");
		if(soundInt != 0)
		{
        	thisButton.defaultColor = Color.gray;
		}
	}

	void OnClick () {
        soundManager.TurnSoundOn();
		thisButton.defaultColor = Color.white; 
		offButton.defaultColor = Color.gray; 
	} 

}
