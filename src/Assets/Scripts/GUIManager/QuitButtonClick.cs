/*
 * On click, asks GUIManager to quit to the main menu.
 */
using UnityEngine;

public class QuitButtonClick : MonoBehaviour 
{
public GUIManager GUImanager; 

	void OnClick () 
	{
		GUImanager.QuitToMainMenu(); 
	}

}
