/*
 * Drives the game's scripts one frame at a time with Engine.Step and checks the state they leave
 * behind. The tests cover the menu buttons, walking and jumping, death and reload, lives kept in
 * PlayerPrefs, the rolling cat, and the tween demos. The engine's scene, prefs, held keys and quit
 * flag are static, so xUnit's new instance per test runs the EngineTest constructor to wipe them,
 * and the tests run one at a time. Nothing detects contacts, so the tests send collisions and
 * triggers by hand. Step lengths are chosen so that timers and pending loads fall inside a known
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest()
    {
        Scenes.Register();
        // No builder is registered for "Test", so this only empties the scene, drops timers and
        // any pending load, and leaves a blank scene for tests that build their own objects.
        Engine.Load("Test");
        // Lives are kept under the "life" key, and the prefs outlive scene loads, so one test's
        // losses would otherwise carry into the next.
        PlayerPrefs.DeleteAll();
        // Held keys survive Load, and some tests leave A or D down.
        Engine.Hold(KeyCode.A, false);
        Engine.Hold(KeyCode.D, false);
        Engine.QuitCalled = false;
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    /// <summary>Loads the scene and steps the frame that starts its objects.</summary>
    protected static void Play(string scene)
    {
        Engine.Load(scene);
        // The same 0.5 s frame that calls Start also runs the first Update, so anything moved by
        // deltaTime has already moved once.
        Engine.Step(0.5f);
    }

    protected static void Enter(GameObject trigger, GameObject other, string message = "OnTriggerEnter2D") =>
        trigger.SendMessage(message, other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>());

    protected static void Land(GameObject player, string on = "Floor") =>
        player.SendMessage("OnCollisionEnter2D", new Collision2D(Find(on)));
}

public class GameTests : EngineTest
{
    [Fact]
    public void MainMenuButtonsLoadScenesAndQuit()
    {
        Play("Main_Menu");
        var buttons = Find("Menu").GetComponent<ButtonsMethods>();
        var walker = Find("MenuPlayer").GetComponent<Rigidbody2D>();
        buttons.NewGame();
        // The scene request waits for the end of this frame, so ActiveScene changes only after the
        // Step.
        Engine.Step(0.5f);
        Assert.Equal("Level_1", ActiveScene);
        // walker still holds the menu's body after Level_1 replaced the scene, so its velocity
        // stays readable.
        Assert.Equal(new Vector2(2, 0), walker.velocity);
        buttons.showCredits();
        Engine.Step(0.5f);
        Assert.Equal("Credits", ActiveScene);
        buttons.goHomeMenu();
        Engine.Step(0.5f);
        Assert.Equal("Main_Menu", ActiveScene);
        buttons.Exit();
        Assert.True(Engine.QuitCalled);
    }

    [Fact]
    public void MenuWalkingLeftQuitsAfterTimeWalking()
    {
        Play("Main_Menu");
        // With the private dir set to -1, the quit comes due between one and two seconds into the
        // stepping.
        Engine.Set(Find("Menu").GetComponent<ButtonsMethods>(), "dir", -1);
        Engine.Step(1);
        Assert.False(Engine.QuitCalled);
        Engine.Step(1);
        Assert.True(Engine.QuitCalled);
    }

    [Fact]
    public void PlayerWalksJumpsOnceAndLands()
    {
        Play("Level_1");
        var player = Find("Player");
        var pc = player.GetComponent<PlayerController>();
        var anim = player.GetComponent<Animator>();
        var sprite = player.GetComponent<SpriteRenderer>();
        Land(player);
        Engine.Hold(KeyCode.D, true);
        Engine.Hold(KeyCode.A, true);
        // Both keys are held and D wins: 5 units in 0.5 s is 10 a second to the right, and the
        // sprite is not flipped.
        Engine.Step(0.5f);
        Assert.Equal("(5.00, 0.00, 0.00)", $"{player.transform.position}");
        Assert.False(sprite.flipX);
        Assert.Equal(1, anim.GetInteger("State"));
        Engine.Hold(KeyCode.D, false);
        // With only A held, 0.25 s at 10 a second takes x from 5.00 to 2.50, and the sprite flips.
        Engine.Step(0.25f);
        Assert.Equal("(2.50, 0.00, 0.00)", $"{player.transform.position}");
        Assert.True(sprite.flipX);
        Engine.Hold(KeyCode.A, false);
        Engine.Step(0.25f);
        Assert.Equal(0, anim.GetInteger("State"));

        // The press lasts one frame, so only this Step sees Space.
        Engine.Press(KeyCode.Space);
        Engine.Step(0.25f);
        Assert.Equal(2, anim.GetInteger("State"));
        Assert.Equal(new Vector2(0, 10), player.GetComponent<Rigidbody2D>().velocity);
        // In the air: a third of the speed, and no second jump.
        Engine.Hold(KeyCode.D, true);
        Engine.Press(KeyCode.Space);
        // Airborne, 0.75 s moves x from 2.50 to 5.00, which is 3.33 a second, a third of the
        // ground speed. The unchanged (0, 10) velocity shows the second Space did nothing, since
        // no gravity changes it either.
        Engine.Step(0.75f);
        Assert.Equal("(5.00, 0.00, 0.00)", $"{player.transform.position}");
        Assert.Equal(new Vector2(0, 10), player.GetComponent<Rigidbody2D>().velocity);
        // Landing on the Enemy does not ground the player; only Floor does.
        Land(player, "Enemy");
        Assert.False(pc.isGorunded);
        Land(player);
        Assert.True(pc.isGorunded);
    }

    [Fact]
    public void DeadPlayerIsFlungAndLevelReloadsTwoSecondsLater()
    {
        Play("Level_1");
        var player = Find("Player");
        var camera = Camera.main.transform;
        Assert.Same(player.transform, camera.parent);
        player.GetComponent<PlayerController>().playable = false;
        // Nothing moves the body by itself, so these values are exactly what the scripts put into
        // it during this one frame.
        Engine.Step(0.5f);
        Assert.Null(camera.parent);
        Assert.Equal(new Vector2(-19000, 19000), player.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(190000, player.GetComponent<Rigidbody2D>().angularVelocity);
        Assert.Same(player, Find("Player"));
        // 0.5 s plus 1.5 s makes the two seconds after which Level_1 is rebuilt, replacing the
        // Player object.
        Engine.Step(1.5f);
        Assert.Equal("Level_1", ActiveScene);
        Assert.NotSame(player, Find("Player"));
    }

    [Fact]
    public void EnemiesCostLivesAcrossReloadsUntilGameOver()
    {
        Play("Level_1");
        // No "life" key means three lives, so one hit leaves 2.
        Enter(Find("Player"), Find("Enemy"));
        Assert.Equal(2, PlayerPrefs.GetInt("life"));
        Assert.True(Find("Player").GetComponent<AudioSource>().isPlaying);
        Assert.Null(Find("Enemy"));
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        Assert.False(Find("life1").GetComponent<Image>().enabled);
        Assert.True(Find("life2").GetComponent<Image>().enabled);
        Assert.True(Find("Restart").GetComponent<Text>().enabled);
        Engine.Step(1);
        Assert.NotNull(Find("Restart").GetComponent<Text>());
        Engine.Step(1);
        // Only the Text component is destroyed, between one and two seconds later, so Find still
        // returns the Restart object.
        Assert.Null(Find("Restart").GetComponent<Text>());

        // An undestructibleEnemy stays.
        var rock = new GameObject("Rock") { tag = "undestructibleEnemy" };
        Enter(Find("Player"), rock);
        Assert.Equal(1, PlayerPrefs.GetInt("life"));
        Assert.Same(rock, Find("Rock"));
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        Assert.False(Find("life2").GetComponent<Image>().enabled);

        Enter(Find("Player"), Find("Enemy"));
        Assert.False(PlayerPrefs.HasKey("life"));
        Assert.Null(Find("life3").GetComponent<Image>());
        Assert.True(Find("GameOver").GetComponent<Text>().enabled);
        Assert.Equal(-1, Find("Player").GetComponent<Animator>().GetInteger("State"));
        Assert.False(Find("Player").GetComponent<PlayerController>().playable);
        // At zero lives nothing more happens.
        Find("Canvas").GetComponent<GameController>().RestaVida();
        Assert.False(PlayerPrefs.HasKey("life"));
        // Game over stays on screen until the level reloads.
        Engine.Step(1);
        Assert.True(Find("GameOver").GetComponent<Text>().enabled);
    }

    [Fact]
    public void RollingCatRollsTowardThePlayerOnceTriggered()
    {
        // The Player must exist before the cat's Start, which looks it up by name.
        new GameObject("Player").transform.position = new Vector3(-5, 0, 0);
        var cat = new GameObject("RollingCat").AddComponent<RollingCat>();
        var trigger = new GameObject("Trigger").AddComponent<RollingObstacleTrigger>();
        Engine.Step(0.5f);
        Assert.Equal("(0.00, 0.00, 0.00)", $"{cat.transform.position}");
        Enter(trigger.gameObject, Find("Player"));
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        // RollingCat moves speed (1) per Update and ignores deltaTime, so two frames with the
        // player on its left take x from 0 to -2.
        Assert.Equal("(-2.00, 0.00, 0.00)", $"{cat.transform.position}");
    }

    [Fact]
    public void BasicsMovesBothCubesAndYoyosForever()
    {
        var basics = new GameObject("Basics").AddComponent<Basics>();
        basics.cubeA = new GameObject("cubeA").transform;
        basics.cubeB = new GameObject("cubeB").transform;
        basics.cubeB.position = new Vector3(1, 1, 1);
        // This first frame only starts Basics; each later 0.5 s frame advances the tweens half of
        // a 1 s Yoyo loop, so f is the fraction of the way from start to end: 0.5, 1, 0.5, 0, 0.5.
        Engine.Step(0.5f);
        foreach (var f in new[] { 0.5f, 1, 0.5f, 0, 0.5f })
        {
            Engine.Step(0.5f);
            Assert.Equal($"{new Vector3(0 - 2 * f, 2 * f, 0)}", $"{basics.cubeA.position}");
            Assert.Equal($"{new Vector3(1 - 2 * f, 1 + 2 * f, 1)}", $"{basics.cubeB.position}");
        }
    }

    [Fact]
    public void SequencePlaysItsPartsInTurnAndEndsWhereItBegan()
    {
        var target = new GameObject("Sequences").AddComponent<Sequences>().target = new GameObject("Target").transform;
        string State() => $"{target.position} {target.eulerAngles} {target.localScale}";
        Engine.Step(1);
        Engine.Step(1);
        Assert.Equal("(2.00, 2.00, 0.00) (0.00, 135.00, 0.00) (1.00, 1.00, 1.00)", State());
        Engine.Step(1);
        Assert.Equal("(4.00, 2.00, 0.00) (0.00, 135.00, 0.00) (1.00, 0.20, 1.00)", State());
        Engine.Step(1.5f);
        Assert.Equal("(1.00, 1.00, 0.00) (0.00, 67.50, 0.00) (1.00, 1.00, 1.00)", State());
        // The 5 s frame carries the sequence past its end, and every value is expected back at its
        // start.
        Engine.Step(5);
        Assert.Equal("(0.00, 0.00, 0.00) (0.00, 0.00, 0.00) (1.00, 1.00, 1.00)", State());
    }
}
