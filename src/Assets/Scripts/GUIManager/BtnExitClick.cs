using UnityEngine;

public class BtnExitClick : MonoBehaviour {

	void OnClick () {
		Application.Quit();	
		//This will only work in the built game 
	} 

}
