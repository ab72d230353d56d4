/*
 * In-game sound-on button. It is greyed at Awake when "sound" is nonzero. A click calls
 * GUIManager.TurnSoundOn, whitens this button and greys the off button.
 */
using UnityEngine;

public class SoundOnButtonClick : MonoBehaviour {

public GUIManager GUImanager; 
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
        GUImanager.TurnSoundOn();
		thisButton.defaultColor = Color.white; 
		offButton.defaultColor = Color.gray; 
	} 
}
