/*
 * Holds the level-select state: the page offset CurrentLevels, which moves by nine per page, and
 * the highest reached level from PlayerPrefs. StartLevel loads the scene whose build index equals
 * the level number.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

public const string REACHED_LEVEL_KEY = "ReachedLevel";
	public int CurrentLevels;
	public int ReachedLevel;
	public int MAXLevels;
	public Camera secondCamera;

	public Texture UnlockedLevel;
	public Texture LockedLevel;
	public Texture LevelCompleted;

	// Use this for initialization
	void Start () {
	CurrentLevels = 0;
    ReachedLevel = PlayerPrefs.GetInt(REACHED_LEVEL_KEY);
	// GetInt returns 0 for a missing key, so a fresh save starts at level 1.
	if (ReachedLevel == 0)
	{
		ReachedLevel = 1;
	}
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void ChangeLevels(int direction)
	{
		CurrentLevels += 9 * direction;
	}

	public void StartLevel(int level)
	{
		secondCamera.enabled = false;
		LoadingScreen46.show();
		Application.LoadLevel(level);
	}
}
