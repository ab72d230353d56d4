/*
 * Plays the in-game music and sound effects through one AudioSource. Start mutes it when the saved
 * "sound" preference is nonzero, starts a random background loop and hooks the landing sound to
 * LandShape.OnShapeLanded. Win and defeat stop the loop before their one-shot, while the other
 * effects play over it.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {
public AudioClip impact; 
public AudioClip beamDropDown; 
public AudioClip victory; 
public AudioClip defeat;
private AudioSource audio;
public LandShape LandShape;
   
    //background tracks
    public AudioClip[] backgroundLoops;
    /*Use This For Initialization*/
	void Start () 
    {
        audio = GetComponent<AudioSource>(); 
        int soundInt = PlayerPrefs.GetInt("sound");
        if(soundInt != 0)
		{
			audio.mute = true;	
		}
		SetBackgroundAudio(); 
        LandShape.OnShapeLanded += PlayBlockLandSound;
	}
    void SetBackgroundAudio()
    {
        // The integer overload of Random.Range excludes 7, so this picks an index from 0 to 6, and
        // backgroundLoops needs at least seven clips.
        int backgroundLoop = Random.Range(0, 7);
        audio.clip = backgroundLoops[backgroundLoop];
        audio.Play(); 
    }
    public void PlayDieSound() {
        audio.Stop();
        audio.PlayOneShot(defeat, 0.7F);
    }

    public void PlayWinSound() {
        audio.Stop();
        audio.PlayOneShot(victory, 0.7F);
    }

    public void PlayBlockLandSound(){
        audio.PlayOneShot(impact, 0.7f);
    }

    private bool _canPlayDestroyRow = true;
    public float WaitTime = 0.5f;
    public IEnumerator PlayBeamDropSound()
    {
        audio.PlayOneShot(beamDropDown, 0.7f);
        yield return null; 
    }
    /// <summary>
    /// Throttles the row sound: once it plays, further calls within WaitTime seconds play nothing.
    /// Like any iterator, it only runs when started with StartCoroutine.
    /// </summary>
    public IEnumerator PlayDestroyRowSound()
    {
        if(_canPlayDestroyRow)
        {
            audio.PlayOneShot(impact, 0.7f);
            _canPlayDestroyRow = false;
            yield return new WaitForSeconds(WaitTime);
            _canPlayDestroyRow = true; 
        }
        yield return null; 
    }

}
