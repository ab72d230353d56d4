/*
 * Polls the keyboard each frame and passes key presses to the piece scripts: the left and right
 * arrows shift the piece, the down arrow calls DropShapeDown.MoveDown, and space rotates.
 */
using UnityEngine;

public class KeyboardInputControl : MonoBehaviour {
	public MoveShapeLeftRight MoveShapeLeftRight;
	public DropShapeDown DropShapeDown;
      public RotateShape RotateShape;

      void Start () {
		
	}
	
	
      void Update () {
            // Left wins if both arrows are pressed in the same frame. Down and space are checked
            // on their own.
            if(Input.GetKeyDown(KeyCode.LeftArrow))
            {
                  MoveShapeLeftRight.MoveLeft();
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                  MoveShapeLeftRight.MoveRight();
            }
            if(Input.GetKeyDown(KeyCode.DownArrow))
            {
                  DropShapeDown.MoveDown();
            }
            if(Input.GetKeyDown(KeyCode.Space))
            {
                  RotateShape.Rotate();
            }
      }
}
