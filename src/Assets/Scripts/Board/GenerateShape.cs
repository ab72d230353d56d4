/*
 * Spawns the falling four-block pieces. Start picks the first piece index and builds the empty
 * "Shape" container. Whenever Board.Spawn is false, Update starts the Wait coroutine, which waits,
 * calls SpawnShape to create the pivot and the four blocks in Board.Shapes, and then draws the
 * next index. Board.Spawn is the handshake with LandShape: a landing sets it false, and Update
 * sets it true in the same frame, so only one spawn is scheduled per landing. The Shapes order and
 * the pivot placed here are what the move, rotate and land scripts read.
 */
using UnityEngine;
using System.Collections;

public class GenerateShape : MonoBehaviour
      {
            public Transform block;
            /// <summary>
            /// Prefabs cloned by GenBlock: indices 0 and 6 use Block1; 1, 2 and 4 use Block2; 3 and
            /// 5 use Block3.
            /// </summary>
            public Transform Block1;
            public Transform Block2;
            public Transform Block3;
            /// <summary>
            /// Container named "Shape" that every spawned block is parented to. RotateShape looks
            /// it up by that name.
            /// </summary>
            Transform Shape;
            public Board Board;
            /// <summary>
            /// Index of the piece that the next Wait call will spawn, from 0 to 6.
            /// </summary>
            int shape;
            /// <summary>
            /// Seconds that Wait pauses between a landing and the next spawn.
            /// </summary>
            public float nextBlockSpawnTime = .5f;
            
            void Start()
            {
                  // Random.Range with int arguments excludes the maximum, so this yields 0 to 6.
                  shape= Random.Range( 0, 7);
                  if(Application.loadedLevelName=="Tutorial")
                  {
                        // The tutorial always starts with piece 2, the two-by-two square.
                        shape = 2;
                  }
                  CreateShape();
                  // Clearing the flag makes the first Update schedule the first spawn.
                  Board.Spawn=false;
            }
            
            
            void CreateShape()
            {
                  GameObject shape= new GameObject();
                  shape.name="Shape";
                  Shape=shape.transform;
            }
            
            
            
            
            void Update()
            {
                  // Setting Spawn true in this same frame stops later frames from starting a
                  // second Wait before this one finishes. CurrentRot goes back to 0 because the
                  // new pivot is created unrotated, and RotateShape sets the pivot's angle from
                  // CurrentRot.
                  if(!Board.Spawn)
                  {
                        StartCoroutine("Wait");
                        Board.Spawn=true;
                        Board.CurrentRot=0;
                        
                  }
            }
            
            void SpawnShape( int shape)
            {
                  // Spawn cells come from the board array size. For a 12 by 20 array, spawnColumn
                  // is 12/2-1 = 5 and spawnRow is 20-4 = 16, so the vertical bar fills rows 16 to
                  // 19, the top row.
                  int spawnRow = Board.BoardArray.GetLength(1) -4;
                  int spawnColumn = Board.BoardArray.GetLength(0) / 2 - 1; 
                  // A new pivot is made for each piece, and LandShape destroys it on landing. Its
                  // position is the point RotateShape turns the blocks around.
                  Board.Pivot=new GameObject("RotateAround");
                  // Each branch adds exactly four blocks, and the first one added,
                  // Board.Shapes[0], is always at (spawnColumn, spawnRow).
                  if( shape==0)
                  {
                        Board.Pivot.transform.position=new Vector3(spawnColumn,spawnRow+1,0);
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow,0),Block1));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn-1,spawnRow,0),Block1));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+1,0),Block1));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn+1,spawnRow+1,0),Block1));
                  }
                  else if(shape==1)
                  {
                        // Half-cell offsets put the pivot on a cell corner, so a quarter turn of
                        // the bar lands its blocks back on whole cells.
                        Board.Pivot.transform.position=new Vector3(spawnColumn+.5f,spawnRow+1.5f,0);
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow,0),Block2));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+1,0),Block2));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+2,0),Block2));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+3,0),Block2));
                  }
                  else if(shape==2)
                  {
                        // The square's pivot sits at its centre, so a turn maps the four cells
                        // onto themselves.
                        Board.Pivot.transform.position=new Vector3(spawnColumn+.5f,spawnRow+.5f,0);
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow,0),Block2));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn+1,spawnRow,0),Block2));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+1,0),Block2));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn+1,spawnRow+1,0),Block2));
                  }
                  else if(shape==3)
                  {
                        Board.Pivot.transform.position=new Vector3(spawnColumn,spawnRow+2,0);
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow,0),Block3));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn+1,spawnRow,0),Block3));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+1,0),Block3));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+2,0),Block3));
                  }
                  else if(shape==4)
                  {
                        Board.Pivot.transform.position=new Vector3(spawnColumn,spawnRow,0);
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow,0),Block2));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn-1,spawnRow,0),Block2));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn+1,spawnRow,0),Block2));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+1,0),Block2));
                  }
                  else if(shape==5)
                  {
                        Board.Pivot.transform.position=new Vector3(spawnColumn,spawnRow+1,0);
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow,0),Block3));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn-1,spawnRow,0),Block3));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+1,0),Block3));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+2,0),Block3));
                  }
                  else
                  {
                        Board.Pivot.transform.position=new Vector3(spawnColumn,spawnRow+1,0);
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow,0),Block1));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn+1,spawnRow,0),Block1));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn,spawnRow+1,0),Block1));
                        Board.Shapes.Add(GenBlock(new Vector3(spawnColumn-1,spawnRow+1,0),Block1));
                  }
                  
                  
            }
            
            Transform GenBlock(Vector3 pos,Transform cube)
            {
                  // Clones the prefab at the given cell with no rotation.
                  // GameManager.DestroyStaticBlocks searches for the Block tag, and the Shape
                  // parent is what RotateShape restores after each turn.
                  Transform newBlock= (Transform)Instantiate(cube.transform, pos,Quaternion.identity);
                  newBlock.tag="Block";
                  newBlock.parent=Shape;
                  return newBlock;
            }
            IEnumerator Wait()
            {
                  // WaitForSeconds runs on scaled time, so a paused game (timeScale 0) also holds
                  // back the spawn.
                  yield return new WaitForSeconds(nextBlockSpawnTime);
                  SpawnShape(shape);
                  // The index is drawn after spawning, so shape holds the piece still to come.
                  shape= Random.Range(0,7);
                  string shapeLetter=string.Empty;
                  // Maps the upcoming index to its piece letter: 0 S, 1 I, 2 O, 3 J, 4 T, 5 L, 6
                  // Z.
                  switch(shape)
                  {
                        case 0:
                              shapeLetter="S";
                              break;
                        case 1:
                              shapeLetter="I";
                              break;
                        case 2:
                              shapeLetter="O";
                              break;
                        case 3:
                              shapeLetter="J";
                              break;
                        case 4:
                              shapeLetter="T";
                              break;
                        case 5:
                              shapeLetter="L";
                              break;
                        case 6:
                              shapeLetter="Z";
                              break;
                  }
            }

}
