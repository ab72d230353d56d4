/*
 * Runs a level's win, lose and pause flow. ActorDied and ObjectiveCompleted both remove the
 * scripts from SceneObjects to stop play. The win path also saves progress and, through timed
 * coroutines, clears blocks, pans the camera and opens the win menu. Pause and resume switch the
 * control objects and Time.timeScale, and the level methods load scenes by build index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {

    public DestroyAllComponents DestroyAllComponents;
    public GUIManager GUImanager;

    /// <summary>
    /// Objects whose scripts are removed when the level ends.
    /// </summary>
    public List<Transform> SceneObjects;

    public bool actorDied;
    public bool objectiveCompleted;
    public bool finishingSequence;

    public int CurrentLevel;

    public GameObject TouchControls;
    public GameObject InputControls;
    public SoundManager SoundManager;

    public float cameraLerpSpeed;
	void Start () 
    {
        // Time.timeScale carries across scene loads, so a scene left paused would start frozen.
        // The tutorial keeps whatever value it arrives with.
        if (Application.loadedLevelName != "Tutorial")
        {
            Time.timeScale = 1;
        }
      // Build index, used for saved progress and by NextLevel.
      CurrentLevel=Application.loadedLevel;
	}

    public void ActorDied()
    {
        Debug.Log("Actor died");
        SoundManager.PlayDieSound();
        actorDied = true;
        DestroyComponents();
        GUImanager.OpenLoseMenu();
        
    }
    private void SavePlayerPrefs()
    {
        // GetInt returns 0 when the key is missing. Playing level 3 with 3 stored saves 4;
        // replaying level 2 with 4 stored changes nothing.
        int reachedLevel = PlayerPrefs.GetInt(LevelManager.REACHED_LEVEL_KEY);
        if (CurrentLevel >= reachedLevel)
        {
            PlayerPrefs.SetInt(LevelManager.REACHED_LEVEL_KEY,CurrentLevel+1);
        }

    }

    public void ObjectiveCompleted()
    {
        Debug.Log("Objective Completed");
        SoundManager.PlayWinSound();
        objectiveCompleted = true;
        DestroyComponents();
        SavePlayerPrefs();
        // Both coroutines start now and run side by side: the finishing sequence begins after 3
        // seconds and the win menu opens after 6.
        StartCoroutine(CompleteSequence(3.0f));
        StartCoroutine(WaitForNSeconds(6));
        
    }
    IEnumerator WaitForNSeconds(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        GUImanager.OpenWinMenu();

    }

    IEnumerator MoveCameraToBottom()
    {
        float elapsedTime=0;
        Vector3 cameraNewPosition = Camera.main.transform.position;
        // The target is 4 units below the camera's current position.
        cameraNewPosition.y -= 4;
        while (elapsedTime< cameraLerpSpeed)
        {
            // Each frame lerps from the camera's current position by a fraction that grows toward
            // 1 over cameraLerpSpeed seconds, so the motion slows as it nears the target.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,cameraNewPosition,elapsedTime/cameraLerpSpeed);
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        finishingSequence = true;
        yield return null;

    }

    IEnumerator CompleteSequence(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        // Started but not awaited, so the blocks are removed while the camera is still moving.
        StartCoroutine(MoveCameraToBottom());
        DestroyBoardBlocks();
        DestroyStaticBlocks();
        finishingSequence = true;
        objectiveCompleted = false;

    }

    private void DestroyStaticBlocks()
    {
        // Matches every object tagged Block, which includes the pieces cloned by
        // GenerateShape.GenBlock.
        GameObject[] objectsToDestroy = GameObject.FindGameObjectsWithTag("Block");
        foreach (var o in objectsToDestroy)
        {
            Destroy(o);
        }

    }

    void DestroyBoardBlocks()
    {
        GameObject[ ] objectsToDestroy = GameObject.FindGameObjectsWithTag("Board");
        foreach (var o in objectsToDestroy)
        {
            // Exact comparisons: only Board-tagged objects on row 0 with x above 0 and below 11
            // are removed. For example, (5, 0) is removed, while (0, 0) and (11, 0) stay.
            if (o.transform.position.y ==0)
            {
                if (o.transform.position.x>0)
                {
                    if (o.transform.position.x < 11)
                    {
                        Destroy(o);
                    }
                }
            }
        }

    }

    private void DestroyComponents()
    {
        SceneObjects.ForEach(x => DestroyAllComponents.DestroyAllComponentsFromTransform(x));
        
    }

    public void PauseGame()
    {
      DisableControls();
      // A time scale of 0 also stops WaitForSeconds timers, such as the spawn delay in
      // GenerateShape.
      Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        EnableControls();
        Time.timeScale = 1;
    }

    public void RestartGame()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void QuitToMainMenu()
    {
        // Build index 0 is the first scene in the build settings.
        Application.LoadLevel(0);
    }

    public void NextLevel()
    {
        // Loads the scene that follows this one by build index.
        Application.LoadLevel(CurrentLevel + 1);
    }

    public void DisableControls()
    {
        TouchControls.SetActive(false);
        InputControls.SetActive(false);
    }
    public void EnableControls()
    {
        TouchControls.SetActive(true);
        InputControls.SetActive(true);

    }
}
