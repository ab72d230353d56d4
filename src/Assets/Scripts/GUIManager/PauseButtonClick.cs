/*
 * On click, asks GUIManager to open the pause menu.
 */
using UnityEngine;

public class PauseButtonClick : MonoBehaviour {
public GUIManager GUImanager; 
	void OnClick()
	{
		GUImanager.OpenPauseMenu(); 
	}
}
