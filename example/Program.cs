// The start: plays the engine's part and prints what each script did.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

// The stub's LoadScene looks names up by index in this array, so it must be set before any load.
SceneManager.buildScenes = Scenes.build;
// Loading deactivates and drops every object, so the picker is built after it.
SceneManager.LoadScene("LevelSelect");
LevelPageManager picker = Scenes.Picker("Level1", "Level2", "Level3");
picker.ShowNextPage();
// This is read before LoadLevel, because loading deactivates every page; Array.Find gives the
// first page still active.
string shown = Array.Find(picker.pages, p => p.activeSelf).name;
picker.LoadLevel();
Console.WriteLine($"Picker shows {shown}, loads {SceneManager.GetActiveScene().name}");

Collider2D player = Scenes.Player(out Rigidbody2D body);
// A surface normal of (0, 1) points up, so the player stands on a floor before the inputs arrive.
Scenes.Touch(player, "OnCollisionEnter2D", 0f, 1f);
InputAction.Actuate("Move", new Vector2(1f, 0f));
Engine.Step(0.25f);
Console.WriteLine("Velocity after moving right: " + body.linearVelocity);
InputAction.Actuate("Jump", 1f);
Engine.Step(0.25f);
Console.WriteLine("Velocity after jumping: " + body.linearVelocity);

SpriteRenderer sprite = new GameObject("Sign").AddComponent<SpriteRenderer>();
TextMeshPro text = new GameObject("Label").AddComponent<TextMeshPro>();
// With a duration of 1 and steps of 0.25, the fade reaches its full length on the fourth step
// below.
Scenes.FadeZone(sprite.gameObject, text.gameObject, player, 1f);
for (int i = 1; i <= 4; i++)
{
    Engine.Step(0.25f);
    Console.WriteLine($"Fade frame {i}: sprite alpha {sprite.color.a}, text alpha {text.color.a}");
}

LevelPageManager next = Scenes.CoinAndFinish(player);
Console.WriteLine($"Win UI shown {next.gameObject.activeSelf}, time scale {Time.timeScale}, saved coins {CoinManager.Instance.GetTotalCoinsCollected()}");
next.LoadNextLevel();
Console.WriteLine($"Next level {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}");

next.BackToMainMenu();
// The menu load dropped every object, so a CoinManager is made again here.
new GameObject("CoinManager").AddComponent<CoinManager>();
TextMeshProUGUI coinText = new GameObject("CoinText").AddComponent<TextMeshProUGUI>();
new GameObject("Lobby").AddComponent<LobbyCoinDisplay>().coinCountText = coinText;
Engine.Step(0.25f);
Console.WriteLine($"{SceneManager.GetActiveScene().name} shows coins {coinText.text}");
