/*
 * Sets the actor's facing and Animator bools each frame from the Walk direction, the Actor flags
 * and the GameManager state. Later checks override earlier ones, so falling, climbing or standing
 * still turns the actor to yaw 180 in place of the walking yaw, and winning freezes Walk.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {
public Actor actor; 
public Animator animator;
public Transform actorTransform;
public Walk walk; 
public GameManager gameManager;
	private Quaternion tempRot;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(walk.direction == WalkDirection.Left)
		{
			actorTransform.rotation = Quaternion.Euler(0, -90, 0); 
		} 
		else
		{
			actorTransform.rotation = Quaternion.Euler(0,90,0);
		}

		// tempRot holds the walking yaw. The falling and climbing branches overwrite it with 180,
		// so the else branches that follow restore 180 instead of the walking yaw.
		tempRot = actorTransform.rotation; 

		if(actor.IsFalling)
		{
		
			actorTransform.rotation = tempRot = Quaternion.Euler(0,180,0);
			animator.SetBool("Falling", true); 
			
		}else
		{
			animator.SetBool("Falling", false);
			actorTransform.rotation = tempRot; 
		}
		if(actor.IsClimbing)
		{	
			actorTransform.rotation = tempRot = Quaternion.Euler(0,180,0);
			animator.SetBool("Climbing", true); 

		}else
		{	
			animator.SetBool("Climbing", false); 
			actorTransform.rotation = tempRot; 
		}
		if(actor.IsStandStill)
		{
			actorTransform.rotation = Quaternion.Euler(0,180,0);
			animator.SetBool("StandStill", true);
			
		}else
		{
			animator.SetBool("StandStill", false);
			actorTransform.rotation = tempRot; 
		}
		// Clearing finishingSequence makes the finish walk start only once, and never while the
		// actor is falling.
		if(gameManager.finishingSequence && !actor.IsFalling)
		{
			animator.SetBool("Win", false); 
			actor.startFinishingSequence();
			gameManager.finishingSequence = false;
		}

		if(gameManager.objectiveCompleted)
		{
			walk.enabled = false;
			actorTransform.rotation = Quaternion.Euler(0,180,0); 
			animator.SetBool("Win", true);
		}
		
		if(gameManager.actorDied)
        {
            Destroy(walk); 
            animator.SetBool("Die", true);
        }

	}
}
