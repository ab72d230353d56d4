using UnityEngine;

public class Fall : MonoBehaviour
{
	public Actor Actor;
	public float FallSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Climbing takes priority: there is no fall while climbing, and StartFalling is ignored
		// during a climb.
		if(!Actor.IsClimbing && Actor.IsFalling)
		{
			transform.Translate(0, FallSpeed * -1 * Time.deltaTime,0);
		}
	}
	
	public void StartFalling()
	{
		if(!Actor.IsClimbing)
        {
			Actor.IsFalling = true;
		}
	}

	public void StopFalling()
	{
		Actor.IsFalling = false;
	}
}
