// Builds one level on the engine stand-in, as its scene would, then plays it from standard input:
//   f / escape / tab / t ...   keys pressed for one frame
//   hold KEYS SECONDS          keys held, e.g. "hold w 1.5" or "hold v 3"
//   wait SECONDS
//   touch NAME / leave NAME    the Player starts or stops touching the named object
// After each line it prints one status line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// NewScene destroys any objects left from an earlier scene and resets time, the time scale, the
// keys and the scene-loaded handlers, so everything below belongs to a fresh scene named Level1.
Engine.NewScene("Level1");
// A null parent leaves the object at the root, because parent?.transform gives null for the
// Transform's parent.
GameObject Make(string name, GameObject parent = null)
{
    var obj = new GameObject(name);
    obj.transform.parent = parent?.transform;
    return obj;
}
// The component is only attached here: a MonoBehaviour gets Awake, OnEnable and Start in the next
// Engine.Frame, and only if its object is then active in the hierarchy.
T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();
Material red = new Material { name = "red" }, green = new Material { name = "green" };

// The HUD
GameObject canvas = Make("MechCanvas");
var hud = canvas.AddComponent<MechController>();
Text iterCount = Add<Text>("IterCount", canvas), clock = Add<Text>("Clock", canvas), subtitle = Add<Text>("Subtitle", canvas);
GameObject subtitleBackground = Make("SubtitleBackground", canvas), map = Make("Map", canvas);
// The full map starts hidden, and GameObject.Find skips it and its children while it stays
// inactive.
map.SetActive(false);
var minimapCamera = Add<Camera>("Minimapcamera");
minimapCamera.transform.position = new Vector3(0, 20, 0);
// SetField writes by reflection, private fields included, and throws MissingFieldException when
// the name matches no field, so each name must match a MechController field exactly.
Engine.SetField(hud, "iterCountText", iterCount);
Engine.SetField(hud, "clockText", clock);
Engine.SetField(hud, "subtitleText", subtitle);
Engine.SetField(hud, "subtitleBackground", subtitleBackground);
Engine.SetField(hud, "Map", map);
Engine.SetField(hud, "Minimap", Make("Minimap", canvas));
Engine.SetField(hud, "Minimapoutline", Make("Minimapoutline", canvas));
Engine.SetField(hud, "mapenlargeconstant", 50);
Engine.SetField(hud, "statusText", Add<Text>("Status", canvas));
Engine.SetField(hud, "paradoxText", Add<Text>("Paradox", canvas));
Engine.SetField(hud, "background", Add<Image>("Background", canvas));

// The player on the floor, the camera's sway and the minimap following the player
GameObject player = Make("Player");
player.tag = "Player";
var character = player.AddComponent<Character>();
// The contact stays registered until a leave, so each physics step sends a Stay message to both
// the Player and the Floor.
Engine.Touch(player, Make("Floor"));
var sway = Add<CameraAnimation>("Main Camera");
sway.playerController = character;
sway.anim = sway.gameObject.AddComponent<Animation>();
// Each clip is given a length in seconds; a playing state stops and rewinds once its time passes
// that length.
Engine.AddClip(sway.anim, "walkLeft", 0.5f);
Engine.AddClip(sway.anim, "walkRight", 0.5f);
minimapCamera.gameObject.AddComponent<Minimap>().player = player;

// A platform and its toggle pad
var platform = Add<PlatformScript>("Platform");
platform.gameObject.AddComponent<AudioSource>();
platform.currentDirection = PlatformScript.Direction.Right;
var pad = Add<FloorSwitchController>("Pad");
pad.platform = platform.gameObject;
pad.redEmmissiveMaterial = red;
pad.greenEmmissiveMaterial = green;
Add<MeshRenderer>("polySurface2", Make("Switch", pad.gameObject));

// Three buttons that fire Level1Buttons, and the event manager
Add<EventManager>("EventManager");
var trigger = Add<ButtonTrigger>("ButtonTrigger");
var buttons = new Button[3];
for (int i = 0; i < 3; i++)
{
    buttons[i] = Add<Button>("Button" + i);
    buttons[i].pressRed = red;
    buttons[i].pressGreen = green;
    Add<MeshRenderer>("polySurface3", Make("polySurface1", buttons[i].gameObject));
}
(trigger.Button0, trigger.Button1, trigger.Button2) = (buttons[0].gameObject, buttons[1].gameObject, buttons[2].gameObject);
bool fired = false;

