// The start: does the engine's part for Main_Menu and Level_1 through the stand-in, then plays
// Level_1 as a player would until game over and the restart.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Load runs only the builder stored under the name, so registering must come first; an unknown
// name leaves an empty scene.
Scenes.Register();
Engine.Load("Main_Menu");
Engine.Step(0.1f);
Console.WriteLine($"{SceneManager.GetActiveScene().name}: New Game");
GameObject.Find("Menu").GetComponent<ButtonsMethods>().NewGame();
// NewGame's scene request is carried out at the end of a Step, so Level_1 exists after this frame
// and its objects start in the next one.
Engine.Step(0.1f);
// PlayerPrefs outlive scene loads, so the three hits count down the same lives; the tests show the
// third hit brings game over.
for (int round = 1; round <= 3; round++)
{
    Engine.Step(0.1f);
    var player = GameObject.Find("Player");
    // No physics runs, so ground contact is sent by hand; the tests show a collision with Floor
    // marks the player grounded.
    player.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Floor")));
    Engine.Hold(KeyCode.D, true);
    // D stays held through all ten frames; at the 10 units a second the tests measure on the
    // ground, that is about 10 units right.
    for (int i = 0; i < 10; i++) Engine.Step(0.1f);
    Engine.Hold(KeyCode.D, false);
    Print("walked right");
    Engine.Press(KeyCode.Space);
    Engine.Step(0.1f);
    Print("jumped");
    player.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Floor")));
    Engine.Step(0.1f);
    Print("landed");
    player.SendMessage("OnTriggerEnter2D", GameObject.Find("Enemy").GetComponent<Collider2D>());
    Print("hit by the enemy");
    Engine.Step(0.1f);
}
Engine.Step(0.1f);
Print("after game over");
// One 2 s frame covers the two seconds the tests find between the player becoming unplayable and
// the reload. Due timers and the pending load run at the end of it.
Engine.Step(2);
Print("restarted");

static void Print(string step)
{
    var player = GameObject.Find("Player");
    string icons = "";
    foreach (var name in new[] { "life1", "life2", "life3" })
        icons += GameObject.Find(name).GetComponent<Image>()?.enabled == true ? "1" : "0";
    Console.WriteLine($"{step}: {SceneManager.GetActiveScene().name}, player {player.transform.position}, " +
        $"State {player.GetComponent<Animator>().GetInteger("State")}, " +
        $"lives {(PlayerPrefs.HasKey("life") ? PlayerPrefs.GetInt("life").ToString() : "3 (no key)")}, icons {icons}, " +
        $"game over {GameObject.Find("GameOver").GetComponent<Text>().enabled}");
}

/// <summary>The builders of the scenes, with only the objects that the scripts look up or are given.</summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register("Main_Menu", MainMenu);
        Engine.Register("Level_1", Level1);
    }

    static void MainMenu()
    {
        var buttons = new GameObject("Menu").AddComponent<ButtonsMethods>();
        Engine.Set(buttons, "playerRG", new GameObject("MenuPlayer").AddComponent<Rigidbody2D>());
    }

    static void Level1()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<PlayerController>();
        // The hit sound is the player's own AudioSource; the tests expect it playing after an
        // enemy hit.
        player.AddComponent<Resta>().golpe = player.AddComponent<AudioSource>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Collider2D>();
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.SetParent(player.transform);
        // SetParent keeps the world position, so the offset is set afterwards to hold the camera
        // 10 back on z from the player.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        Engine.Set(camera.AddComponent<CameraScript>(), "target2Follow", player.transform);
        var gc = new GameObject("Canvas").AddComponent<GameController>();
        gc.life1 = new GameObject("life1").AddComponent<Image>();
        gc.life2 = new GameObject("life2").AddComponent<Image>();
        gc.life3 = new GameObject("life3").AddComponent<Image>();
        gc.gameOver = Hidden("GameOver");
        gc.restart = Hidden("Restart");
        // The Animator sits on the player but is given to the canvas's GameController; the tests
        // read State -1 from it at game over.
        Engine.Set(gc, "anim", player.AddComponent<Animator>());
        new GameObject("Floor") { tag = "Floor" }.AddComponent<Collider2D>();
        new GameObject("Enemy") { tag = "enemy" }.AddComponent<Collider2D>();
    }

    static Text Hidden(string name)
    {
        var text = new GameObject(name).AddComponent<Text>();
        text.enabled = false;
        return text;
    }
}
