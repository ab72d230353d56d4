/*
 * On click, hides the options panel and shows the main panel.
 */
using UnityEngine;

public class BtnBackFromOptionsClick : MonoBehaviour {

public GuiPanelManager manager;	
	
	void OnClick () {
		manager.SwitchToMainContainerFromOptions();
	} 

}
