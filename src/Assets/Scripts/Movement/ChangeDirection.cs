/*
 * Picks -1 or 1 as a WalkDirection. Only an actual change switches Walk and starts its
 * PauseMovement coroutine by name.
 */
using UnityEngine;

public class ChangeDirection : MonoBehaviour
{
	public Walk Walk; 
	public float pauseMovementTime = 0.2f;
	
	public void Change()
	{
		WalkDirection newDirection = (WalkDirection) (Random.Range(0, 2) * 2 - 1);
		if(newDirection != Walk.direction)
		{
			Walk.direction = newDirection;
			Walk.StartCoroutine("PauseMovement", pauseMovementTime); 
		}
	}
}
