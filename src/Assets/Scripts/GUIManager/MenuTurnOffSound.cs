/*
 * Menu sound-off button. It starts grey while the stored value is 0 or missing. A click turns
 * sound off, whitens this button and greys the on button.
 */
using UnityEngine;

public class MenuTurnOffSound : MonoBehaviour {
	
	public MenuAudioManager soundManager;
	public UIButton thisButton,
					onButton;
					
	void Awake()
	{
		int soundInt = PlayerPrefs.GetInt("sound");
		if(soundInt == 0)
		{
        	thisButton.defaultColor = Color.gray;
		}
	}
	
	void OnClick () {
        soundManager.TurnSoundOff();
		thisButton.defaultColor = Color.white; 
		onButton.defaultColor = Color.gray; 
	} 

}
