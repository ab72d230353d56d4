/*
 * Reports the actor's death to GameManager when a Beam-tagged collider enters this trigger.
 */
using UnityEngine;

public class BeamSensor : MonoBehaviour
{
	public GameManager GameManager;
	void OnTriggerEnter(Collider other)
	{
        if(other.tag == "Beam"){
			GameManager.ActorDied();
		}
	}
}
