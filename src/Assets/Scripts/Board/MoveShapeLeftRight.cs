/*
 * Shifts the active piece one column left or right when the input scripts ask. Each move copies
 * the four block positions and asks CheckUserMove whether the neighbouring cells are free in
 * Board.BoardArray. Only then are the blocks and the pivot shifted one unit together, so the
 * rotation centre stays with the piece.
 */
using UnityEngine;

public class MoveShapeLeftRight : MonoBehaviour {
      
      public Board Board;
      // Use this for initialization
      void Start () {
            
      }
      
      
      public void MoveLeft()
      {
            // Moves are accepted only while a piece is in play: Spawn is set and all four blocks
            // are present.
            if(Board.Spawn && Board.Shapes.Count==4)
            {
                  Vector3 a=Board.Shapes[0].transform.position;
                  Vector3 b=Board.Shapes[1].transform.position;
                  Vector3 c=Board.Shapes[2].transform.position;
                  Vector3 d=Board.Shapes[3].transform.position;
                  
                  // The last two positions are passed in swapped order. CheckUserMove tests all
                  // four the same way, so the result doesn't depend on order.
                  if(CheckUserMove( a, b, d, c,true))
                  {
                        // Only x changes; y and z keep whatever values the blocks already have.
                        a.x--;
                        b.x--;
                        d.x--;
                        c.x--;
                        
                        // The pivot shifts by the same unit, so later rotations still turn about
                        // the piece's centre.
                        Board.Pivot.transform.position=  new Vector3(Board.Pivot.transform.position.x-1,Board.Pivot.transform.position.y, Board.Pivot.transform.position.z);
                        
                        Board.Shapes[0].transform.position=a;
                        Board.Shapes[1].transform.position=b;
                        Board.Shapes[2].transform.position=d;
                        Board.Shapes[3].transform.position=c;
                  
                  }
            }
      }
      
      public void MoveRight()
      {
            if(Board.Spawn && Board.Shapes.Count==4)
            {
                  Vector3 a=Board.Shapes[0].transform.position;
                  Vector3 b=Board.Shapes[1].transform.position;
                  Vector3 c=Board.Shapes[2].transform.position;
                  Vector3 d=Board.Shapes[3].transform.position;
                  
                  // Same test as in MoveLeft, but with moveLeft false, so it checks x+1.
                  if(CheckUserMove( a, b, d, c,false))
                  {
                        a.x++;
                        b.x++;
                        d.x++;
                        c.x++;
                        Board.Pivot.transform.position=  new Vector3(Board.Pivot.transform.position.x+1,Board.Pivot.transform.position.y, Board.Pivot.transform.position.z);
                        Board.Shapes[0].transform.position=a;
                        Board.Shapes[1].transform.position=b;
                        Board.Shapes[2].transform.position=d;
                        Board.Shapes[3].transform.position=c;
                  }
            }
      }
      
      
      /// <summary>
      /// Returns false if any of the four cells beside the blocks, in the chosen direction, holds
      /// 1. x and y are rounded first, so a block at x 4.9999 moving left tests column 4.
      /// </summary>
      public bool  CheckUserMove( Vector3 a,Vector3 b,Vector3 c, Vector3 d, bool moveLeft)
      {
            if(moveLeft)
            {
                  if(Board.BoardArray[Mathf.RoundToInt(a.x-1),Mathf.RoundToInt(a.y)]==1
                     || Board.BoardArray[Mathf.RoundToInt(b.x-1),Mathf.RoundToInt(b.y)]==1
                     || Board.BoardArray[Mathf.RoundToInt(c.x-1),Mathf.RoundToInt(c.y)]==1
                     || Board.BoardArray[Mathf.RoundToInt(d.x-1),Mathf.RoundToInt(d.y)]==1)
                        
                        return false;
                  
            }
            else
            {
                  if( Board.BoardArray[Mathf.RoundToInt(a.x+1),Mathf.RoundToInt(a.y)]==1
                     || Board.BoardArray[Mathf.RoundToInt(b.x+1),Mathf.RoundToInt(b.y)]==1
                     || Board.BoardArray[Mathf.RoundToInt(c.x+1),Mathf.RoundToInt(c.y)]==1
                     || Board.BoardArray[Mathf.RoundToInt(d.x+1),Mathf.RoundToInt(d.y)]==1)
                        
                        return false;
                  
            }
            // No occupied neighbour was found, so the move is allowed.
            return true;
      }
}
