using UnityEngine;

public class ChangeSize : MonoBehaviour {
//sets the manual height of the gui and the position of the pause button
public UIRoot root; 
public GameObject pauseButton;

	// Use this for initialization
	void Start () {
		// A fixed virtual height for UIRoot. The pause button position is in local units under
		// this root.
		root.manualHeight = 550; 
		pauseButton.transform.localPosition = new Vector3(35, 52, 0); 
	}
	
}
