/*
 * Drives the Level1 scene through the static test engine: each test loads the level, takes the
 * player singleton, then fakes input, collisions and triggers by setting Input fields and sending
 * Unity message names straight to game objects. Frames are 0.02 seconds unless a test says
 * otherwise. Assertions read back velocities, parents, tags, animator states, sounds, PlayerPrefs,
 * time scale and spawned clones. The deadzone camera test builds its own objects and loads no
 * level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : EngineTest
{
    /// <summary>
    /// Set by Level; Land and Trigger send their messages to this object, so every test that uses
    /// them calls Level first.
    /// </summary>
    PlayerController player;

    PlayerController Level()
    {
        SceneManager.LoadScene("Level1");
        // One frame lets the loaded scene's objects start, so PlayerController.Instance is set
        // before it is read.
        Frames(1);
        return player = PlayerController.Instance;
    }

    static void Hold(float x)
    {
        // In these tests x = 600 is the right half of the screen and x = 200 the left; only x is
        // set.
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(x, 0f, 0f);
    }

    static void Near(float x, float y, Vector2 v)
    {
        // Compares to three decimal places, so small float error from the physics step does not
        // fail a test.
        Assert.Equal(x, v.x, 3);
        Assert.Equal(y, v.y, 3);
    }

    /// <summary>
    /// A bare tagged collider is enough for trigger handlers that go by the other object's tag.
    /// </summary>
    static Collider2D Other(string tag) => new GameObject(tag) { tag = tag }.AddComponent<BoxCollider2D>();

    /// <summary>
    /// Instantiated copies carry the "(Clone)" suffix; SingleOrDefault also fails the test if two
    /// copies exist.
    /// </summary>
    static GameObject Clone(string name) => Engine.objects.SingleOrDefault(o => o.name == name + "(Clone)");

    /// <summary>
    /// The normal defaults to straight up, a flat floor; normalX = -1 describes a surface facing
    /// left, a wall on the player's right.
    /// </summary>
    void Land(Collider2D other, float normalX = 0f, float normalY = 1f) =>
        player.gameObject.SendMessage("OnCollisionEnter2D", Scenes.Contact(other, normalX, normalY));

    void Trigger(Collider2D other) => player.gameObject.SendMessage("OnTriggerEnter2D", other);

    [Fact]
    public void HoldingTheRightHalfPushesInTheAirThenAlongTheGround()
    {
        Level();
        Hold(600f);
        Frames(2);
        // Two 0.02 s frames of pushing in the air give (0.02, 0).
        Near(0.02f, 0f, player.rb.velocity);
        Land(Scenes.ground, 0.6f, 0.8f);
        player.rb.velocity = Vector2.zero;
        Frames(1);
        // On the slope with normal (0.6, 0.8) the push runs along the surface: (0.08, -0.06) is
        // 0.1 × (0.8, -0.6), which is at right angles to the normal.
        Near(0.08f, -0.06f, player.rb.velocity);
    }

    [Fact]
    public void AWallOnTheRightBlocksPushingRightButNotLeft()
    {
        Level();
        Land(Scenes.mushroom, -1f, 0f);
        // A contact whose normal points left records the mushroom as objCan, and the rightward
        // push is then expected to stop.
        Assert.Same(Scenes.mushroom.gameObject, player.objCan);
        Hold(600f);
        Frames(2);
        Near(0f, 0f, player.rb.velocity);
        Hold(200f);
        Frames(2);
        // Pushing away to the left still works and clears objCan.
        Near(-0.02f, 0f, player.rb.velocity);
        Assert.Null(player.objCan);
    }

    [Fact]
    public void LandingSetsGroundParentsAndBouncesUntilItLeaves()
    {
        Level();
        Land(Scenes.ground, 0.6f, 0.8f);
        // Landing sets speed to 5, parents the player to the ground and bounces it straight up at
        // 5.
        Assert.Equal(5f, player.speed);
        Assert.Same(Scenes.ground.transform, player.transform.parent);
        Near(0f, 5f, player.rb.velocity);
        Assert.True(Sound("jump").isPlaying);
        player.gameObject.SendMessage("OnCollisionExit2D", Scenes.Contact(Scenes.ground, 0f, 1f));
        Assert.Null(player.transform.parent);
        // Velocity is zeroed so the check sees only two frames of push; after a landing this gives
        // 0.1 instead of the 0.02 seen in the first test.
        player.rb.velocity = Vector2.zero;
        Hold(600f);
        Frames(2);
        Near(0.1f, 0f, player.rb.velocity);
    }

    [Fact]
    public void ContactsAboveTheFeetBoxesAndMushroomsAreNotRidden()
    {
        Level();
        // At the starting position these contacts are not below the feet, so neither a parent nor
        // a bounce results.
        Land(Scenes.box);
        Land(Scenes.mushroom);
        Assert.Null(player.transform.parent);
        Near(0f, 0f, player.rb.velocity);
        // Raised to y = 1.5 the box contact does bounce, yet the player is still not parented to
        // the box.
        player.transform.position = new Vector3(3f, 1.5f, 0f);
        Land(Scenes.box);
        Assert.Null(player.transform.parent);
        Near(0f, 5f, player.rb.velocity);
    }

    [Fact]
    public void EnemyKillsThePlayerAndTheDeathAnimationEventsLose()
    {
        Level();
        // A nonzero velocity beforehand shows that death zeroes it, and held input keeps it at
        // zero.
        player.rb.velocity = new Vector2(1f, 1f);
        Trigger(Other("enemy"));
        Assert.True(Sound("die").isPlaying);
        Assert.Equal("Untagged", player.gameObject.tag);
        Assert.Equal("Die", player.GetComponent<Animator>().state);
        Hold(600f);
        Frames(2);
        Near(0f, 0f, player.rb.velocity);
        // OutDie and pGameOver are animation-event names; both show the lose panel, and OutDie
        // also pauses time.
        player.gameObject.SendMessage("OutDie");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameManagerDemo.Instance.panelLose.activeSelf);
        GameManagerDemo.Instance.panelLose.SetActive(false);
        player.gameObject.SendMessage("pGameOver");
        Assert.True(GameManagerDemo.Instance.panelLose.activeSelf);
    }

    [Fact]
    public void AfterDeathEnemiesAndBulletsDoNotKillAgainButBulletsAreDestroyed()
    {
        Level();
        Trigger(Other("enemy"));
        var animator = player.GetComponent<Animator>();
        // Resetting to Idle would make a second death show up as a change back to Die, which must
        // not happen.
        animator.Play("Idle", 0, 0f);
        Trigger(Other("enemy"));
        Assert.Equal("Idle", animator.state);
        Trigger(Other("bulletE"));
        Assert.Equal("Idle", animator.state);
        // The bullet is removed after one frame even though the player is already dead.
        Frames(1);
        Assert.Null(GameObject.FindWithTag("bulletE"));
    }

    [Fact]
    public void CoinIsEatenAndItsEffectVanishesAfterThreeSeconds()
    {
        Level();
        Trigger(Scenes.coin);
        Frames(1);
        Assert.True(Sound("eatStar").isPlaying);
        Assert.Null(GameObject.FindWithTag("coin"));
        Assert.Equal(Scenes.coin.transform.position, Clone("EatCoin").transform.position);
        // With the frame after the trigger, 146 frames of 0.02 s are 2.92 s and the effect still
        // exists; ten more reach 3.12 s and it is gone.
        Frames(145);
        Assert.NotNull(Clone("EatCoin"));
        Frames(10);
        Assert.Null(Clone("EatCoin"));
    }

    [Fact]
    public void FinishWinsOnceAndNeverLowersTheSavedLevel()
    {
        Level();
        var win = GameManagerDemo.Instance.panelWin;
        Trigger(Scenes.finish);
        // The 2 in GetInt is only the fallback when no key exists; finishing Level1 stores 3.
        Assert.Equal(3, PlayerPrefs.GetInt("level", 2));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(win.activeSelf);
        win.SetActive(false);
        // A second finish leaves the hidden win panel hidden.
        Trigger(Scenes.finish);
        Assert.False(win.activeSelf);
        // With a higher level already saved, WinCall leaves 6 in place instead of writing 3.
        PlayerPrefs.SetInt("level", 6);
        GameManagerDemo.Instance.WinCall();
        Assert.Equal(6, PlayerPrefs.GetInt("level", 2));
    }

    [Fact]
    public void RevivedPlayerIsBackAtPosHSAndCanMoveAndDie()
    {
        Level();
        // A distinctive posHS position shows where hoisinh puts the player.
        player.posHS.position = new Vector3(1f, 2f, 0f);
        Trigger(Other("enemy"));
        player.hoisinh();
        Assert.Equal(new Vector3(1f, 2f, 0f), player.transform.position);
        Assert.Equal("Player", player.gameObject.tag);
        Assert.Equal("Idle", player.GetComponent<Animator>().state);
        Hold(600f);
        Frames(2);
        Near(0.02f, 0f, player.rb.velocity);
        Trigger(Other("enemy"));
        Assert.Equal("Die", player.GetComponent<Animator>().state);
    }

    [Fact]
    public void DeadzoneCameraFollowsTheOvershootWithinTheFirstLimitAndTheBounds()
    {
        // The target carries the Player tag; no level is loaded for this test.
        var target = new GameObject("target") { tag = "Player" }.transform;
        var cam = new GameObject("camera").AddComponent<Camera>();
        cam.aspect = 1f;
        var deadzone = cam.gameObject.AddComponent<DeadzoneCamera>();
        deadzone.deadzone = new Rect(-2f, -1f, 4f, 2f);
        // The deadzone is 4 wide and 2 high around the camera. Only the first limit is expected to
        // apply: the second ends at x = 2, and the asserted positions of 4 and 5 lie past that.
        deadzone.limits = new[] { new Rect(-10f, -10f, 20f, 20f), new Rect(-10f, -10f, 12f, 20f) };
        deadzone.minX = deadzone.minY = -100f;
        deadzone.maxX = deadzone.maxY = 100f;
        Frames(1);
        target.position = new Vector3(1f, 0.5f, 0f);
        Frames(1);
        // (1, 0.5) is inside the deadzone, so the camera stays at the origin.
        Assert.Equal(Vector3.zero, cam.transform.position);
        target.position = new Vector3(3f, 0f, 0f);
        Frames(1);
        // x = 3 is one unit past the deadzone's right edge at 2, so the camera moves by that one
        // unit.
        Assert.Equal(new Vector3(1f, 0f, 0f), cam.transform.position);
        target.position = new Vector3(9f, 0f, 0f);
        Frames(1);
        // An overshoot of 7 would put the camera at 7, but the asserted 5 shows the first limit
        // stopping it.
        Assert.Equal(new Vector3(5f, 0f, 0f), cam.transform.position);
        deadzone.maxX = 4f;
        Frames(1);
        // Lowering maxX below 5 clamps the camera to 4.
        Assert.Equal(new Vector3(4f, 0f, 0f), cam.transform.position);
        var perspective = new GameObject("perspective").AddComponent<Camera>();
        perspective.orthographic = false;
        perspective.gameObject.AddComponent<DeadzoneCamera>().limits = new Rect[0];
        Frames(1);
        // A non-orthographic camera loses its DeadzoneCamera component within one frame.
        Assert.Null(perspective.GetComponent<DeadzoneCamera>());
    }

    [Fact]
    public void FollowCameraTracksXAndYOnlyPastOneUnitWithinItsLimits()
    {
        Level();
        var cam = Camera.main.transform;
        // Smoothing 2 times a 0.5 s frame gives a factor of 1, so the camera reaches its target in
        // one frame.
        cam.GetComponent<cameraFollowPlayer>().smoothing = 2f;
        player.transform.position = new Vector3(4f, 1.2f, 0f);
        Frames(1, 0.5f);
        // x follows straight to 4, but y does not follow to 1.2 here; at 1.6 it does.
        Assert.Equal(new Vector3(4f, 0.5f, -10f), cam.position);
        player.transform.position = new Vector3(4f, 1.6f, 0f);
        Frames(1, 0.5f);
        Assert.Equal(new Vector3(4f, 1.6f, -10f), cam.position);
        player.transform.position = new Vector3(20f, 5f, 0f);
        Frames(1, 0.5f);
        // (20, 5) is clamped to the limits (10, 2).
        Assert.Equal(new Vector3(10f, 2f, -10f), cam.position);
        player.transform.position = new Vector3(0f, 2f, 0f);
        Frames(1);
        // With the default 0.02 s frame the factor is 0.04: 10 + (0 − 10) × 0.04 = 9.6.
        Assert.Equal(9.6f, cam.position.x, 3);
    }

    [Fact]
    public void PlayerBreaksTheBoxIntoPiecesThatFlyUpAndSideways()
    {
        Level();
        var pieces = Scenes.box.GetComponent<DestroyBox>().EffectVo.GetComponent<manhvo>().manh;
        // A contact from the coin's collider does not break the box; only player.boxPar does.
        Scenes.box.gameObject.SendMessage("OnCollisionEnter2D", Scenes.Contact(Scenes.coin, 0f, 1f));
        Frames(1);
        Assert.NotNull(GameObject.FindWithTag("box"));
        Scenes.box.gameObject.SendMessage("OnCollisionEnter2D", Scenes.Contact(player.boxPar, 0f, 1f));
        Frames(1);
        Assert.Null(GameObject.FindWithTag("box"));
        Assert.Equal(Scenes.box.transform.position, Clone("EffectVo").transform.position);
        // Each piece gets a nonzero velocity with x in [-2, 2] and y in [0, 1].
        Assert.All(pieces.Select(p => p.GetComponent<Rigidbody2D>().velocity), v =>
        {
            Assert.NotEqual(Vector2.zero, v);
            Assert.InRange(v.x, -2f, 2f);
            Assert.InRange(v.y, 0f, 1f);
        });
    }

    [Fact]
    public void LandingOnTheMushroomAnimatesItAndItThrowsThePlayerUp()
    {
        Level();
        var animator = Scenes.mushroom.GetComponent<Animator>();
        // At y = 0.4 the contact does not start the animation; at y = 0.5 it does.
        player.transform.position = new Vector3(5f, 0.4f, 0f);
        Scenes.mushroom.gameObject.SendMessage("OnCollisionEnter2D", Scenes.Contact(player.boxPar, 0f, 1f));
        Assert.False(animator.enabled);
        player.transform.position = new Vector3(5f, 0.5f, 0f);
        Scenes.mushroom.gameObject.SendMessage("OnCollisionEnter2D", Scenes.Contact(player.boxPar, 0f, 1f));
        Assert.True(animator.enabled);
        // pStopAnim is an animation-event name; it ends the animation and throws the player up at
        // 8.
        Scenes.mushroom.gameObject.SendMessage("pStopAnim");
        Assert.False(animator.enabled);
        Near(0f, 8f, player.rb.velocity);
    }

    [Fact]
    public void LoadingScreenCountsFiveUnscaledSecondsFromEachEnable()
    {
        Level();
        var win = GameManagerDemo.Instance.panelWin;
        // Time is paused, so the loading countdown has to run on unscaled time.
        Time.timeScale = 0f;
        win.SetActive(true);
        // 200 frames of 0.02 s are four seconds, short of five.
        Frames(200);
        win.SetActive(false);
        // Re-enabling restarts the count: another four seconds still leaves Level1, and 1.2 s more
        // passes five and loads Menu.
        win.SetActive(true);
        Frames(200);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Frames(60);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RatingDialogsSurviveSceneLoadsAndSpawnByIndex()
    {
        // Created before the level load, the dialog must outlive that load and stay the singleton.
        var rate = new GameObject("Rate").AddComponent<RateGameCallColtrol>();
        Level();
        Assert.Same(rate, RateGameCallColtrol.Instance);
        Assert.True(rate.gameObject.activeInHierarchy);
        rate.hc = new GameObject("hc");
        rate.vc = new GameObject("vc");
        // Index 1 spawns hc and index 2 spawns vc.
        rate.CallRate(1);
        Assert.NotNull(Clone("hc"));
        Assert.Null(Clone("vc"));
        rate.CallRate(2);
        Assert.NotNull(Clone("vc"));
    }
}
