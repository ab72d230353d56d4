/*
 * Moves the object sideways each frame by WalkSpeed times the signed direction, unless the shared
 * Actor is climbing, falling or standing still. Each turn method marks the Actor's blocked side
 * and points the walker the other way. Once both side flags are set, the Actor stands still until
 * the reset methods clear the flags and the stand-still state.
 */
using System.Collections;
using UnityEngine;

public class Walk : MonoBehaviour
{
	public float WalkSpeed;
	public WalkDirection direction;
	public Actor Actor;

	private void Awake ()
	{
		SetRandomDirection ();
	}

	private void Update ()
	{
		if (!Actor.IsClimbing && !Actor.IsFalling && !Actor.IsStandStill) {
			transform.Translate (WalkSpeed * (int)direction * Time.deltaTime, 0f, 0f);
		}
	}

	public void SetRandomDirection ()
	{
		// Random.Range(0, 2) returns 0 or 1, which maps to -1 (Left) or 1 (Right).
		direction = (WalkDirection)(Random.Range (0, 2) * 2 - 1);
	}

	public void TurnRightOrStay ()
	{
		Actor.LeftHit = true;

		direction = WalkDirection.Right;
		CheckForStandStill ();
	}

	public void TurnLeftOrStay ()
	{
		Actor.RightHit = true;

		direction = WalkDirection.Left;
		CheckForStandStill ();
	}

	private void CheckForStandStill ()
	{
		if (Actor.LeftHit && Actor.RightHit) {
			Actor.IsStandStill = true;
		}
	}

	public void ResetLeftFlag ()
	{
		Actor.LeftHit = false;
	}

	public void ResetRightFlag ()
	{
		Actor.RightHit = false;
	}

	public void ResetStandStill ()
	{
		Actor.IsStandStill = false;
	}

	public IEnumerator PauseMovement (float pauseMovementTime)
	{
		WalkDirection oldDirection = direction;
		// default(WalkDirection) is 0, so the translation in Update is zero until the wait ends
		// and the saved direction comes back.
		direction = default (WalkDirection);

		yield return new WaitForSeconds (pauseMovementTime);

		direction = oldDirection;
	}
}
