/*
 * Turns the first touch into shape commands. Dragging sideways moves the shape one column each
 * time the drag crosses a column boundary. On release, a long downward swipe drops the shape, and
 * a short, nearly still tap rotates it. Start position, direction and time are kept across frames
 * from Began until the touch ends.
 */
using UnityEngine;

public class TouchControl : MonoBehaviour {
public int columnWidth = 10; 
public Vector2 startPos;
public Vector2 direction;
public bool directionChosen;
public float screenWidth;
public int moveCounter;
public float pixelsPerColumn;
public float touchTime = 0;
private int oldMoveCounter;

public MoveShapeLeftRight MoveShapeLeftRight;
public DropShapeDown DropShapeDown;
public RotateShape RotateShape; 

private int newMoveCounter;
private int moveDifference;
	// Use this for initialization
	void Start () {
		screenWidth = Screen.width;
		pixelsPerColumn = screenWidth / columnWidth; 
	}
	// Update is called once per frame
	void Update ()
	{
		directionChosen = false; 
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			switch (touch.phase)
			{
				case TouchPhase.Began:
                    touchTime = 0; 
					direction = Vector2.zero;
					startPos = touch.position;
					directionChosen = false;
					moveCounter = 0; 
					newMoveCounter = 0;
					break;
				case TouchPhase.Moved:
                        touchTime += Time.deltaTime; 
                        direction = touch.position - startPos;
                        // Ceiling rounding counts any rightward drag as column 1 at once: with 108
                        // pixels per column, a dx of 5 gives 1 and a dx of 120 gives 2.
                        moveCounter = Mathf.CeilToInt(direction.x / pixelsPerColumn);
                        // This uses integer division. While vertical drift exceeds a sixteenth of
                        // the screen height, horizontal tracking is skipped for that frame.
                        if (Mathf.Abs(direction.y) > Screen.height / 16)
                        {
                            break; 
                        }
                        if (moveCounter != newMoveCounter)
                        {
                            // Each change gives a single one-column move, however large the change
                            // is. A rising counter gives a negative difference and a move to the
                            // right.
                            moveDifference = newMoveCounter - moveCounter; 
                            newMoveCounter = moveCounter;
                            if (moveDifference <= -1)
                            {
                                MoveShapeLeftRight.MoveRight(); 
                            }
                            else if (moveDifference >= 1)
                            {
                                MoveShapeLeftRight.MoveLeft(); 
                            }
                        }
                        break;
				case TouchPhase.Ended:
					directionChosen = true;
					break;

                case TouchPhase.Stationary:
                    touchTime += Time.deltaTime; 
                    break;

				
			}
		}
		if (directionChosen)
		{
            // On a 1920-pixel-high screen, a drop needs the touch to end more than 240 pixels
            // below where it began. touchTime grows only in Moved and Stationary frames.
            if (Mathf.Abs(direction.x) < Screen.width / 2.4 && direction.y < (Screen.height / 8) * -1)
			{
				DropShapeDown.MoveDown();
			}
			else if (Mathf.Abs(direction.x) < Screen.width / 24 && touchTime < 0.2f)
			{
				RotateShape.Rotate();
                touchTime = 0; 
			}
        }
        }
}
