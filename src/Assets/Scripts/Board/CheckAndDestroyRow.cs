/*
 * Clears full rows from the given row upward: a row is full when every cell between the two side
 * borders holds 1. Its Block-tagged objects are destroyed and their cells zeroed, the blocks above
 * drop one cell in the world and in the grid, and a sound plays for each row cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckAndDestroyRow : MonoBehaviour {

      public Board Board;
      public SoundManager SoundManager;

      public void Check(int row)
      {
            List<GameObject> blocks = new List<GameObject>(GameObject.FindGameObjectsWithTag("Block"));
            for(int y = row; y < Board.BoardArray.GetLength(1); y++)
            {
                  // Checking y again after each clear catches a full row that has just dropped
                  // into it; requiring a Block at y keeps a full row without one from looping
                  // forever.
                  while(IsFull(y) && blocks.Exists(x => Row(x) == y))
                  {
                        DestroyRow(y, blocks);
                  }
            }
      }

      bool IsFull(int y)
      {
            for(int x = 1; x < Board.BoardArray.GetLength(0) - 1; x++)
            {
                  if(Board.BoardArray[x, y] != 1)
                        return false;
            }
            return true;
      }

      void DestroyRow(int y, List<GameObject> blocks)
      {
            foreach(GameObject block in blocks.FindAll(x => Row(x) == y))
            {
                  Board.BoardArray[Column(block), y] = 0;
                  blocks.Remove(block);
                  Destroy(block);
            }
            List<GameObject> above = blocks.FindAll(x => Row(x) > y);
            // Every block above is zeroed before any is marked again, so a block moving into a
            // cell that another has just left is not wiped afterwards.
            above.ForEach(x => Board.BoardArray[Column(x), Row(x)] = 0);
            foreach(GameObject block in above)
            {
                  block.transform.position = block.transform.position - new Vector3(0, 1, 0);
                  Board.BoardArray[Column(block), Row(block)] = 1;
            }
            StartCoroutine(SoundManager.PlayDestroyRowSound());
      }

      int Column(GameObject block)
      {
            return Mathf.RoundToInt(block.transform.position.x);
      }

      int Row(GameObject block)
      {
            return Mathf.RoundToInt(block.transform.position.y);
      }
}
