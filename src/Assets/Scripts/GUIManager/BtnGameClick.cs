/*
 * On click, hides the main panel and shows the game panel.
 */
using UnityEngine;

public class BtnGameClick : MonoBehaviour {

public GuiPanelManager manager;	
	
	void OnClick () {
		manager.SwitchToGameContainer();
	} 

}
