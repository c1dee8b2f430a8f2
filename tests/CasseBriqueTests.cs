/*
 * Plays the brick-breaker scene through Program.Run with the same command lines a user would type,
 * then checks the resulting velocities, positions, animation triggers, sounds, removed objects and
 * lives. All tests share the engine's static state (objects, input axes and the static
 * m_pauseMenu), so each one starts by reloading the scene, and tests that hold an axis release it
 * at the end. Time passes in whole 0.02 s frames, so "wait 0.06" is three frames.
 */
using UnityEngine;
using Xunit;

public class CasseBriqueTests
{
    /// <summary>
    /// Fails the test, naming the line, if Run does not know the command.
    /// </summary>
    static void Run(string line) => Assert.True(Program.Run(line), line);

    /// <summary>
    /// Throws NullReferenceException if the object is inactive, destroyed or has no Rigidbody.
    /// </summary>
    static Vector3 Velocity(string name) => GameObject.Find(name).GetComponent<Rigidbody>().velocity;

    /// <summary>
    /// The axis is zeroed first because axis values persist between tests. The load rebuilds the
    /// scene, and the single frame runs every Start, which launches the puck.
    /// </summary>
    static void Load()
    {
        Run("axis Horizontal 0");
        Run("load Casse-brique");
        Run("wait 0.02");
    }

    [Fact]
    public void PlayerRunsAlongMinusZClampedFiresAnimationsAndImpulses()
    {
        Load();
        Animator animator = GameObject.Find("Player").GetComponent<Animator>();
        Run("axis Horizontal 1");
        Run("wait 1");
        // A positive axis must drive the player along negative z, capped at the scene's speedMax
        // of 5, to three decimals.
        Assert.Equal(-5f, Velocity("Player").z, 3);
        Assert.Equal(0f, Velocity("Player").x);
        Assert.Equal("Run", animator.lastTrigger);
        Run("axis Horizontal 0");
        Run("velocity Player 0 0 0");
        Run("wait 0.02");
        Assert.Equal("Idle", animator.lastTrigger);
        Run("axis Horizontal -1");
        Run("press Impulse");
        Run("wait 0.02");
        Assert.Equal(5.2f, Velocity("Player").z, 3);
        Run("axis Horizontal 0");
    }

    [Fact]
    public void PlayerSpeedIsClampedOnlyWhileInputIsHeld()
    {
        Load();
        Run("velocity Player 0 0 -10");
        Run("wait 0.1");
        // Without input, five frames leave a speed above the cap untouched. One frame with the
        // axis held must bring the magnitude back to 5.
        Assert.Equal(-10f, Velocity("Player").z, 3);
        Run("axis Horizontal 1");
        Run("wait 0.02");
        Assert.Equal(5f, Velocity("Player").magnitude, 3);
        Run("axis Horizontal 0");
    }

    [Fact]
    public void RacketFollowsThePlayer()
    {
        Load();
        Run("move Player 2 0 3");
        Run("wait 0.02");
        Assert.Equal(GameObject.Find("Player").transform.position, GameObject.Find("Racket").transform.position);
    }

    [Fact]
    public void PuckLaunchesRightAndIsBoostedAtOnceOnThePlayer()
    {
        Load();
        Assert.Equal(new Vector3(3, 0, 0), Velocity("Puck"));
        Run("velocity Puck 1 0 0");
        // The hit is delivered at once, with no frame, so the boost from touching the player must
        // already show.
        Run("hit Puck Player");
        Assert.Equal(10f, Velocity("Puck").x, 3);
    }

    [Fact]
    public void PuckBoostOnAWallComesLaterAndStaysWithinSpeedMax()
    {
        Load();
        Run("velocity Puck 1 0 0");
        Run("hit Puck Brick1");
        Run("wait 0.06");
        // A brick hit boosts later: after three frames x is still 1, and after six it is 10.
        Assert.Equal(1f, Velocity("Puck").x, 3);
        Run("wait 0.06");
        Assert.Equal(10f, Velocity("Puck").x, 3);
        Run("hit Puck Player");
        Run("wait 0.02");
        // A further boost must stop at the scene's speedMax of 12.
        Assert.Equal(12f, Velocity("Puck").magnitude, 3);
    }

