/*
 * Draws an immediate-mode button near the top-left corner that reloads the current scene when
 * clicked.
 */
using UnityEngine;

public class ResetLevel : MonoBehaviour {
	
      
      private void OnGUI()
        {
            if (GUI.Button(new Rect(40, 10, 80, 30), "ResetLevel"))
            {
              Application.LoadLevel(Application.loadedLevel);
            }
        }
	
}
