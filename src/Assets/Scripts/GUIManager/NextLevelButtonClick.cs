/*
 * On click, asks GUIManager to advance to the next level.
 */
using UnityEngine;

public class NextLevelButtonClick : MonoBehaviour {
public GUIManager GUImanager; 
	void OnClick () {
		GUImanager.NextLevel(); 	
	} 
}
