/*
 * Holds the shared grid, one int per cell with 1 for a filled cell, sized Width by Height in
 * Awake, and the falling shape's blocks.
 */
using UnityEngine;
using System.Collections.Generic;

public class Board : MonoBehaviour {

      public int Width = 12;
      public int Height = 20;
      public int[,] BoardArray;
      public List<Transform> Shapes = new List<Transform>();
      public bool Spawn;
      public GameObject Pivot;
      public int CurrentRot;

      void Awake () {
            BoardArray = new int[Width, Height];
      }
}
