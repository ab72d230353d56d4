/*
 * Turns the active piece a quarter turn about Board.Pivot and undoes the turn if it would leave
 * the allowed area or overlap an occupied cell. The four blocks briefly become children of the
 * pivot, so setting the pivot's angle carries them around it, and then they go back under the
 * "Shape" container. Board.CurrentRot has to match the pivot's actual angle; GenerateShape keeps
 * this true by zeroing it for each new pivot.
 */
using UnityEngine;

public class RotateShape : MonoBehaviour {
      
      Transform Shape;
      public Board Board;

      void Start () {
      }

      
      public void Rotate()
      {
            if(Board.Shapes == null || Board.Shapes.Count == 0)
                  return;

            Transform a=Board.Shapes[0].transform;
            Transform b=Board.Shapes[1].transform;
            Transform c=Board.Shapes[2].transform;
            Transform d=Board.Shapes[3].transform;
            
            // Looked up by name on every call. The container that GenerateShape creates is named
            // "Shape".
            Shape=GameObject.Find("Shape").transform;
            // Setting parent keeps world positions, so the blocks stay in place while the pivot
            // becomes their rotation centre.
            a.parent=Board.Pivot.transform;
            b.parent=Board.Pivot.transform;
            c.parent=Board.Pivot.transform;
            d.parent=Board.Pivot.transform;
            
            
            Board.CurrentRot+=90;
            
            // Wraps the angle so it steps through 0, 90, 180 and 270 on the way up.
            if(Board.CurrentRot==360)
            {
                  Board.CurrentRot=0;
            }
            
            // Setting the absolute angle turns the pivot, and the blocks with it, by exactly the
            // 90 degrees just added.
            Board.Pivot.transform.localEulerAngles= new Vector3(0,0,Board.CurrentRot);
            // Back under Shape, so later pivot moves don't drag the blocks along with their own
            // moves. The check then reads the new world positions.
            a.parent=Shape;
            b.parent=Shape;
            c.parent=Shape;
            d.parent=Shape;
            
            
            // A rejected turn is reversed the same way. After a wrap from 270 to 0, undoing leaves
            // CurrentRot at -90, which is the same orientation as 270, and the next turn brings it
            // to 0.
            if(!CheckRotate(a.position, b.position, c.position, d.position))
            {
                  a.parent=Board.Pivot.transform;
                  b.parent=Board.Pivot.transform;
                  c.parent=Board.Pivot.transform;
                  d.parent=Board.Pivot.transform;
                  
                  Board.CurrentRot-=90;
                  Board.Pivot.transform.localEulerAngles= new Vector3(0,0,Board.CurrentRot);
                  a.parent=Shape;
                  b.parent=Shape;
                  c.parent=Shape;
                  d.parent=Shape;
                  
                  
            }
            
      }
      
      
      /// <summary>
      /// Each block's rounded x must be from 1 to width-2, its y from 1 to height-1, and its cell
      /// must not hold 1. For a 12-wide array, a block in column 0 or 11 fails whatever the cell
      /// holds.
      /// </summary>
      bool CheckRotate(Vector3 a,Vector3 b,Vector3 c, Vector3 d)
      {
            if(Mathf.RoundToInt(a.x)>0 && Mathf.RoundToInt(a.x)<Board.BoardArray.GetLength(0)-1 && Mathf.RoundToInt(a.y)>0 && Mathf.RoundToInt(a.y)<Board.BoardArray.GetLength(1))
            {
                  if (Board.BoardArray[Mathf.RoundToInt(a.x),Mathf.RoundToInt(a.y)]==1)
                        return false;
            }
            else
            {
                  return false;
            }
            
            if(Mathf.RoundToInt(b.x)>0 && Mathf.RoundToInt(b.x)<Board.BoardArray.GetLength(0)-1 && Mathf.RoundToInt(b.y)>0 && Mathf.RoundToInt(b.y)<Board.BoardArray.GetLength(1))
            {
                  if (Board.BoardArray[Mathf.RoundToInt(b.x),Mathf.RoundToInt(b.y)]==1)
                        return false;
            }
            else
            {
                  return false;
            }
            
            if(Mathf.RoundToInt(c.x)>0 && Mathf.RoundToInt(c.x)<Board.BoardArray.GetLength(0)-1 && Mathf.RoundToInt(c.y)>0 && Mathf.RoundToInt(c.y)<Board.BoardArray.GetLength(1))
            {
                  if (Board.BoardArray[Mathf.RoundToInt(c.x),Mathf.RoundToInt(c.y)]==1)
                        return false;
            }
            else
            {
                  return false;
            }
            
            if(Mathf.RoundToInt(d.x)>0 && Mathf.RoundToInt(d.x)<Board.BoardArray.GetLength(0)-1 && Mathf.RoundToInt(d.y)>0 && Mathf.RoundToInt(d.y)<Board.BoardArray.GetLength(1))
            {
                  if (Board.BoardArray[Mathf.RoundToInt(d.x),Mathf.RoundToInt(d.y)]==1)
                        return false;
            }
            else
            {
                  return false;
            }
            
            return true;
            
      }
}
