using UnityEngine;

public class DestroyAllComponents : MonoBehaviour {
	
      public void DestroyAllComponentsFromTransform(Transform t)
      {
            MonoBehaviour[] m= t.GetComponents<MonoBehaviour>();
            foreach(MonoBehaviour mm in m)
            {
                  Destroy(mm);
            }
            
            
      }
}
