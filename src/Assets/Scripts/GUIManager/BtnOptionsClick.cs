/*
 * On click, hides the main panel and shows the options panel.
 */
using UnityEngine;

public class BtnOptionsClick : MonoBehaviour {

public GuiPanelManager manager;	
	
	void OnClick () {
		manager.SwitchToOptionsContainer();
	} 

}
