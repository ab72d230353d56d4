/*
 * Switches between the main, options and game NGUI containers by deactivating one and activating
 * another. Awake leaves only the main container active. Each switch method assumes the panel it
 * hides is the one showing, since it never touches the third container.
 */
using UnityEngine;

public class GuiPanelManager : MonoBehaviour {
	
    public GameObject ContainerMain; 
	public GameObject ContainerOptions; 
	public GameObject ContainerGame; 
	
	void Awake()
	{
		NGUITools.SetActive (ContainerOptions, false); 
		NGUITools.SetActive (ContainerGame, false); 
	}

	public void SwitchToMainContainerFromOptions()
	{
		NGUITools.SetActive (ContainerOptions, false); 
		NGUITools.SetActive (ContainerMain, true); 
	}
	
	public void SwitchToMainContainerFromGame()
	{
		NGUITools.SetActive (ContainerGame, false); 
		NGUITools.SetActive (ContainerMain, true); 
	}
	
	public void SwitchToOptionsContainer()
	{
		NGUITools.SetActive (ContainerMain , false); 
		NGUITools.SetActive (ContainerOptions, true);  
	}
	
	public void SwitchToGameContainer()
	{
		NGUITools.SetActive (ContainerMain, false) ; 
		NGUITools.SetActive (ContainerGame, true); 
	}

}
