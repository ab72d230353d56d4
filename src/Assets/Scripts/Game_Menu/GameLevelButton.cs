/*
 * Shows one slot of the level grid and opens that level on click. The slot's level number is Level
 * plus the page offset LevelMan.CurrentLevels. Update repaints the slot every frame, so a page
 * change shows at once.
 */
using UnityEngine;

public class GameLevelButton : MonoBehaviour {

public LevelManager LevelMan;
public int Level;

private int currentLevel;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        currentLevel = Level + LevelMan.CurrentLevels;
        // Example: Level 3 on the page at offset 9 is level 12. With ReachedLevel 10 it shows the
        // locked texture and no number, and a level above MAXLevels shows no texture at all.
        if (currentLevel > LevelMan.ReachedLevel)
        {
            if (currentLevel > LevelMan.MAXLevels)
            {
                UITexture texture = GetComponentInChildren<UITexture>();
                texture.mainTexture = null;
                UILabel label = GetComponentInChildren<UILabel>();
                label.text = ""; 
            }
            else
            {
                UITexture texture = GetComponentInChildren<UITexture>();
                texture.mainTexture = LevelMan.LockedLevel;
                UILabel label = GetComponentInChildren<UILabel>();
                label.text = "";
            }
        }
        else if (currentLevel == LevelMan.ReachedLevel)
        {
            // The reached level shows as unlocked, and lower levels show as completed, both with
            // their number.
            UITexture texture = GetComponentInChildren<UITexture>();
            texture.mainTexture = LevelMan.UnlockedLevel;
            UILabel label = GetComponentInChildren<UILabel>(); 
            label.text = "" + currentLevel; 
        }
        else
        {
            UITexture texture = GetComponentInChildren<UITexture>();
            texture.mainTexture = LevelMan.LevelCompleted;
            UILabel label = GetComponentInChildren<UILabel>();
            label.text = "" + currentLevel;
        }
	}

    void OnClick()
    {
        // Clicks on locked or out-of-range slots do nothing.
        if (currentLevel <= LevelMan.ReachedLevel)
        {
            Debug.Log("level: " + currentLevel);
            LevelMan.StartLevel(currentLevel);
        }
    }
}
