/*
 * On click, asks GUIManager to resume the paused game.
 */
using UnityEngine;

public class ResumeButtonClick : MonoBehaviour {
public GUIManager GUImanager; 
	void OnClick () 
	{
		GUImanager.ResumeGame(); 	
	} 
}
