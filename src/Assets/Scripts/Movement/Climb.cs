using UnityEngine;

public class Climb : MonoBehaviour
{
	public float ClimbSpeed;
	public Walk Walk;
	public Actor Actor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves up at ClimbSpeed units per second and resets Walk's stand-still state on every
		// climbing frame.
		if(Actor.IsClimbing)
		{
			transform.Translate(0,ClimbSpeed * Time.deltaTime,0); 
			Walk.ResetStandStill();
		}
	}

	public void StartClimbing()
	{
		Actor.IsClimbing = true;
	}

	public void StopClimbing()
	{
		Actor.IsClimbing = false;
	}
}