// A door: its button, two leaves under a frame with the door sound, and a light
var door = Add<Opendoor>("DoorButton");
door.gameObject.AddComponent<AudioSource>();
GameObject frame = Make("Door");
frame.AddComponent<AudioSource>();
door.Left = Make("LeftDoor", frame);
door.Right = Make("RightDoor", frame);
Engine.AddClip(door.Left.AddComponent<Animation>(), "Leftdooropen", 1f);
Engine.AddClip(door.Right.AddComponent<Animation>(), "Rightdooropen", 1f);
door.lt = Add<Light>("DoorLight");
door.delay = 1f;

// The pause menu and the narration
var pauseMenu = Add<PauseMenu>("PauseMenu");
GameObject menu = Make("Menu"), controls = Make("Controls");
// Both menu screens start hidden, so only their PauseMenu can show them.
menu.SetActive(false);
controls.SetActive(false);
Engine.SetField(pauseMenu, "pauseMenu", menu);
Engine.SetField(pauseMenu, "controllScreen", controls);
var voice = Add<Switch1Voice>("Narrator");
voice.gameObject.AddComponent<AudioSource>();
(voice.background, voice.subtitleText, voice.iterCountText, voice.mechController) = (subtitleBackground, subtitle, iterCount, hud);

// The first frame wakes and starts every behaviour added above; at 0.02 unscaled seconds and a
// time scale of 1 it also runs exactly one fixed step.
Engine.Frame();
EventManager.StartListening("Level1Buttons", () => fired = true);

string line;
while ((line = Console.ReadLine()) != null)
{
    // Runs of spaces give no empty words, and a blank line prints no status.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    // The last word is parsed with the invariant culture, so "1.5" reads the same under any
    // locale; a word that is not a number throws and ends the loop.
    float Seconds() => float.Parse(words[^1], CultureInfo.InvariantCulture);
    // The words after the command are joined again, so "touch Main Camera" finds the object named
    // Main Camera; a name with no active object gives null, and touch then throws on
    // body.GetComponent.
    GameObject Named() => GameObject.Find(string.Join(" ", words.Skip(1)));
    switch (words[0])
    {
        case "hold":
            // The keys sit between the command and the seconds: "hold w a 2" holds w and a, while
            // "hold 2" holds nothing and only waits.
            string[] keys = words[1..^1];
            foreach (string key in keys)
                Engine.Hold(key);
            // Run(1.5) gives Math.Round(1.5 / 0.02) = 75 frames; the keys count as pressed only in
            // the first of them, because each frame clears the down set, and as held in all of
            // them.
            Engine.Run(Seconds());
            foreach (string key in keys)
                Engine.Release(key);
            break;
        case "wait":
            Engine.Run(Seconds());
            break;
        case "touch":
            GameObject body = Named();
            // A body carrying a FloorSwitchController is touched as a trigger and gets OnTrigger
            // messages, while every other body gets OnCollision messages.
            Engine.Touch(player, body, body.GetComponent<FloorSwitchController>() != null);
            Engine.Frame();
            break;
        case "leave":
            // Leaving a body the Player is not touching changes nothing, but the frame still runs.
            Engine.Leave(player, Named());
            Engine.Frame();
            break;
        default:
            // Every word is pressed in the same frame, so "f t" presses both keys at once, and an
            // unknown word presses a key that no script reads.
            foreach (string key in words)
                Engine.Hold(key);
            Engine.Frame();
            foreach (string key in words)
                Engine.Release(key);
            break;
    }
    // The loop field shows 0 while the iteration text is still empty; the light reads green only
    // when its colour equals Color.green field by field, and any other colour reads red.
    Console.WriteLine(string.Join(" | ",
        "clock " + clock.text,
        "loop " + (iterCount.text == "" ? "0" : iterCount.text),
        subtitle.enabled && subtitle.text != "" ? "subtitle \"" + subtitle.text + "\"" : "subtitle hidden",
        Time.timeScale == 0 ? "paused" : "running",
        "platform " + platform.transform.position + (platform.isOn ? " on" : " off"),
        "door " + (door.DoorStatus() ? "open" : "shut") + ", light " + (door.lt.color.Equals(Color.green) ? "green" : "red"),
        "buttons " + string.Join(" ", buttons.Select(b => b.pressCheck() ? "down" : "up")),
        "Level1Buttons " + (fired ? "fired" : "not fired")));
}