    [Fact]
    public void FastPuckBreaksABrickWithItsSound()
    {
        Load();
        Run("velocity Puck 5 0 0");
        Run("hit Puck Brick1");
        Run("wait 0.02");
        // The brick is gone after the frame's end, and the camera's wall sound has played.
        Assert.Null(GameObject.Find("Brick1"));
        Assert.True(PauseMenu.m_pauseMenu.audioSourceWall.isPlaying);
    }

    [Fact]
    public void FastPuckBreaksTheBreakableWall()
    {
        Load();
        Run("velocity Puck 5 0 0");
        Run("hit Puck Wall");
        Run("wait 0.02");
        Assert.Null(GameObject.Find("Wall"));
    }

    [Fact]
    public void WallsStandForASlowPuckAnotherColliderOrAnAggroPuck()
    {
        Load();
        Run("velocity Puck 3 0 0");
        // Nothing breaks for the puck at speed 3, for the untagged Player at speed 10, or for an
        // aggressive puck at speed 10.
        Run("hit Puck Brick1");
        Run("hit Puck Wall");
        Run("velocity Player 10 0 0");
        Run("hit Player Brick2");
        Run("hit Player Wall");
        GameObject.Find("Puck").GetComponent<Palet>().isAggro = true;
        Run("velocity Puck 10 0 0");
        Run("hit Puck Wall");
        Run("wait 0.02");
        Assert.NotNull(GameObject.Find("Brick1"));
        Assert.NotNull(GameObject.Find("Brick2"));
        Assert.NotNull(GameObject.Find("Wall"));
        Assert.False(PauseMenu.m_pauseMenu.audioSourceWall.isPlaying);
    }

    [Fact]
    public void BrickPlaysNoSoundOutsideCasseBrique()
    {
        Load();
        // The Light scene has no PauseMenu, so the brick-breaker camera's sound is kept here to
        // check that breaking a Light-scene wall leaves it silent.
        AudioSource wallSound = PauseMenu.m_pauseMenu.audioSourceWall;
        Run("load Light");
        GameObject.Find("Wall").AddComponent<CB_breakwall>();
        GameObject.Find("Zombie").tag = "Palet";
        GameObject.Find("Zombie").AddComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
        Run("hit Zombie Wall");
        Run("wait 0.02");
        Assert.Null(GameObject.Find("Wall"));
        Assert.False(wallSound.isPlaying);
    }

    [Fact]
    public void EndZoneCostsALifeShakesAndReloadsAtZero()
    {
        Load();
        GameObject camera = GameObject.Find("Camera"), lives = GameObject.Find("Lives");
        Run("enter Player EndZone");
        Run("wait 0.02");
        // The player entering the end zone must not cost a life. Only the puck does, taking the
        // count from 3 to 2 and shaking the camera away from its rest at (0, 10, 0) until the
        // shake ends within 0.3 s.
        Assert.Equal("3", lives.GetComponent<UnityEngine.UI.Text>().text);
        Run("enter Puck EndZone");
        Run("wait 0.02");
        Assert.Equal("2", lives.GetComponent<UnityEngine.UI.Text>().text);
        Assert.NotEqual(new Vector3(0, 10, 0), camera.transform.position);
        Run("wait 0.3");
        Assert.Equal(new Vector3(0, 10, 0), camera.transform.position);
        Run("enter Puck EndZone");
        Run("enter Puck EndZone");
        Run("wait 1");
        // Two more losses take the count to 0. One second later the screen must be half faded.
        Assert.Equal(0.5f, GUI.drawnAlpha, 2);
        Run("wait 0.6");
        // After 0.6 s more, the scene has been rebuilt: a new Lives object showing 3 replaces the
        // old one.
        Assert.NotSame(lives, GameObject.Find("Lives"));
        Assert.Equal("3", GameObject.Find("Lives").GetComponent<UnityEngine.UI.Text>().text);
    }
}
