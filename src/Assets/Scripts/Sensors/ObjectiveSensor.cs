/*
 * Tells GameManager the objective is complete when an Objective-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class ObjectiveSensor : MonoBehaviour
{
	public GameManager GameManager;
	void OnTriggerEnter(Collider other){
        if(other.tag == "Objective")
        {
            GameManager.ObjectiveCompleted();
        }
    }
}
