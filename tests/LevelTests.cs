/*
 * Tests level scripts one at a time by building objects with the components each script needs and
 * setting its fields, including private ones through Engine.Set. Each test then drives the script
 * with trigger entries, messages, held keys and steps of simulated time. It checks positions,
 * velocities, animator values, the active scene or console output. Most trigger scripts are
 * checked against the object tagged Player, with an untagged object as the case that must do
 * nothing. Vectors are compared in their printed form, so expectations carry two decimals.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
    /// <summary>
    /// xUnit builds the class once per test, so each test gets a fresh player and nothing added to
    /// it carries over.
    /// </summary>
    readonly GameObject player;

    public LevelTests() => player = new GameObject("Player") { tag = "Player" };

    /// <summary>Makes an object carrying T, and U when given.</summary>
    static T Make<T, U>(string name) where T : Component, new() where U : Component, new()
    {
        var o = new GameObject(name);
        // U goes on before T, so a T that looks for U while being added already finds it; only T
        // is returned, and U is reached through GetComponent.
        o.AddComponent<U>();
        return o.AddComponent<T>();
    }

    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    [Fact]
    public void CameraFollowsTargetKeepingItsDepth()
    {
        var cam = Make<CameraScript>("Camera");
        cam.transform.position = new Vector3(0, 0, -10);
        Engine.Set(cam, "target2Follow", player.transform);
        player.transform.position = new Vector3(3, 4, 5);
        Engine.Step(0.5f);
        // x and y follow the target, but z keeps the camera's -10 instead of the target's 5.
        Assert.Equal("(3.00, 4.00, -10.00)", $"{cam.transform.position}");
    }

    [Fact]
    public void BombTrapSpawnsABombForThePlayerThatGoesOffOnce()
    {
        var bomb = Engine.Prefab("Bomb");
        bomb.AddComponent<Animator>();
        bomb.AddComponent<SpriteRenderer>();
        bomb.AddComponent<BombScript>();
        var trap = Make<TrampaCaida>("Trap");
        trap.bomb = bomb.transform;
        trap.transform.position = new Vector3(10, 0, 0);
        // An untagged object must not spawn a bomb.
        Enter(trap.gameObject, new GameObject("Rock"));
        Assert.Null(Find("Bomb(Clone)"));
        Enter(trap.gameObject, player);
        var clone = Find("Bomb(Clone)");
        Assert.Same(trap.transform, clone.transform.parent);
        // The clone appears 3 units above the trap at (10, 0, 0).
        Assert.Equal("(10.00, 3.00, 0.00)", $"{clone.transform.position}");
        Engine.Step(0.5f);
        var anim = clone.GetComponent<Animator>();
        Enter(clone, player);
        Assert.Equal(1, anim.GetInteger("Animation"));
        anim.SetInteger("Animation", 0);
        // After Animation is reset to 0, a second player entry leaves it at 0, so the bomb goes
        // off only on the first entry.
        Enter(clone, player);
        Assert.Equal(0, anim.GetInteger("Animation"));
        clone.SendMessage("flipY");
        Assert.True(clone.GetComponent<SpriteRenderer>().flipY);
    }

    [Fact]
    public void HouseTrapShutsOnThePlayerOnly()
    {
        var trap = Make<TrampaCasa, Animator>("House");
        trap.casa = trap.GetComponent<Animator>();
        // This trap is sent the stay callback rather than Enter's default one.
        Enter(trap.gameObject, new GameObject("Rock"), "OnTriggerStay2D");
        Assert.False(trap.casa.GetBool("casaTrampa"));
        Enter(trap.gameObject, player, "OnTriggerStay2D");
        Assert.True(trap.casa.GetBool("casaTrampa"));
    }

    [Fact]
    public void JumpingEnemyTrapSpawnsTheSaltona()
    {
        var trap = Make<TrampaSaltona>("Trap");
        trap.saltona = Engine.Prefab("Saltona").transform;
        Enter(trap.gameObject, player);
        // The local position, not the world one, is expected at (15, 3, 0).
        Assert.Equal("(15.00, 3.00, 0.00)", $"{Find("Saltona(Clone)").transform.localPosition}");
    }

    [Fact]
    public void BouncingEnemyHops()
    {
        var enemy = Make<BouncingEnemy, Rigidbody2D>("Enemy");
        enemy.transform.position = new Vector3(3, 0, 0);
        Engine.Step(0.5f);
        // Starting from x = 3, half a second later the enemy is at x = 2 with y = 2·|sin 3|. The
        // expectation is printed the same way, so the rounding matches.
        Assert.Equal($"{new Vector3(2, 2 * MathF.Abs(MathF.Sin(3)), 0)}", $"{enemy.transform.position}");
    }

    [Fact]
    public void BabyTrapSpawnsABabyThatCrawlsLeft()
    {
        var trap = Make<trampaBebe>("Trap");
        trap.bebe = Engine.Prefab("Baby").AddComponent<bebeMovimiento>().transform;
        trap.bebe.gameObject.AddComponent<Rigidbody2D>();
        Enter(trap.gameObject, player);
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        // After two half-second steps the baby clone sits at (16, -3, 0).
        Assert.Equal("(16.00, -3.00, 0.00)", $"{Find("Baby(Clone)").transform.position}");
    }

    [Fact]
    public void MovingObstacleGoesRightThenIsDestroyed()
    {
        var obstacle = Make<MoveForward>("Obstacle");
        Engine.Step(10);
        // After 10 seconds the obstacle has moved exactly one unit right and still exists; another
        // 10 seconds removes it.
        Assert.Equal("(1.00, 0.00, 0.00)", $"{obstacle.transform.position}");
        Assert.NotNull(Find("Obstacle"));
        Engine.Step(10);
        Assert.Null(Find("Obstacle"));
    }

    [Fact]
    public void ObstacleRisesFallsBouncesOnceThenFalls()
    {
        var obstacle = Make<Obstacle, Rigidbody2D>("Obstacle");
        var body = obstacle.GetComponent<Rigidbody2D>();
        Engine.Step(0.25f);
        // Before StartToFall the body rises at 0.1 per second; afterwards it falls at -0.1.
        Assert.Equal(0.1f, body.velocity.y);
        obstacle.gameObject.SendMessage("StartToFall");
        Engine.Step(0.25f);
        Assert.Equal(-0.1f, body.velocity.y);
        Enter(obstacle.gameObject, new GameObject("Floor") { tag = "Floor" });
        Engine.Step(0.25f);
        Engine.Step(0.25f);
        // The first floor contact bounces the body back up at +0.1.
        Assert.Equal(0.1f, body.velocity.y);
        // The same floor is found again; a second contact does not bounce, and the body keeps
        // falling.
        Enter(obstacle.gameObject, Find("Floor"));
        Engine.Step(0.25f);
        Assert.Equal(-0.1f, body.velocity.y);
    }

    [Fact]
    public void GiftArmsOnlyOnAnAirborneEntryThenTakesALife()
    {
        Play("Level_1");
        var pc = Find("Player").GetComponent<PlayerController>();
        var gift = Make<DildoGift, Animator>("DildoGift");
        var trigger = Make<DildoGiftTrigger>("GiftTrigger");
        // maxTime is shortened to 1 so the trigger's timing fits into a few steps.
        Engine.Set(trigger, "maxTime", 1f);
        Engine.Step(0.5f);
        pc.isGorunded = true;
        Enter(trigger.gameObject, Find("Player"));
        Engine.Step(0.5f);
        // An entry while grounded must not arm the gift.
        Assert.False(gift.triggered);
        pc.isGorunded = false;
        Enter(trigger.gameObject, Find("Player"));
        Engine.Step(0.25f);
        Assert.True(gift.GetComponent<Animator>().GetBool("SeekForPrey"));
        // Two physics steps in one frame schedule one hit.
        Enter(gift.gameObject, Find("Player"), "OnTriggerStay2D");
        Enter(gift.gameObject, Find("Player"), "OnTriggerStay2D");
        Engine.Step(0.25f);
        // The player is still playable one quarter second after the hit and not playable after the
        // next one. After that, life reads 2.
        Assert.True(pc.playable);
        Engine.Step(0.25f);
        Assert.False(pc.playable);
        Assert.Equal(2, PlayerPrefs.GetInt("life"));
    }

    [Fact]
    public void StrikerFallsOnTheArrowAndKillsOnlyAfterActivateKill()
    {
        var pc = player.AddComponent<PlayerController>();
        var striker = Make<DildoStriker, Animator>("DildoStriker");
        var arrow = Make<TriggerArrowDick>("Arrow");
        Engine.Step(0.5f);
        // The striker's animator is held at speed 0 until the arrow is entered.
        Assert.Equal(0, striker.GetComponent<Animator>().speed);
        Enter(arrow.gameObject, player);
        Engine.Step(0.5f);
        Assert.Equal(1, striker.GetComponent<Animator>().speed);
        Enter(striker.gameObject, player);
        // An entry before activateKill leaves the player playable.
        Assert.True(pc.playable);
        striker.gameObject.SendMessage("activateKill");
        Enter(striker.gameObject, player);
        Assert.False(pc.playable);
    }

    [Fact]
    public void RainbowPlaysHalfASecondAfterAnEntryAndKillsOnlyWhenArmed()
    {
        var rainbow = Make<RainbowKillerScript, Animator>("Rainbow");
        var activator = Make<ActivateRainbowKiller>("Activator");
        var log = new StringWriter();
        // Console output is captured so the test can check whether "kill" was written.
        Console.SetOut(log);
        Engine.Step(1);
        Assert.Equal(0, rainbow.anim.speed);
        Enter(activator.gameObject, player);
        Engine.Step(0.25f);
        Engine.Step(0.25f);
        // Half a second after the entry the animator is still at speed 0; it starts on the
        // following step.
        Assert.Equal(0, rainbow.anim.speed);
        Engine.Step(0.25f);
        Assert.Equal(1, rainbow.anim.speed);
        rainbow.gameObject.SendMessage("killNow");
        Engine.Step(0.25f);
        // killNow writes nothing while playAnim is false.
        Assert.Equal("", $"{log}");
        rainbow.playAnim = true;
        rainbow.gameObject.SendMessage("killNow");
        Engine.Step(0.25f);
        rainbow.gameObject.SendMessage("dontKill");
        Engine.Step(0.25f);
        // After playAnim is set, killNow and then dontKill leave exactly one "kill" line, with its
        // newline removed by Trim.
        Assert.Equal("kill", $"{log}".Trim());
    }

    [Fact]
    public void SatelliteTriggererStartsTheSatellite()
    {
        var satellite = Make<Animator>("Satellite");
        var trigger = Make<SatelliteTriggerer>("Trigger");
        Engine.Step(0.5f);
        Enter(trigger.gameObject, player);
        // A single player entry sets the satellite's AnimSpeed to 1.
        Assert.Equal(1, satellite.GetFloat("AnimSpeed"));
    }

    [Fact]
    public void WinShowsTheSpriteAndLoadsTheMenuTwoSecondsLater()
    {
        var win = Make<Win, SpriteRenderer>("Win");
        win.sprit = win.GetComponent<SpriteRenderer>();
        win.sprit.enabled = false;
        Enter(win.gameObject, player);
        Assert.True(win.sprit.enabled);
        Engine.Step(1.5f);
        // The scene is still "Test" at 1.5 seconds and switches to "Main_Menu" at 2 seconds.
        Assert.Equal("Test", ActiveScene);
        Engine.Step(0.5f);
        Assert.Equal("Main_Menu", ActiveScene);
    }

    [Fact]
    public void VelocityControlFollowsKeysAndKeepsItsVelocity()
    {
        var body = Make<Rigidbody2D, TemporalPlayerControl>("Player2");
        Engine.Hold(KeyCode.D, true);
        Engine.Step(0.5f);
        Engine.Hold(KeyCode.D, false);
        Engine.Step(0.5f);
        // Releasing D keeps the velocity at 0.1 rather than stopping the body.
        Assert.Equal(new Vector2(0.1f, 0), body.velocity);
        Engine.Hold(KeyCode.A, true);
        Engine.Step(0.5f);
        // Holding A reverses the velocity to -0.1.
        Assert.Equal(new Vector2(-0.1f, 0), body.velocity);
    }
}
