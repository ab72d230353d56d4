/*
 * Removes every MonoBehaviour attached to the given transform itself, not to its children. Unity
 * destroys them at the end of the current frame.
 */
using UnityEngine;

public class DestroyAllComponents : MonoBehaviour {
	
      public void DestroyAllComponentsFromTransform(Transform t)
      {
            MonoBehaviour[] behaviours= t.GetComponents<MonoBehaviour>();
            foreach(MonoBehaviour behaviour in behaviours)
            {
                  Destroy(behaviour);
            }
            
            
      }
}
