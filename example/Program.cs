/*
 * Drives the game from the main menu through both levels and back, the way a player would:
 * clicking, tilting, holding keys and pressing on-screen buttons, and printing what each step
 * leaves behind. Scenes.Register must run first so that every load finds a builder, and each scene
 * change is followed by a frame so the new scripts get Start before anything is read. The
 * top-level variables menu and player are shared with the helpers at the end. Loading destroys
 * what they point to, so both are fetched again after every load.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CinematicEffects;
using static System.Console;

// The start: does the engine's part (scenes, frames, input, collisions) and plays each job as a player would.
Scenes.Register();
// Load builds the menu and runs one frame, so the menu's scripts have had Start and one Update
// before the buttons are read.
Scenes.Load(0);
var menu = Find<MainMenu>("Menu");
WriteLine($"Menu: saved progress pL = {PlayerPrefs.GetInt("pL", 0)}; unlocked level buttons: {Unlocked()}");
WriteLine($"Music: {GameObject.FindGameObjectsWithTag("Music").Length} music player, frame rate capped at {Application.targetFrameRate}");

// Each step calls a button method bound to the current menu, then lists the panels with activeSelf
// set. The order leads from Main to both level pages and back, then through settings, so every
// click starts from the panel the previous one showed.
foreach (var (step, click) in new (string, Action)[] {
    ("Play", menu.Play), ("Next", menu.Next), ("PreviousLevels", menu.PreviousLevels), ("Back", menu.Back),
    ("Settings", menu.Settings), ("ToSteeringMenu", menu.ToSteeringMenu), ("BackFromSteeringMenu", menu.BackFromSteeringMenu),
    ("ToGraphicsMenu", menu.ToGraphicsMenu), ("BackFromGraphicsMenu", menu.BackFromGraphicsMenu), ("BackFromSettings", menu.BackFromSettings) })
{
    click();
    var shown = new[] { menu.Main, menu.LevelSelect, menu.LevelSelect_2, menu.SettingsMenu, menu.SteeringMenu, menu.GraphicsMenu };
    WriteLine($"{step}: shows {string.Join(", ", shown.Where(panel => panel.activeSelf).Select(panel => panel.name))}");
}

menu.AccelerometerInput();
menu.BloomOff();
menu.HighLevel();
WriteLine($"AccelerometerInput, BloomOff, HighLevel: {Settings()}");
// The Jobs tilt test loads with (0, 0, -1) and sees no velocity, then sees movement once the
// reading changes, so the level starts from the reading it loads with.
Input.acceleration = new Vector3(0, 0, -1);
menu.SelectLevel(2);
Engine.Frame();
var player = GameObject.Find("Player");
WriteLine($"SelectLevel(2): {LevelSettings()}");
Input.acceleration = new Vector3(0.2f, 0, -0.8f);
Scenes.Frames(30);
WriteLine($"Tilt to (0.2, 0, -0.8) from (0, 0, -1), 30 frames: ball at {player.transform.position}, velocity {player.GetComponent<Rigidbody>().velocity}");
// The reading goes back to the resting hold before level 2 loads, so the key steps below carry no
// tilt change.
Input.acceleration = new Vector3(0, 0, -1);

Scenes.Load(2);
player = GameObject.Find("Player");
foreach (var key in new[] { KeyCode.W, KeyCode.D, KeyCode.S, KeyCode.A })
{
    Input.held.Add(key);
    Scenes.Frames(30);
    // Input.GetKey reads the held set, so a key left in it would keep pushing in every later step.
    // In the key test, one frame each of W, D, S and A adds 0.10 on z, then 0.10 on x, then takes
    // both back to zero.
    Input.held.Remove(key);
    WriteLine($"Hold {key} 30 frames: ball velocity {player.GetComponent<Rigidbody>().velocity}");
}

LevelMenu().Exit(0);
Engine.Frame();
// The menu variable, which Unlocked reads, still points to the MainMenu destroyed when SelectLevel
// loaded a level.
menu = Find<MainMenu>("Menu");
WriteLine($"Exit(0): scene {SceneManager.GetActiveScene().buildIndex}; music players {GameObject.FindGameObjectsWithTag("Music").Length}");
menu.ButtonInput();
menu.BloomOn();
menu.LowLevel();
WriteLine($"ButtonInput, BloomOn, LowLevel: {Settings()}");
menu.SelectLevel(1);
Engine.Frame();
player = GameObject.Find("Player");
var rb = player.GetComponent<Rigidbody>();
WriteLine($"SelectLevel(1): {LevelSettings()}");

foreach (var button in new[] { "Forward", "Right", "Backward", "Left" })
{
    GameObject.Find(button).GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
    Scenes.Frames(30);
    GameObject.Find(button).GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
    // The frames after release show that the push stops: in the button test, two held frames give
    // 0.20 and the frame after pointer up adds nothing.
    Scenes.Frames(30);
    WriteLine($"{button} held 30 frames, then up for 30: ball velocity {rb.velocity}, at {player.transform.position}");
}
// Camera and light keep offsets (0, 4, -8) and (0, 4, 0) from the ball, but the camera eases.
// After a jump to x 80, one frame moves the camera only to x 0.17 while the light goes straight to
// (80, 5, 0).
WriteLine($"Following: ball at {player.transform.position}, camera at {GameObject.Find("Main Camera").transform.position}, point light at {GameObject.Find("Point light").transform.position}");

var movers = new[] { "Red ball", "Red ball 2", "Platform", "Platform 2", "Lift" };
var before = movers.Select(name => GameObject.Find(name).transform.position).ToArray();
var diamondAngle = GameObject.Find("Diamond").transform.eulerAngles.y;
// 180 frames at 1/60 are 3 s. At 2 units a second the red ball goes from z 10 to about 16, and the
// diamond, at 90 degrees a second, turns about 270.
Scenes.Frames(180);
WriteLine($"In 3 s: {string.Join(", ", movers.Select((name, i) => $"{name} {before[i]} -> {GameObject.Find(name).transform.position}"))}");
WriteLine($"Diamond turned {GameObject.Find("Diamond").transform.eulerAngles.y - diamondAngle:F1} degrees about up in 3 s");

// The tutorial text starts inactive and GameObject.Find skips inactive objects, so the text is
// reached through the script's field.
var text = Find<TextShow>("Tutorial trigger").text;
Engine.Trigger(GameObject.Find("Tutorial trigger"), GameObject.Find("Red ball"));
WriteLine($"Red ball enters the tutorial trigger: text shown {text.activeSelf}");
Engine.Trigger(GameObject.Find("Tutorial trigger"), player);
WriteLine($"Player enters the tutorial trigger: text shown {text.activeSelf}");

var block = GameObject.Find("Falling block");
Engine.Collide(block, GameObject.Find("Red ball"));
WriteLine($"Red ball hits the falling block: kinematic {block.GetComponent<Rigidbody>().isKinematic}");
Engine.Collide(block, player);
WriteLine($"Player hits the falling block: kinematic {block.GetComponent<Rigidbody>().isKinematic}");
Engine.Collide(block, GameObject.Find("Border"));
WriteLine($"Falling block touches Border: block exists {(bool)block}");

var controller = player.GetComponent<Controller>();
var light = GameObject.Find("Point light").GetComponent<Light>();
Engine.Collide(player, GameObject.Find("Red ball"));
Scenes.Frames(60);
WriteLine($"Red ball hit, 60 frames: sound played {controller.redBallSound.isPlaying}, kinematic {rb.isKinematic}, ball scale {player.transform.localScale}, light intensity {light.intensity:F2}, death canvas {controller.deathCanvas.activeSelf}, alive canvas {controller.aliveCanvas.activeSelf}");

LevelMenu().Retry();
Engine.Frame();
// The old player object is destroyed but still referenced, so != compares the two references and
// is true when Retry has built a new ball.
WriteLine($"Retry: scene {SceneManager.GetActiveScene().buildIndex}, fresh ball {GameObject.Find("Player") != player}");
FinishLevel();
LevelMenu().Continue(0);
Engine.Frame();
WriteLine($"Continue: scene {SceneManager.GetActiveScene().buildIndex}");
FinishLevel();

LevelMenu().Retry();
Engine.Frame();
player = GameObject.Find("Player");
controller = player.GetComponent<Controller>();
var camera = GameObject.Find("Main Camera").transform;
Engine.Collide(player, GameObject.Find("Border"));
var (cameraAt, lightAt) = (camera.position, GameObject.Find("Point light").transform.position);
Scenes.Frames(60);
WriteLine($"Ball falls onto Border: player exists {(bool)player}, death canvas {controller.deathCanvas.activeSelf}, alive canvas {controller.aliveCanvas.activeSelf}; camera and light kept still: {camera.position.ToString() == cameraAt.ToString() && GameObject.Find("Point light").transform.position.ToString() == lightAt.ToString()}");

LevelMenu().Menu(0);
Engine.Frame();
menu = Find<MainMenu>("Menu");
WriteLine($"Menu(0): scene {SceneManager.GetActiveScene().buildIndex}; unlocked level buttons: {Unlocked()}");
menu.Quit();
WriteLine($"Quit: the game is quitting: {Application.isQuitting}");

// Each call follows a load, so ball and finish are fetched afresh, and pL is read before the touch
// so the printed line shows any change. 600 frames are 10 s: in the finish test, that is enough
// for the finish light's range to grow from 10 to about 100 and for the red ball's red to fall
// near 0.
void FinishLevel()
{
    var ball = GameObject.Find("Player");
    var finish = Find<Finish>("Finish");
    var saved = PlayerPrefs.GetInt("pL", 0);
    Engine.Collide(ball, finish.gameObject);
    Scenes.Frames(600);
    WriteLine($"Finish in scene {SceneManager.GetActiveScene().buildIndex}: pL {saved} -> {PlayerPrefs.GetInt("pL", 0)}, sound played {finish.src.isPlaying}, finish light range {finish.bLight.range:F2}, accomplished {finish.Acomplished.activeSelf}, in-game menu {finish.MMenu.activeSelf}, ball kinematic {ball.GetComponent<Rigidbody>().isKinematic} scale {ball.transform.localScale}, red ball colour {GameObject.Find("Red ball").GetComponent<Renderer>().material.color}");
}

// The in-game menu hides with the alive canvas, so its buttons' script is reached through the finish.
InGameMenu LevelMenu() => Find<Finish>("Finish").MMenu.GetComponent<InGameMenu>();
// GameObject.Find returns null when no active object has the name, so this throws there.
T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
string Unlocked() => string.Join(" ", menu.btn.Select((button, i) => button.interactable ? i.ToString() : "-"));
string Settings() => $"Steering = {PlayerPrefs.GetInt("Steering", 0)}, bloomE = {PlayerPrefs.GetInt("bloomE", 1)}, quality level {QualitySettings.GetQualityLevel()}";
string LevelSettings() => $"scene {SceneManager.GetActiveScene().buildIndex}; tilt steering {player.GetComponent<AccelerometerInput>().enabled}, on-screen buttons shown: {string.Join(" ", new[] { "Forward", "Backward", "Left", "Right" }.Where(name => GameObject.Find(name) != null))}, bloom {Find<Bloom>("Main Camera").enabled}";
