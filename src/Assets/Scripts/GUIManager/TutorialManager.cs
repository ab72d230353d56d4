using UnityEngine;

public class TutorialManager : MonoBehaviour {
public GameManager gameManager; 
	// Use this for initialization
	void Start () {
		
        // The game stays paused until the tutorial start button resumes it.
        gameManager.PauseGame(); 
	}
}
