/*
 * xUnit tests that play the example as a user would. Each test loads a scene with Host.Load and
 * sends console commands through Host.Run. It then checks positions, enabled flags, the credits
 * text and the hook's counts on the live objects. Objects and their state carry over from command
 * to command within a test, so the order of the steps matters.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scripts and the engine keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// This finds the first Behaviour on the object, which is the Canvas or Button on the menu
    /// objects.
    /// </summary>
    static bool Enabled(string name) => Host.Find(name).GetComponent<Behaviour>().enabled;
    static Vector3 Position(string name) => Host.Find(name).transform.position;
    static string CreditsText() => Host.Find("Credits").GetComponent<TextMesh>().text;

    [Fact]
    public void MenuControlsSwapWithTheMainButtons()
    {
        Host.Load("Menu");
        Host.Run("click ControlsPress");
        Assert.True(Enabled("ControlsMenu"));
        Assert.False(Enabled("Start") || Enabled("Exit") || Enabled("QuitMenu"));
        Host.Run("click OkPress");
        Assert.False(Enabled("ControlsMenu"));
        Assert.True(Enabled("Start") && Enabled("Exit"));
    }

    [Fact]
    public void MenuQuitAsksFirstThenQuits()
    {
        Host.Load("Menu");
        Host.Run("click ExitPress");
        Assert.True(Enabled("QuitMenu"));
        Host.Run("click NoPress");
        Assert.False(Enabled("QuitMenu"));
        Assert.True(Enabled("Start"));
        Host.Run("click QuitGame");
        Assert.True(Host.quit);
    }

    [Fact]
    public void StartLevelAndGoToMenuSwapTheScenes()
    {
        Host.Load("Menu");
        Host.Run("click StartLevel");
        Assert.Equal("10", CreditsText());
        Assert.Throws<InvalidOperationException>(() => Host.Find("Start"));
        Host.Run("click GoToMenu");
        Assert.Throws<InvalidOperationException>(() => Host.Find("Cube"));
        Assert.True(Enabled("Start"));
    }

    [Fact]
    public void CarriageMovesAtMoveSpeedAndStopsAtTheEdge()
    {
        Host.Load("Game Screen");
        // At 0.02 s a frame, 50 frames make one second, and x reaches 1.5 and z -1.5. That is 1.5
        // units per second on each axis.
        Host.Run("frames 50 Horizontal2=1 Vertical2=-1");
        Assert.Equal(1.5f, Position("Cube").x, 3);
        Assert.Equal(-1.5f, Position("Cube").z, 3);
        // 200 more frames press the carriage against its edge, between x 4.3 and 4.4.
        Host.Run("frames 200 Horizontal2=1");
        Assert.InRange(Position("Cube").x, 4.3f, 4.4f);
    }

    [Fact]
    public void PaidDropChargesAtOnceAndReturnsToRestBeforeMovingAgain()
    {
        Host.Load("Game Screen");
        // One frame holding Jump pays for a drop, taking the credits from 10 to 9.
        Host.Run("frames 1 Jump");
        Assert.Equal("9", CreditsText());
        // After 2.5 s the claw is near the floor at -2.5, and x stays 0 despite the input, so
        // steering is locked during a drop.
        Host.Run("frames 125 Horizontal2=1");
        Assert.InRange(Position("Cube").y, -2.6f, -2.4f);
        Assert.Equal(0, Position("Cube").x);
        // 155 more frames bring it back to its start height of 5 at no further cost; only then
        // does steering move it.
        Host.Run("frames 155");
        Assert.Equal(5f, Position("Cube").y, 3);
        Assert.Equal("9", CreditsText());
        Host.Run("frames 10 Horizontal2=1");
        Assert.True(Position("Cube").x > 0);
    }

    [Fact]
    public void GripHoldsAndPullsOnlyPrizesWithinReach()
    {
        Host.Load("Game Screen");
        // Prize1 is 0.2 from the grip at (0, 5, 0) and Prize2 is 0.4, and only the nearer one
        // counts as held.
        Host.Run("put Prize1 0.2 5 0");
        Host.Run("put Prize2 0.4 5 0");
        Host.Run("frames 1");
        Assert.Equal(1, hook.GetCount());
        Assert.Equal("Prize1", hook.GetPrize().name);
        // A negative x velocity shows the held prize, at x 0.2, is pulled toward the grip at x 0.
        Assert.True(Host.Find("Prize1").GetComponent<Rigidbody>().velocity.x < 0);
        Host.Find("Prize1").name = "Link3";
        new GameObject("Rock").AddComponent<Collider>().transform.position = Position("Cube");
        Host.Run("frames 1");
        // With the prize renamed Link3 and a Rock collider on the grip, the test expects neither
        // one to count as held.
        Assert.Equal(0, hook.GetCount());
    }

    [Fact]
    public void JumpWhileHoldingReleasesForOneSecondAtNoCost()
    {
        Host.Load("Game Screen");
        Host.Run("put Prize1 0.1 5 0");
        // Prize1 lies 0.1 from the grip, so this Jump releases it instead of buying a drop.
        Host.Run("frames 1 Jump");
        // 45 frames is 0.9 s: the carriage stays put, nothing is held and no credit is spent. The
        // next 10 frames pass one second and steering works again.
        Host.Run("frames 45 Horizontal2=1");
        Assert.Equal(0, hook.GetCount());
        Assert.Equal(0, Position("Cube").x);
        Assert.Equal("10", CreditsText());
        Host.Run("frames 10 Horizontal2=1");
        Assert.True(Position("Cube").x > 0);
    }

    [Fact]
    public void ChuteTakesPrizesForFiveCreditsAndSixWin()
    {
        Host.Load("Game Screen");
        // (4, -2, 4) is 0.5 above the hole, so one frame delivers the prize: 10 + 5 = 15 credits,
        // and the prize leaves the scene.
        Host.Run("put Prize1 4 -2 4");
        Host.Run("frames 1");
        Assert.Equal("15", CreditsText());
        Assert.Throws<InvalidOperationException>(() => Host.Find("Prize1"));
        Assert.False(Enabled("WinScreen"));
        for (int i = 2; i <= 6; i++)
        {
            // The five other prizes are placed 0.5 from the hole.
            Host.Run($"put Prize{i} 3.5 -2.5 4");
        }
        // A slow frame runs three physics steps before the delivered prizes are gone.
        Host.Run("frames 1 deltaTime=0.06");
        // 15 + 5 × 5 = 40 credits, and with all six prizes delivered the win screen shows.
        Assert.Equal("40", CreditsText());
        Assert.True(Enabled("WinScreen"));
    }

    [Fact]
    public void TenEmptyDropsLoseUnlessAPrizeIsHeld()
    {
        Host.Load("Game Screen");
        // Each round is one Jump frame that pays a credit, then 300 frames (6 s) for the drop to
        // finish, so ten rounds spend all ten credits.
        for (int drop = 1; drop <= 10; drop++)
        {
            Host.Run("frames 1 Jump");
            if (drop == 10)
            {
                // On the last drop a prize sits at the grip, so reaching 0 credits doesn't lose
                // yet.
                Host.Run("put Prize1 0 5 0");
            }
            Host.Run("frames 300");
        }
        Assert.Equal("0", CreditsText());
        Assert.False(Enabled("LoseScreen"));
        // Once the prize is moved out of reach, one frame later the lose screen shows.
        Host.Run("put Prize1 3 -2.5 0");
        Host.Run("frames 1");
        Assert.True(Enabled("LoseScreen"));
    }

    [Fact]
    public void OrbitCameraCirclesMachineAndKeepsLookingAtIt()
    {
        Host.Load("Game Screen");
        Vector3 start = Position("Main Camera");
        Host.Run("frames 100 Horizontal=1 Vertical=1");
        Vector3 moved = Position("Main Camera");
        Assert.True((moved - start).magnitude > 0.1f);
        // The camera keeps the same distance from the Machine object at the origin, so it moves on
        // a sphere around it.
        Assert.Equal(start.magnitude, moved.magnitude, 3);
        Vector3 forward = Host.Find("Main Camera").transform.rotation * new Vector3(0, 0, 1);
        // Forward equals minus the unit position, so the camera faces the origin.
        Assert.True((forward + moved * (1 / moved.magnitude)).magnitude < 0.001f);
        Host.Run("frames 100 Horizontal=0.4 Vertical=-0.4");
        // The test expects inputs of 0.4 and -0.4 to leave the camera where it was.
        Assert.Equal(moved, Position("Main Camera"));
        // A quarter turn round the machine, then a tilt still raises the camera.
        Host.Run("frames 3000 Horizontal=1");
        float height = Position("Main Camera").y;
        Host.Run("frames 100 Vertical=1");
        Assert.True(Math.Abs(Position("Main Camera").y - height) > 0.3f);
    }

    [Fact]
    public void Camera0TiltsToFiftyDegreesAndTurnsAboutY()
    {
        Host.Load("Menu");
        Host.Run("add Eye Camera0 0 0 0");
        Transform eye = Host.Find("Eye").transform;
        Host.Run("frames 10 Horizontal=1");
        // Ten frames of Horizontal 1 give a yaw of 350, that is 10 degrees to the left.
        Assert.Equal(350, eye.rotation.eulerAngles.y, 2);
        Host.Run("frames 80 Vertical=1");
        // 80 frames of Vertical 1 reach a tilt held near 50 degrees.
        Assert.InRange(eye.rotation.eulerAngles.x, 49.9f, 51.1f);
        Quaternion tilted = eye.rotation;
        Host.Run("frames 10 Vertical=0.9");
        // A further Vertical of 0.9 is expected to leave the rotation exactly as it was.
        Assert.Equal(tilted, eye.rotation);
    }

    [Fact]
    public void SingleAxisCarriagesMoveOnOneAxisAndDropForFree()
    {
        Host.Load("Game Screen");
        // Destroy only marks the carriage, so it stays for the first frame below and leaves at
        // that frame's end.
        Object.Destroy(Host.Find("Cube"));
        Host.Run("add X xAxis 0 5 0");
        Host.Run("add Z zAxis 0 5 0");
        Host.Run("frames 20 Horizontal2=1 Vertical2=1");
        // With both axes held, X moves only along z and Z only along x.
        Assert.True(Position("X").x == 0 && Position("X").z > 0);
        Assert.True(Position("Z").x > 0 && Position("Z").z == 0);
        Host.Run("frames 50 Jump");
        Assert.True(Position("X").y < 5 && Position("Z").y < 5);
        // These carriages drop with Jump without spending a credit.
        Assert.Equal("10", CreditsText());
    }
}
