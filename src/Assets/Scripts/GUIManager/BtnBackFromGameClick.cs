/*
 * On click, hides the game panel and shows the main panel.
 */
using UnityEngine;

public class BtnBackFromGameClick : MonoBehaviour {

public GuiPanelManager manager;
	
	void OnClick () {
		manager.SwitchToMainContainerFromGame();
	} 

}
