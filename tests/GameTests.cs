/*
 * Runs xUnit tests that build the game's objects through the Scenes helpers, send them collision,
 * trigger and input events, advance frames with Engine.Step, and assert on velocities, alphas,
 * scenes, time scale and saved coins. The constructor puts the shared static state back to a known
 * start before each test: saved page and coin total at 0, build scenes set, Level2 loaded, time
 * scale 1, and console output captured. Debug warnings go to the console in the stub, so tests
 * read them from the captured log.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly System.IO.StringWriter log = new System.IO.StringWriter();

    public GameTests()
    {
        Console.SetOut(log);
        PlayerPrefs.SetInt("LastLevelPage", 0);
        PlayerPrefs.SetInt("TotalCoins", 0);
        SceneManager.buildScenes = build;
        // Loading unloads the previous test's objects; later checks count from Level2, so the next
        // level is Level3.
        SceneManager.LoadScene("Level2");
        Time.timeScale = 1f;
    }

    static string Scene() => SceneManager.GetActiveScene().name;

    [Fact]
    public void PickerReopensOnTheSavedPageWrapsAndLoadsTheShownLevel()
    {
        // With no scene names, loading is expected to warn and leave Level2 active.
        Picker().LoadLevel();
        Assert.Contains("Warning: Scene name missing", log.ToString());
        Assert.Equal("Level2", Scene());
        // With page 2 saved, the next page wraps to page 0, previous returns to 2, and a fresh
        // picker also opens on 2, so Level3 loads.
        PlayerPrefs.SetInt("LastLevelPage", 2);
        LevelPageManager picker = Picker("Level1", "Level2", "Level3");
        picker.ShowNextPage();
        Assert.True(picker.pages[0].activeSelf);
        picker.ShowPreviousPage();
        Assert.True(Picker().pages[2].activeSelf);
        picker.LoadLevel();
        Assert.Equal("Level3", Scene());
    }

    [Fact]
    public void PlayerJumpsOnlyWhenGroundedAndWalksByInput()
    {
        Player(out Rigidbody2D body);
        // A wall normal (1, 0) and a ceiling normal (0, -1) must not let the jump through.
        Touch(body, "OnCollisionEnter2D", 1f, 0f);
        Touch(body, "OnCollisionStay2D", 0f, -1f);
        InputAction.Actuate("Jump", 1f);
        Assert.Equal(Vector2.zero, body.linearVelocity);
        Touch(body, "OnCollisionEnter2D", 0f, 1f);
        InputAction.Actuate("Move", new Vector2(1f, 0f));
        Engine.Step(0.25f);
        InputAction.Actuate("Jump", 1f);
        Assert.Equal(new Vector2(5f, 8f), body.linearVelocity);
        // A null value cancels Move; after a step the horizontal speed is 0 while the jump's 8
        // remains.
        InputAction.Actuate("Move", null);
        Engine.Step(0.25f);
        Assert.Equal(new Vector2(0f, 8f), body.linearVelocity);
    }

    [Fact]
    public void FadeZoneFadesWhenThePlayerEnters()
    {
        Collider2D player = Player(out _);
        SpriteRenderer sprite = new GameObject("Sign").AddComponent<SpriteRenderer>();
        CanvasGroup group = new GameObject("Panel").AddComponent<CanvasGroup>();
        TextMeshPro text = new GameObject("Label").AddComponent<TextMeshPro>();
        FadeZone(text.gameObject, null, player, 0f);
        Assert.Equal(1f, text.color.a);
        // One step of 0.25 over a 1-second fade gives 0.25 / 1 = 0.25 in and 0.75 out, and three
        // more steps reach 1 and 0.
        FadeZone(sprite.gameObject, group.gameObject, player, 1f);
        Engine.Step(0.25f);
        Assert.Equal((0.25f, 0.75f), (sprite.color.a, group.alpha));
        for (int i = 0; i < 3; i++)
            Engine.Step(0.25f);
        Assert.Equal((1f, 0f, false), (sprite.color.a, group.alpha, group.interactable));
    }

    [Fact]
    public void OtherCollidersStartNoFadeAndCollectNoCoin()
    {
        // The rock's tag is null, so it fails CompareTag("Player").
        Collider2D rock = new GameObject("Rock").AddComponent<Collider2D>();
        CanvasGroup group = new GameObject("Panel").AddComponent<CanvasGroup>();
        FadeZone(null, group.gameObject, rock, 1f);
        CoinAndFinish(rock);
        Assert.Equal((1f, 0, 1f), (group.alpha, CoinManager.Instance.GetTotalCoinsCollected(), Time.timeScale));
    }

    [Fact]
    public void FinishShowsWinUIPausesAndSavesTheCoins()
    {
        Collider2D player = Player(out Rigidbody2D body);
        Assert.True(CoinAndFinish(player).gameObject.activeSelf);
        Assert.Equal(1, CoinManager.Instance.GetTotalCoinsCollected());
        InputAction.Actuate("Move", new Vector2(1f, 0f));
        // With time scale 0 the stub skips FixedUpdate and deltaTime is 0, so moving must not
        // change velocity.
        Engine.Step(0.25f);
        Assert.Equal((0f, Vector2.zero), (Time.timeScale, body.linearVelocity));
    }

    [Fact]
    public void LeavingAFinishedLevelResumesPlay()
    {
        CoinAndFinish(Player(out _)).LoadNextLevel();
        Assert.Equal(("Level3", 1f), (Scene(), Time.timeScale));
        CoinAndFinish(Player(out _)).LoadNextLevel();
        Assert.Equal(("LevelSelect", 1f), (Scene(), Time.timeScale));
        CoinAndFinish(Player(out _)).BackToMainMenu();
        Assert.Equal(("MainMenu", 1f), (Scene(), Time.timeScale));
        CoinAndFinish(Player(out _));
        Picker("Level1").LoadLevel();
        Assert.Equal(("Level1", 1f), (Scene(), Time.timeScale));
    }

    [Fact]
    public void LobbyShowsTheSavedTotalOrWarnsWithoutCoinManager()
    {
        PlayerPrefs.SetInt("TotalCoins", 3);
        CoinManager.Instance = null;
        LobbyCoinDisplay lobby = new GameObject("Lobby").AddComponent<LobbyCoinDisplay>();
        lobby.coinCountText = new GameObject("Text").AddComponent<TextMeshProUGUI>();
        Engine.Step(0.25f);
        Assert.Contains("Warning: Missing CoinManager", log.ToString());
        Assert.Null(lobby.coinCountText.text);
        new GameObject("CoinManager").AddComponent<CoinManager>();
        lobby.UpdateCoinDisplay();
        Assert.Equal("3/4", lobby.coinCountText.text);
    }
}
