/*
 * Drops the active piece one row on a fixed timer and hands it to LandShape when the row below any
 * block is occupied. The four positions travel through the BlockTransform struct in Board.Shapes
 * order, so indices 0 to 3 must stay in step with the other scripts.
 */
using UnityEngine;

public class MoveShapeDown : MonoBehaviour {
      
      public Board Board;
      public LandShape DestroyRow;
      /// <summary>
      /// Seconds before the first step and between steps.
      /// </summary>
      public float blockFallSpeed = 0.5f;
      // Use this for initialization
      void Start () {
            // MoveDown repeats on a timer through InvokeRepeating, independent of frame rate.
            InvokeRepeating("MoveDown",blockFallSpeed,blockFallSpeed);
      }
      
      public void  MoveDown()
      {
            // Between a landing and the next spawn the list is empty, so ticks do nothing.
            if(Board.Shapes.Count!=4)
                  return;
            // BlockTransform is a struct: its fields can be assigned without construction, and
            // edits here don't move the blocks until they are written back.
            BlockTransform blockTransform;
            blockTransform.a=Board.Shapes[0].transform.position;
            blockTransform.b=Board.Shapes[1].transform.position;
            blockTransform.c=Board.Shapes[2].transform.position;
            blockTransform.d=Board.Shapes[3].transform.position;
            
            if(CheckMove(blockTransform ))
            {
                  
                  // Rounding both axes to whole numbers removes float drift left by rotation. For
                  // example, a block at (5.0001, 10.9999) becomes (5, 10).
                  blockTransform.a= new Vector3(Mathf.RoundToInt(blockTransform.a.x), Mathf.RoundToInt(blockTransform.a.y-1), blockTransform.a.z);
                  blockTransform.b= new Vector3(Mathf.RoundToInt(blockTransform.b.x), Mathf.RoundToInt(blockTransform.b.y-1), blockTransform.b.z);
                  blockTransform.c= new Vector3(Mathf.RoundToInt(blockTransform.c.x), Mathf.RoundToInt(blockTransform.c.y-1), blockTransform.c.z);
                  blockTransform.d= new Vector3(Mathf.RoundToInt(blockTransform.d.x), Mathf.RoundToInt(blockTransform.d.y-1), blockTransform.d.z);
                  
                  // The pivot moves down by exactly 1 without rounding, since it may sit on a half
                  // cell.
                  Board.Pivot.transform.position=  new Vector3(Board.Pivot.transform.position.x,Board.Pivot.transform.position.y-1, Board.Pivot.transform.position.z);
                  Board.Shapes[0].transform.position=blockTransform.a;
                  Board.Shapes[1].transform.position=blockTransform.b;
                  Board.Shapes[2].transform.position=blockTransform.c;
                  Board.Shapes[3].transform.position=blockTransform.d;
            }
            else
            {
                  // The piece is blocked, so its unmoved positions are handed over to be fixed
                  // into the board.
                  DestroyRow.CheckForLand(blockTransform);
            }
      }
      
      /// <summary>
      /// Returns false if the cell one row below any block holds 1. The piece's own cells are not
      /// marked until landing, so its blocks never block each other.
      /// </summary>
      public bool CheckMove(BlockTransform blockTransform)
      {
            if(Board.BoardArray[Mathf.RoundToInt(blockTransform.a.x),Mathf.RoundToInt(blockTransform.a.y-1)]==1)
                  return false;
            if(Board.BoardArray[Mathf.RoundToInt(blockTransform.b.x),Mathf.RoundToInt(blockTransform.b.y-1)]==1)
                  return false;
            if(Board.BoardArray[Mathf.RoundToInt(blockTransform.c.x),Mathf.RoundToInt(blockTransform.c.y-1)]==1)
                  return false;
            if(Board.BoardArray[Mathf.RoundToInt(blockTransform.d.x),Mathf.RoundToInt(blockTransform.d.y-1)]==1)
                  return false;
            return true;
      }
      
}
