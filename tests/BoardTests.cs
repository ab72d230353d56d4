/*
 * Drives the board through Play: each test loads a scene with a fixed Random seed, feeds it
 * commands (waits, key presses, touches, clicks), then checks the falling shape's cells from
 * Cells(), the Board's BoardArray occupancy grid or CurrentRot. Cells are compared as sorted "x,y"
 * strings, so the order of the blocks does not matter, and Moved builds shifted copies sorted the
 * same way. Several tests write 1s straight into BoardArray, or create tagged blocks, to put
 * obstacles in place before the move under test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class BoardTests
{
    // The seven shapes as GenerateShape spawns them on a 12 x 20 board: around column 5, from row 16 up.
    static readonly string[][] Shapes = {
        new[] { "4,16", "5,16", "5,17", "6,17" }, new[] { "5,16", "5,17", "5,18", "5,19" },
        new[] { "5,16", "5,17", "6,16", "6,17" }, new[] { "5,16", "5,17", "5,18", "6,16" },
        new[] { "4,16", "5,16", "5,17", "6,16" }, new[] { "4,16", "5,16", "5,17", "5,18" },
        new[] { "4,17", "5,16", "5,17", "6,16" } };

    /// <summary>
    /// Shifts every "x,y" cell by the given columns and rows and sorts the result the way Cells()
    /// does, so the two arrays compare equal; for example "4,16" moved by (0, -1) becomes "4,15".
    /// </summary>
    static string[] Moved(string[] cells, int columns, int rows)
    {
        return cells.Select(c => c.Split(',')).Select(c => (int.Parse(c[0]) + columns) + "," + (int.Parse(c[1]) + rows)).OrderBy(c => c).ToArray();
    }

    /// <summary>
    /// After 0.52 s the first shape is at its spawn cells but has not yet fallen a row; the first
    /// test relies on both.
    /// </summary>
    static void StartLevel(int seed)
    {
        Load(2, seed);
        Run("wait 0.52");
    }

    [Fact]
    public void EachShapeAppearsAtTheTopCentreAndFallsARowEachBlockFallSpeed()
    {
        // Load reseeds Random, so each seed can spawn a different first shape; the loop stops once
        // all seven are seen, or after seed 99.
        var seen = new HashSet<int>();
        for (int seed = 0; seen.Count < 7 && seed < 100; seed++)
        {
            StartLevel(seed);
            string[] cells = Cells();
            // SequenceEqual needs each entry of Shapes written in the same sorted order that
            // Cells() returns.
            int shape = System.Array.FindIndex(Shapes, s => s.SequenceEqual(cells));
            Assert.True(shape >= 0, string.Join(" ", cells));
            seen.Add(shape);
            Run("wait 0.5");
            // A further 0.5 s moves the whole shape exactly one row down.
            Assert.Equal(Moved(Shapes[shape], 0, -1), Cells());
        }
        Assert.Equal(7, seen.Count);
    }

    [Fact]
    public void KeysMoveRotateAndDrop()
    {
        StartLevel(1);
        string[] start = Cells();
        Run("key LeftArrow");
        Assert.Equal(Moved(start, -1, 0), Cells());
        // One left move then two right moves leave the shape one column right of where it spawned.
        Run("key RightArrow", "key RightArrow");
        Assert.Equal(Moved(start, 1, 0), Cells());
        // Space turns the shape by 90 degrees; the changed cells show the blocks really moved.
        Run("key Space");
        Assert.Equal(90, Find<Board>("Board").CurrentRot);
        Assert.NotEqual(start, Cells());
        // DownArrow drops the shape at once: it has already landed and left Shapes, and the stub
        // AudioSource logged the drop sound.
        Run("key DownArrow");
        Assert.Empty(Find<Board>("Board").Shapes);
        Assert.Contains("sound: beamDropDown", Console.ToString());
    }

    [Fact]
    public void TouchSwipesMoveByColumnsATapRotatesAndASwipeDownDrops()
    {
        StartLevel(1);
        string[] start = Cells();
        // A horizontal drag of 160 pixels, made in two 80-pixel moves, shifts the shape two
        // columns.
        Run("touch Began 400 300", "touch Moved 480 300", "touch Moved 560 300", "touch Ended 560 300");
        Assert.Equal(Moved(start, 2, 0), Cells());
        // A touch that ends where it began counts as a tap and rotates the shape.
        Run("touch Began 400 300", "touch Ended 400 300");
        Assert.Equal(90, Find<Board>("Board").CurrentRot);
        // A drag from y 300 to y 100 (downward in screen coordinates) drops the shape.
        Run("touch Began 400 300", "touch Moved 400 100", "touch Ended 400 100");
        Assert.Empty(Find<Board>("Board").Shapes);
    }

    [Fact]
    public void ALandedShapeFillsItsCellsGoesToLayer8AndTheNextShapeComes()
    {
        StartLevel(1);
        Board board = Find<Board>("Board");
        List<Transform> blocks = board.Shapes.ToList();
        Run("key DownArrow");
        // Each landed block's rounded position is marked 1 in BoardArray. The lowest block rests
        // on row 1, just above the border row 0.
        Assert.All(blocks, b => Assert.Equal(1, board.BoardArray[Mathf.RoundToInt(b.position.x), Mathf.RoundToInt(b.position.y)]));
        Assert.All(blocks, b => Assert.Equal(8, b.gameObject.layer));
        Assert.Contains(blocks, b => Mathf.RoundToInt(b.position.y) == 1);
        Assert.Contains("sound: impact", Console.ToString());
        // 0.6 s after landing, the next shape has spawned with its four blocks.
        Run("wait 0.6");
        Assert.Equal(4, board.Shapes.Count);
    }

    [Fact]
    public void AFullRowIsDestroyedAndTheBlocksAboveComeDownOne()
    {
        // The tutorial scene starts paused, so its start button must be clicked before the first
        // shape comes.
        Load(1);
        Run("click BtnStartTutorial", "wait 0.52");
        Board board = Find<Board>("Board");
        var filler = new List<GameObject>();
        // Fills row 1 from column 1 to column 8 and stacks two blocks on column 3. That leaves
        // only columns 9 and 10 free inside the border columns 0 and 11.
        foreach (var cell in new[] { new Vector2(1, 1), new Vector2(2, 1), new Vector2(3, 1), new Vector2(4, 1), new Vector2(5, 1),
                                     new Vector2(6, 1), new Vector2(7, 1), new Vector2(8, 1), new Vector2(3, 2), new Vector2(3, 3) })
        {
            var block = new GameObject("Block") { tag = "Block" };
            block.transform.position = new Vector3(cell.x, cell.y, 0);
            board.BoardArray[(int)cell.x, (int)cell.y] = 1;
            filler.Add(block);
        }
        // The tutorial's first shape is the O at columns 5 to 6. Four right moves put it at
        // columns 9 to 10, and the drop lands it on rows 1 and 2, which completes row 1.
        Run("key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow", "key DownArrow", "wait 0.1");
        // The scene is still scene 1, so no reload followed this landing.
        Assert.Equal(1, Application.loadedLevel);
        // The column-3 stack that stood on rows 2 and 3 now sits on rows 1 and 2, one lower.
        Assert.Equal(new[] { 1, 1, 0 }, new[] { board.BoardArray[3, 1], board.BoardArray[3, 2], board.BoardArray[3, 3] });
        Assert.Equal(new[] { 0, 0, 1, 1 }, new[] { board.BoardArray[1, 1], board.BoardArray[8, 1], board.BoardArray[9, 1], board.BoardArray[10, 1] });
        Assert.Equal(0, board.BoardArray[9, 2]);
        // The filler at (1, 1) was on the cleared row and has been destroyed, so it compares equal
        // to null.
        Assert.True(filler[0] == null);
        // filler[9] is the block that stood at (3, 3).
        Assert.Equal(2, filler[9].transform.position.y);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Block").Count(b => b.transform.position.y == 1 && b.transform.position.x >= 9));
    }

    [Theory]
    [InlineData(2, "Chilly", "DirectionChanger")]
    [InlineData(3, "DirectionChanger", "Chilly")]
    public void StaticBlocksAndBorderCubesFillTheirCellsByType(int level, string at6, string at10)
    {
        Load(level);
        Board board = Find<Board>("Board");
        for (int x = 0; x < 12; x++)
            for (int y = 0; y < 20; y++)
                Assert.Equal(x == 0 || x == 11 || y == 0 || (y == 1 && (x == 6 || x == 9 || x == 10)) ? 1 : 0, board.BoardArray[x, y]);
        // Because the two tags are concatenated, this also asserts exactly one object with each
        // tag, at x 6 and x 10 in that order.
        Assert.Equal(new[] { 6f, 10f }, GameObject.FindGameObjectsWithTag(at6).Concat(GameObject.FindGameObjectsWithTag(at10))
            .Select(t => t.transform.position.x));
        Assert.Equal(level == 2 ? new[] { 6f } : new[] { 10f }, GameObject.FindGameObjectsWithTag("Chilly").Select(t => t.transform.position.x));
    }

    [Fact]
    public void WallsAndBlocksStopAMove()
    {
        StartLevel(1);
        // Eight left moves are more than enough to reach the wall. Presses beyond it are refused,
        // leaving the leftmost block at column 1, next to border column 0.
        for (int i = 0; i < 8; i++) Run("key LeftArrow");
        string[] atWall = Cells();
        Assert.Equal(1, atWall.Min(c => int.Parse(c.Split(',')[0])));
        Board board = Find<Board>("Board");
        // Marks the cell to the right of every block as filled, so a move right is blocked.
        foreach (var cell in Moved(atWall, 1, 0).Select(c => c.Split(',')))
            board.BoardArray[int.Parse(cell[0]), int.Parse(cell[1])] = 1;
        Run("key RightArrow");
        Assert.Equal(atWall, Cells());
    }

    [Fact]
    public void ARotationIntoABlockIsRefused()
    {
        StartLevel(1);
        Board board = Find<Board>("Board");
        string[] start = Cells();
        // Fills the box of columns 2 to 8 and rows 13 to 19, except the shape's own cells, so a
        // turn cannot find a free cell.
        for (int x = 2; x < 9; x++)
            for (int y = 13; y < 20; y++)
                if (!start.Contains(x + "," + y)) board.BoardArray[x, y] = 1;
        Run("key Space");
        Assert.Equal(start, Cells());
        Assert.Equal(0, board.CurrentRot);
    }

    // The L turned twice at the top would reach row 20; the I stood up again at the left wall would reach column -1.
    [Theory]
    [InlineData(9, 1, 0)]
    [InlineData(5, 2, 8)]
    public void ARotationOffTheBoardIsRefused(int seed, int turns, int lefts)
    {
        // Turns and left moves that are allowed come first, to reach the position described above.
        StartLevel(seed);
        for (int i = 0; i < turns; i++) Run("key Space");
        for (int i = 0; i < lefts; i++) Run("key LeftArrow");
        string[] before = Cells();
        Run("key Space");
        Assert.Equal(before, Cells());
        Assert.Equal(turns * 90, Find<Board>("Board").CurrentRot);
        // The refused turn must not write anything containing "Exception" to the captured console
        // output.
        Assert.DoesNotContain("Exception", Console.ToString());
    }
}
