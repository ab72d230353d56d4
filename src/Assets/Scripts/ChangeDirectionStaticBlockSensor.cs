/*
 * Calls Change on the assigned ChangeDirection component whenever a collider tagged
 * DirectionChanger enters this trigger.
 */
using UnityEngine;

public class ChangeDirectionStaticBlockSensor : MonoBehaviour
{
	public ChangeDirection ChangeDirection;

	private void OnTriggerEnter (Collider other)
	{
		if (other.tag.Equals ("DirectionChanger")) {
			ChangeDirection.Change ();
		}
	}
}
