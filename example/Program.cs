// The start: does Unity's part and no more. It loads the scenes that Scenes builds, runs frames, and
// sends the input, clicks, contacts and animation events that the engine and a player would.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Runs the game without a device along one of two paths. With "demo" among the arguments, it
// builds only the demo scene, optionally as Android, and presses its buttons. It then calls the
// demo's ad, event and rating methods, prints the quit flag, opened URLs and recorded Java calls,
// and stops. Otherwise it plays from the loading scene through the menu into level one, driving
// each step by hand. It prints one "==" line per result, read from scene state rather than
// assumed.
Application.identifier = "com.example.platformer";
if (args.Contains("demo"))
{
    // Set before the scene is built, so SDKClientFactory hands out the Android ad clients for any
    // client made from then on.
    if (args.Contains("android"))
        Application.platform = RuntimePlatform.Android;
    SceneManager.scenes.Add(("Demo", Scenes.BuildDemo));
    SceneManager.LoadScene("Demo");
    // This first frame runs Start on the demo script before its buttons and methods are used.
    Engine.RunFrame(0.02f);
    var demo = Scenes.demo;
    demo.btn_mg1.GetComponent<Button>().onClick.Invoke();
    demo.ShowBanner();
    demo.gamePlayOnclick();
    demo.ShowTimeAds();
    demo.LogEventTest();
    demo.RateGame();
    // Input.keysDown is cleared at the end of each frame, so Escape counts as pressed for this one
    // frame only.
    Input.keysDown.Add(KeyCode.Escape);
    Engine.RunFrame(0.02f);
    Step("quit " + Application.quit + "; URLs opened: " + string.Join(", ", Application.openedUrls));
    Step("Java bridge calls recorded: " + string.Join(", ", AndroidJavaObject.calls.Select(c => c.className + "." + c.method)));
    return;
}

Scenes.Register();
SceneManager.LoadScene("Loading");
// About 255 frames of 0.02 s give the loading scene 5.1 s of game time at timeScale 1.
Frames(5.1f);
Step("menu open, slots " + Slots());
MenuDemoControl.Instance.Play();
Engine.RunFrame(0.02f);
MenuDemoControl.Instance.level[0].btnlevel.GetComponent<Button>().onClick.Invoke();
Engine.RunFrame(0.02f);
var player = PlayerController.Instance;
Step("level loaded: " + SceneManager.GetActiveScene().name);

Input.mouseHeld = true;
// 0.75 of the 800-pixel Screen.width is x 600, in the right half.
Input.mousePosition = new Vector3(Screen.width * 0.75f, 100f, 0f);
Frames(0.1f);
Input.mouseHeld = false;
Step("held the right half in the air, velocity " + player.rb.velocity);
player.gameObject.SendMessage("OnCollisionEnter2D", Scenes.Contact(Scenes.ground, 0f, 1f));
Step("landed on " + player.transform.parent.gameObject.name + ", bounce velocity " + player.rb.velocity);
player.gameObject.SendMessage("OnTriggerEnter2D", Scenes.coin);
Engine.RunFrame(0.02f);
Step("coin taken, coin left in scene: " + (GameObject.FindWithTag("coin") != null));
Scenes.box.gameObject.SendMessage("OnCollisionEnter2D", Scenes.Contact(player.boxPar, 0f, 1f));
Engine.RunFrame(0.02f);
Step("box broken, box left in scene: " + (GameObject.FindWithTag("box") != null));
Scenes.mushroom.gameObject.SendMessage("OnCollisionEnter2D", Scenes.Contact(player.boxPar, 0f, 1f));
Scenes.mushroom.gameObject.SendMessage("pStopAnim");
Step("mushroom bounce, velocity " + player.rb.velocity);
player.gameObject.SendMessage("OnTriggerEnter2D", Scenes.finish);
Step("finish reached, saved level " + PlayerPrefs.GetInt("level", 2) + ", timeScale " + Time.timeScale);
// Frames counts its own 0.02 steps, so this wait ends even if timeScale is 0 and game time stands
// still.
Frames(5.1f);
Step(SceneManager.GetActiveScene().name + " open, slots " + Slots());

static void Frames(float seconds)
{
    for (float t = 0f; t < seconds; t += 0.02f)
        Engine.RunFrame(0.02f);
}

// Uses activeSelf, so a slot counts when its button object is switched on, even while its page or
// panel is hidden.
static string Slots() => string.Join(" ", MenuDemoControl.Instance.level.Where(l => l.btnlevel.activeSelf).Select(l => l.textLevel.text));

static void Step(string result) => Console.WriteLine("== " + result);
