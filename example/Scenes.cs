// What the game's scenes would hold.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Order matters: scenes load by index into this array, and that index becomes the scene's
    /// buildIndex.
    /// </summary>
    public static readonly string[] build = { "MainMenu", "LevelSelect", "Level1", "Level2", "Level3" };

    public static LevelPageManager Picker(params string[] sceneNames)
    {
        LevelPageManager picker = new GameObject("Picker").AddComponent<LevelPageManager>();
        // Three pages are made whatever the number of scene names; Picker() with no arguments
        // gives an empty sceneNames array.
        picker.pages = new[] { new GameObject("Page1"), new GameObject("Page2"), new GameObject("Page3") };
        picker.sceneNames = sceneNames;
        // AddComponent already sent Awake and OnEnable before pages and sceneNames were set, and
        // this step sends Start after they are.
        Engine.Step(0.25f);
        return picker;
    }

    public static Collider2D Player(out Rigidbody2D body)
    {
        // The tag lets scripts that check CompareTag("Player"), such as Coin, accept this
        // collider.
        GameObject player = new GameObject("Player") { tag = "Player" };
        body = player.AddComponent<Rigidbody2D>();
        Collider2D collider = player.AddComponent<Collider2D>();
        player.AddComponent<PlayerRotation>();
        player.AddComponent<PlayerMovement>();
        Engine.Step(0.25f);
        return collider;
    }

    // The body's collider meets a surface whose normal is (x, y).
    public static void Touch(Component body, string message, float x, float y) =>
        body.gameObject.SendMessage(message, new Collision2D { contacts = new[] { new ContactPoint2D { normal = new Vector2(x, y) } } });

    public static void FadeZone(GameObject fadeIn, GameObject fadeOut, Collider2D other, float duration)
    {
        FadeOnTrigger fade = new GameObject("FadeZone").AddComponent<FadeOnTrigger>();
        fade.fadeInObjects = new[] { fadeIn };
        fade.fadeOutObjects = new[] { fadeOut };
        fade.fadeDuration = duration;
        // The fields are set first because AddComponent has already sent Awake; the message
        // reaches each component of the zone that has OnTriggerEnter2D.
        fade.gameObject.SendMessage("OnTriggerEnter2D", other);
    }

    // The collider enters a coin and the finish; returns the win UI's next-level button.
    public static LevelPageManager CoinAndFinish(Collider2D other)
    {
        // AddComponent sends Awake at once, which sets CoinManager.Instance before the coin below
        // uses it.
        new GameObject("CoinManager").AddComponent<CoinManager>();
        new GameObject("Coin").AddComponent<Coin>().gameObject.SendMessage("OnTriggerEnter2D", other);
        GameObject winUI = new GameObject("WinUI");
        // The object is deactivated before its component is added, so that component gets no Awake
        // or OnEnable until the win UI is shown.
        winUI.SetActive(false);
        LevelPageManager next = winUI.AddComponent<LevelPageManager>();
        next.pages = new GameObject[0];
        FinishLevel finish = new GameObject("Finish").AddComponent<FinishLevel>();
        finish.winUI = winUI;
        finish.gameObject.SendMessage("OnTriggerEnter2D", other);
        Engine.Step(0.25f);
        return next;
    }
}
