/*
 * Builds the level's fixed obstacles from the StaticBlocks list set in the Inspector. At Start,
 * each entry's cell is marked occupied in Board.BoardArray, and a prefab matching its Type is
 * cloned under a single "StaticBlocks" root object.
 */
using UnityEngine;

/// <summary>
/// Serializable, so Unity shows and saves the array entries in the Inspector.
/// </summary>
[System.Serializable]
public class StaticBlock
{
    public Vector2 Position;
    public StaticBlockType Type;

}
public class GenerateStaticBlock : MonoBehaviour {

    public StaticBlock[] StaticBlocks;
    public Board Board;
    
    public GameObject NormalStaticCube;
    public GameObject ChillyStaticCube;
    public GameObject DirectionChangerStaticCube;

    private GameObject staticBlocksParent;
	
	void Start () 
    {
        Generate();
	}

    private void Generate()
    {
        staticBlocksParent = InitializeRootObject();

        for (int i = 0; i < StaticBlocks.Length; i++)
        {
            // Coordinates are rounded only for the array index, and the clone is placed at the
            // exact Position. For example, (3.4, 2) marks cell (3, 2) but is drawn at x 3.4.
            Board.BoardArray[Mathf.RoundToInt(StaticBlocks[i].Position.x), Mathf.RoundToInt(StaticBlocks[i].Position.y)] = 1;
            InstantiateStaticBlockBasedOnType(StaticBlocks[i]);
        }
    }

    private void InstantiateStaticBlockBasedOnType(StaticBlock staticBlock)
    {
        // A Type with no matching case still marks its cell but creates no object.
        switch (staticBlock.Type)
        {
            case StaticBlockType.Normal:
                var normalStaticBlock = Instantiate(NormalStaticCube, new Vector3(staticBlock.Position.x, staticBlock.Position.y, 0), Quaternion.identity) as GameObject;
                normalStaticBlock.transform.parent = staticBlocksParent.transform;
                break;
            case StaticBlockType.Chilly:
                var chillyStaticBlock = Instantiate(ChillyStaticCube, new Vector3(staticBlock.Position.x, staticBlock.Position.y, 0), Quaternion.identity) as GameObject;
                chillyStaticBlock.transform.parent = staticBlocksParent.transform;
                break;
            case StaticBlockType.DirectionChanger:
                var directionChangerStaticBlock = Instantiate(DirectionChangerStaticCube, new Vector3(staticBlock.Position.x, staticBlock.Position.y, 0), Quaternion.identity) as GameObject;
                directionChangerStaticBlock.transform.parent = staticBlocksParent.transform;
                break;
        }
    }

    private static GameObject InitializeRootObject()
    {
        // An empty root that keeps all obstacle clones grouped in the hierarchy.
        var staticBlocksParent = new GameObject();
        staticBlocksParent.transform.name = "StaticBlocks";
        return staticBlocksParent;
    }
}
