/*
 * Base class for the scene tests. Each constructor resets the engine to a new scene. Static
 * helpers create named, tagged objects that may have a parent, add components, and build a
 * platform with its AudioSource. They also build the full HUD with every MechController field set
 * by name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a new empty scene and builds the objects it needs as a level would.
/// </summary>
public abstract class SceneTest
{
    /// <summary>
    /// Pad tests compare materials with Assert.Same, so only the identity of these shared instances
    /// matters.
    /// </summary>
    protected static readonly Material red = new Material(), green = new Material();

    protected SceneTest()
    {
        // xUnit constructs the class once per test, so every test starts from an empty scene.
        Engine.NewScene();
    }

    protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        // A null parent leaves the object at the scene root.
        obj.transform.parent = parent?.transform;
        return obj;
    }

    protected static T Make<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new()
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    protected static PlatformScript MakePlatform(PlatformScript.Direction direction)
    {
        var platform = Make<PlatformScript>("Platform");
        // The platform tests check this AudioSource's playing state.
        platform.gameObject.AddComponent<AudioSource>();
        platform.currentDirection = direction;
        return platform;
    }

    protected class Hud
    {
        public MechController controller;
        public Text iterCount, clock, subtitle, status, paradox;
        public GameObject canvas, subtitleBackground, map, minimap, outline, minimapCamera;
        public Image background;
    }

    // The MechCanvas HUD, wired as the level's scene wires it.
    protected static Hud MakeHud()
    {
        var hud = new Hud { canvas = Make("MechCanvas"), minimapCamera = Make("Minimapcamera") };
        hud.controller = hud.canvas.AddComponent<MechController>();
        hud.minimapCamera.AddComponent<Camera>();
        hud.minimapCamera.transform.position = new Vector3(0, 20, 0);
        hud.iterCount = Make<Text>("IterCount", hud.canvas);
        hud.clock = Make<Text>("Clock", hud.canvas);
        hud.subtitle = Make<Text>("Subtitle", hud.canvas);
        hud.status = Make<Text>("Status", hud.canvas);
        hud.paradox = Make<Text>("Paradox", hud.canvas);
        hud.background = Make<Image>("Background", hud.canvas);
        hud.subtitleBackground = Make("SubtitleBackground", hud.canvas);
        // The subtitle background and the big map start hidden and the minimap shows, which is the
        // layout the Tab and narrator tests expect.
        hud.subtitleBackground.SetActive(false);
        hud.map = Make("Map", hud.canvas);
        hud.map.SetActive(false);
        hud.minimap = Make("Minimap", hud.canvas);
        hud.outline = Make("Minimapoutline", hud.canvas);
        // SetField writes fields by name, so each string must match the controller's own spelling
        // exactly.
        Engine.SetField(hud.controller, "iterCountText", hud.iterCount);
        Engine.SetField(hud.controller, "clockText", hud.clock);
        Engine.SetField(hud.controller, "subtitleText", hud.subtitle);
        Engine.SetField(hud.controller, "statusText", hud.status);
        Engine.SetField(hud.controller, "paradoxText", hud.paradox);
        Engine.SetField(hud.controller, "background", hud.background);
        Engine.SetField(hud.controller, "subtitleBackground", hud.subtitleBackground);
        Engine.SetField(hud.controller, "Map", hud.map);
        Engine.SetField(hud.controller, "Minimap", hud.minimap);
        Engine.SetField(hud.controller, "Minimapoutline", hud.outline);
        // The big map adds 50 to the minimap camera's height of 20, giving the 70 checked by the
        // Tab test.
        Engine.SetField(hud.controller, "mapenlargeconstant", 50);
        // The shared clock starts at zero, as a level load leaves it.
        MechController.timer = 0;
        return hud;
    }
}
