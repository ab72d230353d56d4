/*
 * At Start, marks as occupied the board cell under this object, with its position rounded to whole
 * numbers.
 */
using UnityEngine;

public class RegisterStaticBlockToBoard : MonoBehaviour {

    public Board Board;
	// Use this for initialization
	void Start () 
    {
        Board.BoardArray [Mathf.RoundToInt(transform.position.x),Mathf.RoundToInt(transform.position.y)]=1;
	}

    public void Register()
    {
    }
}
