/*
 * Exercises each gameplay script on a hand-built stub scene: a test creates only the objects the
 * script needs, delivers the engine's messages itself, and checks positions, animator parameters,
 * camera settings, velocities or the captured log. Each class inherits SceneTest, so it starts
 * with an empty scene, a 0.1 s step and no ad loaded.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Networking;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class PlayerMovementTests : SceneTest
{
    [Fact]
    public void OnlyTheLocalPlayerWalksWithTheJoystickKeepsItsLastDirectionAndGetsTheMainCamera()
    {
        GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.AddComponent<Camera>();
        Camera_Follow follow = mainCamera.AddComponent<Camera_Follow>();
        GameObject me = Player("Me", 0, 0, true);
        GameObject other = Player("Other", 0, 0);
        Player_Movement movement = me.AddComponent<Player_Movement>();
        Player_Movement remote = other.AddComponent<Player_Movement>();
        Animator anim = me.GetComponent<Animator>();
        Send("Start", me, other);
        // Only the local player gets OnStartLocalPlayer, sent after Start as the engine would.
        me.SendMessage("OnStartLocalPlayer");
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        CrossPlatformInputManager.SetAxis("Vertical", -0.5f);
        // With the 0.1 s step, input (1, -0.5) should carry the local player to (0.1, -0.05). The
        // remote player reads the same joystick but must not move.
        Send("Update", me, other);

        Assert.Equal((int)me.GetComponent<NetworkIdentity>().netId.Value, movement.myID);
        Assert.Same(me.transform, follow.target);
        Assert.Same(me, movement.localPlayer);
        Assert.Equal(new Vector3(0.1f, -0.05f, 0), me.transform.position);
        Assert.True(anim.GetBool("is_walking"));
        Assert.Equal(0, remote.myID);
        Assert.Equal(Vector3.zero, other.transform.position);
        Assert.False(other.GetComponent<Animator>().GetBool("is_walking"));

        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        // Releasing the joystick should clear the walk flag and stop the movement. It should leave
        // input_x and input_y at the last direction, (1, -0.5).
        Send("Update", me);

        Assert.False(anim.GetBool("is_walking"));
        Assert.Equal((1f, -0.5f), (anim.GetFloat("input_x"), anim.GetFloat("input_y")));
        Assert.Equal(new Vector3(0.1f, -0.05f, 0), me.transform.position);
    }
}

public class CameraTests : SceneTest
{
    static void AssertAt(GameObject[] cameras, Vector3 position, float orthographicSize)
    {
        foreach (GameObject camera in cameras)
        {
            Assert.Equal(position, camera.transform.position);
            Assert.Equal(orthographicSize, camera.GetComponent<Camera>().orthographicSize);
        }
    }

    [Fact]
    public void BothCamerasCloseOnTheTargetAndCentreWithoutOneWhileFollowTurnsOffTheBackgroundCamera()
    {
        GameObject background = new GameObject("NetworkManager");
        GameObject main = new GameObject("Main Camera");
        GameObject[] cameras = { background, main };
        Camera backgroundCamera = background.AddComponent<Camera>();
        main.AddComponent<Camera>();
        CameraInitial initial = background.AddComponent<CameraInitial>();
        Camera_Follow follow = main.AddComponent<Camera_Follow>();
        // The chained assignment gives both scripts the same target transform at (10, 20).
        initial.target = follow.target = Thing("Me", 10, 20).transform;
        Send("Start", cameras);
        Send("Update", cameras);

        Assert.False(backgroundCamera.enabled);
        // Here x and y are a tenth of the way to (10, 20) after the single 0.1 s Update.
        AssertAt(cameras, new Vector3(1, 2, -19), 2f);

        initial.target = follow.target = null;
        Screen.height = 1200;
        Send("Update", cameras);

        AssertAt(cameras, new Vector3(0, 0, -10), 3f);
    }
}

public class SlimeTests : SceneTest
{
    static GameObject Slime()
    {
        GameObject slime = Thing("Slime", 0, 0);
        slime.AddComponent<Rigidbody2D>();
        slime.AddComponent<NetworkIdentity>();
        SlimeControllerV2 controller = slime.AddComponent<SlimeControllerV2>();
        controller.chaseDistance = 2;
        controller.chaseSpeed = 1;
        controller.timeBetweenMoves = 0.15f;
        controller.timeToMove = 0.25f;
        slime.SendMessage("Start");
        return slime;
    }

    /// <summary>
    /// Only FixedUpdate is sent and Physics2D.Simulate never runs, so velocity alone never moves
    /// the slime; any change of position is the controller's own doing.
    /// </summary>
    static void Ticks(GameObject slime, int count)
    {
        for (int i = 0; i < count; i++)
        {
            slime.SendMessage("FixedUpdate");
        }
    }

    [Fact]
    public void ChasesAPlayerAtChaseDistanceWithNoPauseAfterAndOutOfRangeMovesRandomlyWithThePauseRestored()
    {
        // The player sits at exactly chaseDistance 2 from the slime at the origin, so the chase
        // check must include the boundary.
        GameObject player = Player("Me", 2, 0);
        GameObject slime = Slime();
        Rigidbody2D body = slime.GetComponent<Rigidbody2D>();
        Ticks(slime, 2);

        // The 0.1 along x is chaseSpeed 1 times one 0.1 s step, and each of the two log lines
        // appears once.
        Assert.Equal(new Vector3(0.1f, 0, 0), slime.transform.position);
        Assert.Equal("Chasing Player!\nClosest Player is: Me\n", Log);

        player.transform.position = new Vector3(9, 0, 0);
        // The chase move lasts timeToMove (three ticks), then a pause of 0: the next move is a tick later.
        Ticks(slime, 3);

        Assert.DoesNotContain("Moving randomly!", Log);

        Ticks(slime, 1);

        Assert.Contains("Moving randomly!", Log);
        Assert.NotEqual(Vector2.zero, body.velocity);
        // Each component is checked only for range, since the stub's System.Random has no fixed
        // seed.
        Assert.InRange(body.velocity.x, -1f, 1f);
        Assert.InRange(body.velocity.y, -1f, 1f);

        // Three ticks of moving, then the pause is 0.15 s again: still on the next tick, moving after it.
        Ticks(slime, 4);

        Assert.Equal(Vector2.zero, body.velocity);

        Ticks(slime, 1);

        Assert.NotEqual(Vector2.zero, body.velocity);
    }
}

public class FindClosestPlayerTests : SceneTest
{
    [Fact]
    public void FindsTheNearestPlayerKeepingTheFirstOfATieAndLogsIt()
    {
        FindClosestPlayer finder = Thing("Slime", 0, 0).AddComponent<FindClosestPlayer>();
        // From the origin, Far is 3 away, First and Second are both 2 away and Rock is 1 away.
        // Rock is nearest but untagged, so it must be ignored. The tie goes to First, which was
        // created earlier and so comes earlier in the scene list.
        Player("Far", 3, 0);
        GameObject first = Player("First", 0, -2);
        Player("Second", 2, 0);
        Thing("Rock", 1, 0);

        Assert.Same(first, finder.ClosestPlayer());

        finder.Example();

        Assert.Equal("Closest player is: First\n", Log);
    }
}

public class WarpTests : SceneTest
{
    [Fact]
    public void MovesWhateverEntersToTheTarget()
    {
        Warp warp = new GameObject("Warp").AddComponent<Warp>();
        warp.warpTarget = Thing("Target", 10, 20).transform;
        GameObject player = Player("Me", 0, 0);
        // No Start is sent, so the trigger message alone, carrying the player's Collider2D, has to
        // move the player onto the target.
        warp.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());

        Assert.Equal(new Vector3(10, 20, 0), player.transform.position);
        Assert.Equal("Warping!\n", Log);
    }
}

public class AdWhenTouchedTests : SceneTest
{
    static GameObject Touching(GameObject player, GameObject other)
    {
        player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
        return player;
    }

    static GameObject WithAd(GameObject player)
    {
        player.AddComponent<AdWhenTouched>().currentPlayer = player;
        return player;
    }

    [Fact]
    public void FirstPlayerCollisionShowsAReadyAdAndLaterOnesDoNothing()
    {
        GameObject me = WithAd(Player("Me", 0, 0, true));
        GameObject other = Player("Other", 1, 0);
        Advertisement.loaded = true;
        Touching(me, other);

        Assert.Equal("Slime collided with Me\nShowing an ad\n", Log);
        Assert.False(Advertisement.IsReady());

        // Loading the ad again makes sure that the script, and not the ad service, is what blocks
        // the second collision, so the log must stay unchanged.
        Advertisement.loaded = true;
        Touching(me, other);

        Assert.Equal("Slime collided with Me\nShowing an ad\n", Log);
    }

    [Fact]
    public void SaysWhenNoAdIsReadyAndIgnoresOtherTagsAndRemotePlayers()
    {
        // A collision with an untagged Thing, and one handled by a non-local player's script, are
        // both expected to log nothing.
        GameObject me = Touching(WithAd(Player("Me", 0, 0, true)), Thing("Slime", 1, 0));
        Touching(WithAd(Player("Other", 1, 0)), me);

        Assert.Equal("", Log);

        // SceneTest left no ad loaded, so the first qualifying collision logs the not-ready
        // message instead of showing an ad.
        Touching(me, Player("Third", 2, 0));

        Assert.Equal("Slime collided with Me\nAd not ready!\n", Log);
    }
}
