/*
 * Begin divides Walk.WalkSpeed by Multiplier, so 4 with a Multiplier of 2 becomes 2. After
 * pauseMovementTime it restores the speed captured in Start, even when Begin was called several
 * times.
 */
using UnityEngine;
using System.Collections;

public class Freeze : MonoBehaviour
{
	public Walk Walk;
	public float Multiplier;
	public float pauseMovementTime = 0.6f;

	private float oldSpeed;

	// Use this for initialization
	void Start () {

		oldSpeed = Walk.WalkSpeed;

	}

	public void Begin()
	{
		Walk.WalkSpeed = Walk.WalkSpeed / Multiplier;
        StartCoroutine("NormalizeSpeed");
	
	}

	private IEnumerator NormalizeSpeed()
	{
		yield return new WaitForSeconds(pauseMovementTime);
		 Walk.WalkSpeed = oldSpeed;
	}
}
