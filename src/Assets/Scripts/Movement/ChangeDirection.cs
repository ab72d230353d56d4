using UnityEngine;

public class ChangeDirection : MonoBehaviour
{
	public Walk Walk; 
	public float pauseMovementTime = 0.2f;
	
	public void Change()
	{
		WalkDirection oldDirection = (WalkDirection) (Random.Range(0, 2) * 2 - 1);
		if(oldDirection != Walk.direction)
		{
			Walk.direction = oldDirection;
			Walk.StartCoroutine("PauseMovement", pauseMovementTime); 
		}
	}
}
