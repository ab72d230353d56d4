/*
 * On click, hides the tutorial tooltip and resumes the game through GameManager.
 */
using UnityEngine;

public class StartTutorialButtonClick : MonoBehaviour {

public GameManager gameManager;
public GameObject tooltip; 

	void OnClick()
	{
		NGUITools.SetActive(tooltip, false); 
		gameManager.ResumeGame(); 
	}
}
