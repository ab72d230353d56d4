/*
 * On click, asks GUIManager to restart the current game.
 */
using UnityEngine;

public class RestartButtonClick : MonoBehaviour {
public GUIManager GUImanager; 
	void OnClick () {
		GUImanager.RestartGame(); 	
	} 
	}
