/*
 * Turns the falling piece into fixed board cells once it can no longer go down, then hands control
 * back to the spawner. MoveShapeDown calls CheckForLand with the four block positions.
 */
using UnityEngine;

public class LandShape : MonoBehaviour {

    public delegate void ShapeLandedHandler();
    public event ShapeLandedHandler OnShapeLanded;

      
      public Board Board;
      public CheckAndDestroyRow CheckRow;
      public BlockTransform BlockTransform;

      public void CheckForLand(BlockTransform blockTransform)
      {
            if(Board == null)
                  return;
            // Every block of the piece is moved to layer 8 before it leaves Board.Shapes.
            Board.Shapes.ForEach(x=>x.transform.gameObject.layer=8);

            if(Application.loadedLevelName=="Tutorial")
            {
                  // In the tutorial, a piece whose first block lands outside column 9 or 10
                  // reloads the scene.
                  if (Mathf.RoundToInt(blockTransform.a.x)!=9 && Mathf.RoundToInt(blockTransform.a.x)!=10)
                        Application.LoadLevel(Application.loadedLevel);
            }
            
            Destroy(Board.Pivot.gameObject);
            // Cells are marked before CheckRow.Check runs, so the row test sees the new blocks.
            Board.BoardArray[Mathf.RoundToInt(blockTransform.a.x),Mathf.RoundToInt(blockTransform.a.y)]=1;
            Board.BoardArray[Mathf.RoundToInt(blockTransform.b.x),Mathf.RoundToInt(blockTransform.b.y)]=1;
            Board.BoardArray[Mathf.RoundToInt(blockTransform.c.x),Mathf.RoundToInt(blockTransform.c.y)]=1;
            Board.BoardArray[Mathf.RoundToInt(blockTransform.d.x),Mathf.RoundToInt(blockTransform.d.y)]=1;
            
            CheckRow.Check(1);
          
          // Blocks are reparented to this object before the list is cleared. The empty list and
          // the cleared Spawn flag let GenerateShape schedule the next piece, and the move
          // scripts' four-block checks fail until that piece arrives.
          Board.Shapes.ForEach(x=>x.transform.parent=transform);
          Board.Shapes.Clear();
          Board.Spawn=false;

          // Listeners run last, when the board already holds the landed piece.
          if (OnShapeLanded != null)
              OnShapeLanded();

      }
}
