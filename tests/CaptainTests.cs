/*
 * Checks the Captain's walking, standing, falling, climbing and pickups in loaded scenes. Until
 * runs frames while polling his position, his walk state and the bools on his Animator. The
 * level-2 positions rely on the static row-1 blocks at columns 6, 9 and 10, with the floor putting
 * him at height about 1.48.
 */
using UnityEngine;
using Xunit;
using static Play;

public class CaptainTests
{
    static Actor Captain()
    {
        return Find<Actor>("Captain");
    }

    static bool Animator(string name)
    {
        // A bool that was never set reads as false in the stub Animator.
        return Find<Animator>("Captain").GetBool(name);
    }

    // His model turns to face the front while he falls, climbs or stands still.
    static bool FacingFront()
    {
        // Struct Equals compares all four components exactly, so the rotation must match Euler(0,
        // 180, 0) to the last bit.
        return Find<Transform>("Model").rotation.Equals(Quaternion.Euler(0, 180, 0));
    }

    static void Place(float x, float y)
    {
        Captain().transform.position = new Vector3(x, y, 0);
    }

    [Fact]
    public void HeWalksOnTheFloorAndTurnsAtAWall()
    {
        Load(2, 1);
        Actor captain = Captain();
        // Within 7 s he walks left to x < 1.7, near border column 0, at floor height.
        Assert.True(Until(7, () => captain.transform.position.x < 1.7f));
        Assert.Equal(1.48f, captain.transform.position.y, 0.05f);
        // Within the next 0.5 s he turns right, then keeps walking right.
        Assert.True(Until(0.5f, () => captain.walk.direction == WalkDirection.Right));
        Run("wait 0.5");
        Assert.True(captain.transform.position.x > 1.8f);
        Assert.False(Animator("Falling") || Animator("Climbing") || Animator("StandStill"));
    }

    [Fact]
    public void HeStandsStillBetweenTwoBlocks()
    {
        Load(2, 1);
        // x 7.5 lies between the static blocks at columns 6 and 9.
        Place(7.5f, 1.6f);
        Run("wait 1");
        Assert.True(Captain().IsStandStill);
        Assert.True(Animator("StandStill"));
        Assert.Equal(7.5f, Captain().transform.position.x, 0.01f);
    }

    [Fact]
    public void HeFallsOffAnEdge()
    {
        Load(2, 1);
        Place(6, 2.6f);
        // Placed over the block at column 6, he must fall below 2.3 while facing front, and then
        // land back at floor height.
        Assert.True(Until(3, () => Captain().IsFalling && Animator("Falling") && FacingFront() && Captain().transform.position.y < 2.3f));
        Assert.True(Until(2, () => !Captain().IsFalling));
        Assert.Equal(1.48f, Captain().transform.position.y, 0.05f);
    }

    [Fact]
    public void HeClimbsALandedBeam()
    {
        Load(1, 2);
        // The tutorial O, moved four columns right and dropped, lands at columns 9 to 10 in his
        // path. He climbs it and ends near height 3.4.
        Run("click BtnStartTutorial", "wait 0.52", "key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow", "key DownArrow");
        Assert.True(Until(9, () => Captain().IsClimbing && Animator("Climbing") && FacingFront()));
        Assert.True(Until(2, () => !Captain().IsClimbing));
        Assert.Equal(3.4f, Captain().transform.position.y, 0.1f);
    }

    [Fact]
    public void ChillySlowsHimForAWhile()
    {
        Load(2, 1);
        Walk walk = Captain().walk;
        // Chilly halves his WalkSpeed to 0.5, and it returns to 1 within 0.7 s.
        Assert.True(Until(7, () => walk.WalkSpeed == 0.5f));
        Assert.True(Until(0.7f, () => walk.WalkSpeed == 1));
    }

    [Fact]
    public void ADirectionChangerMayTurnHim()
    {
        Load(3, 2);
        Actor captain = Captain();
        Assert.Equal(WalkDirection.Right, captain.walk.direction);
        Assert.True(Until(3, () => captain.walk.direction != WalkDirection.Right));
        // Before settling on Left, the direction passes through the enum's zero value while he is
        // still left of x 4.4.
        Assert.Equal(0, (int)captain.walk.direction);
        float x = captain.transform.position.x;
        Assert.True(x < 4.4f);
        Run("wait 0.3");
        Assert.Equal(WalkDirection.Left, captain.walk.direction);
        Assert.True(captain.transform.position.x < x);
    }

    [Fact]
    public void HePicksUpTheItem()
    {
        Load(2, 1);
        // The Item object is gone once picked up, while he is still left of x 2.8.
        Assert.True(Until(7, () => GameObject.Find("Item") == null));
        Assert.True(Captain().transform.position.x < 2.8f);
    }
}
