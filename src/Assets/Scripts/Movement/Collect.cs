using UnityEngine;

public class Collect : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

void OnTriggerEnter(Collider other)
{
    // Needs a trigger collider and a Rigidbody on one side for OnTriggerEnter to fire.
    if(other.tag.Equals("Collect"))
    {
        Destroy(other.gameObject);
    }
}
}
