/*
 * In-game sound-off button. It is greyed at Awake when "sound" is 0 or missing. A click calls
 * GUIManager.TurnSoundOff, whitens this button and greys the on button.
 */
using UnityEngine;

public class SoundOffButtonClick : MonoBehaviour {

public GUIManager GUImanager;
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
        GUImanager.TurnSoundOff();
		thisButton.defaultColor = Color.white; 
		onButton.defaultColor = Color.gray; 
	} 
	}
