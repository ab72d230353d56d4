/*
 * Holds the movement flags that the fall, climb and animation scripts set and read. It also runs
 * the end-of-level walk to x = 7.
 */
using UnityEngine;
using System.Collections;

public class Actor : MonoBehaviour
{
	public Walk walk; 
	private bool finishGoRight;

	public bool IsFalling;
	public bool IsClimbing;
	public bool IsStandStill;
	public bool LeftHit;
	public bool RightHit;

	/// <summary>
	/// True only while none of the falling, climbing or stand-still flags is set.
	/// </summary>
	public bool IsMoving
	{
		get
		{
			return ( !IsFalling && !IsClimbing && !IsStandStill);
		}
	}

	public void startFinishingSequence(){
		// At exactly x = 7 neither branch runs, so no walk starts.
		if(transform.position.x < 7){
			walk.TurnRightOrStay();
			StartCoroutine(MoveCaptainToDoors());
		}else if (transform.position.x > 7){
			walk.TurnLeftOrStay();
			StartCoroutine(MoveCaptainToDoors());
		}
	}

	IEnumerator MoveCaptainToDoors(){
		float elapsedTime = 0;
		Vector3 doorsPosition = transform.position;
		doorsPosition.x = 7;
		
		// Each frame moves a fraction elapsed/100 of the remaining gap toward x = 7, for 100
		// seconds, while holding y and z at their starting values.
		while(elapsedTime < 100){
			transform.position = Vector3.Lerp(transform.position, doorsPosition, (elapsedTime/100));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		IsStandStill = true;
		yield return null;
	}
}
