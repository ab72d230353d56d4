/*
 * A hard drop: after starting the drop sound, it steps the shape down while it still has four
 * blocks, at most Height + 1 times.
 */
using UnityEngine;

public class DropShapeDown : MonoBehaviour {

      public Board Board;
      public MoveShapeDown MoveShapeDown;
      public SoundManager SoundManager;

      public void MoveDown()
      {
            if(Board.Shapes.Count != 4)
                  return;
            StartCoroutine(SoundManager.PlayBeamDropSound());
            for(int y = Board.BoardArray.GetLength(1); y >= 0 && Board.Shapes.Count == 4; y--)
            {
                  MoveShapeDown.MoveDown();
            }
      }
}
