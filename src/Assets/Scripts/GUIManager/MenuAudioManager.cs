/*
 * Keeps the menu audio source's mute in step with the "sound" preference, which stores 0 for on
 * and 1 for off.
 */
using UnityEngine;

public class MenuAudioManager : MonoBehaviour {
	public AudioSource source;
	// Use this for initialization
	void Start () {
        int soundInt = PlayerPrefs.GetInt("sound");
		// Only a stored 1 mutes here, and a missing key reads as 0.
		if(soundInt == 1)
        {
			source.mute = true;	
		}
		else
		{
			source.mute = false;
		}
	}

    internal void TurnSoundOn()
    {
        PlayerPrefs.SetInt("sound", 0);
    		source.mute = false;
    }

    internal void TurnSoundOff()
    {
        PlayerPrefs.SetInt("sound", 1);
		source.mute = true;
    }
}
