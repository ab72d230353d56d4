/*
 * Starts the assigned Freeze component when a collider tagged Chilly enters this trigger.
 */
using UnityEngine;

public class ChillyStaticBlockSensor : MonoBehaviour
{
	public Freeze Freeze;

	private void OnTriggerEnter (Collider other)
	{
		if (other.tag.Equals ("Chilly")) {
			Freeze.Begin ();
		}
	}
}
