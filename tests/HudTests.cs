/*
 * Tests the MechCanvas HUD controller and the camera scripts beside it. The controller runs a
 * clock that F and a scene load both zero, and a loop count that F advances. Tab swaps the big map
 * for the minimap and raises the minimap camera. T toggles subtitles only once one has text.
 * Status strings map to colours, with a pulsing Danger alert. The Character and CameraAnimation
 * tests cover walking, ground contact across two colliders, V's doubled time scale and a walk sway
 * that alternates left and right clips.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HudTests : SceneTest
{
    [Fact]
    public void ClockCountsUpAndEachLoopResetsItAndAdvancesTheCount()
    {
        Hud hud = MakeHud();
        Engine.Frame();
        // Alpha 200/255 is compared to 3 decimal places.
        Assert.Equal(200f / 255, hud.background.color.a, 3);

        Engine.Run(65.5f);
        // 65.5 s shows as "01:05": minutes and whole seconds, with the half second dropped.
        Assert.Equal("01:05", hud.clock.text);

        for (int loop = 1; loop <= 2; loop++)
        {
            // Each F zeroes the clock and raises the shown count, to 1 and then to 2.
            Engine.Press("f");
            Engine.Frame();
            Assert.Equal("00:00", hud.clock.text);
            Assert.Equal(loop.ToString(), hud.iterCount.text);
        }

        Engine.Run(2.5f);
        // Loading a scene zeroes the clock as well, here after 2.5 s had passed since the last F.
        SceneManager.LoadScene("Level");
        Engine.Frame();
        Assert.Equal("00:00", hud.clock.text);
    }

    [Fact]
    public void TabOpensTheBigMapAndTabAgainRestoresTheMinimap()
    {
        Hud hud = MakeHud();
        Engine.Frame();
        Engine.Press("tab");
        Assert.True(hud.map.activeSelf);
        Assert.False(hud.minimap.activeSelf);
        Assert.False(hud.outline.activeSelf);
        // The big map lifts the camera from 20 to 70, which is the mapenlargeconstant of 50 set in
        // MakeHud.
        Assert.Equal(70f, hud.minimapCamera.transform.position.y);

        Engine.Press("tab");
        Assert.False(hud.map.activeSelf);
        Assert.True(hud.minimap.activeSelf);
        Assert.True(hud.outline.activeSelf);
        Assert.Equal(20f, hud.minimapCamera.transform.position.y);
    }

    [Fact]
    public void TTogglesTheSubtitlesOnlyWhileOneShows()
    {
        Hud hud = MakeHud();
        hud.subtitleBackground.SetActive(true);
        Engine.Frame();
        // The background is showing but the subtitle text is empty, so T leaves subtitles enabled.
        Engine.Press("t");
        Assert.False(hud.controller.subtitlesDisabled);
        Assert.True(hud.subtitle.enabled);

        hud.subtitle.text = "Onto the real tests!";
        // With text present, T disables subtitles and hides both the text and its background; the
        // next T restores both.
        Engine.Press("t");
        Assert.True(hud.controller.subtitlesDisabled);
        Assert.False(hud.subtitle.enabled);
        Assert.False(hud.subtitleBackground.activeSelf);

        Engine.Press("t");
        Assert.False(hud.controller.subtitlesDisabled);
        Assert.True(hud.subtitle.enabled);
        Assert.True(hud.subtitleBackground.activeSelf);
    }

    [Fact]
    public void StatusTextWarningDangerAndNormal()
    {
        Hud hud = MakeHud();
        Engine.Frame();
        hud.controller.updateStatusText("Warning");
        Assert.Equal("Warning", hud.status.text);
        // Warning is yellow with blue at 51/255, and the paradox text stays hidden.
        Assert.Equal(new Color(1f, 1f, 51f / 255), hud.status.color);
        Assert.False(hud.paradox.gameObject.activeSelf);

        hud.controller.updateStatusText("Danger");
        Color first = hud.status.color;
        Assert.Equal((1f, 0f, 0f), (first.r, first.g, first.b));
        Assert.True(hud.paradox.gameObject.activeSelf);
        Assert.Equal(first, hud.paradox.color);
        Engine.Run(0.1f);
        // The second Danger call, 0.1 s later, changes only the alpha, so the red pulses over
        // time.
        hud.controller.updateStatusText("Danger");
        Assert.NotEqual(first.a, hud.status.color.a);

        hud.controller.updateStatusText("Safe");
        // Here "Safe" gets (0, 209/255, 215/255) and hides the paradox text again.
        Assert.Equal(new Color(0f, 209f / 255, 215f / 255), hud.status.color);
        Assert.False(hud.paradox.gameObject.activeSelf);
    }

    [Fact]
    public void MinimapFollowsThePlayerFlat()
    {
        GameObject player = Make("Player", tag: "Player");
        var minimap = Make<Minimap>("Minimapcamera");
        minimap.player = player;
        minimap.transform.position = new Vector3(0, 20, 0);
        minimap.transform.eulerAngles = new Vector3(90, 30, 10);
        player.transform.position = new Vector3(3, 1, 4);
        Engine.Frame();
        // The camera takes the player's x and z but keeps its own height of 20.
        Assert.Equal(new Vector3(3, 20, 4), minimap.transform.position);
        // Rotation is reset to a plain 90° pitch, dropping the 30° and 10° on the other axes.
        Assert.Equal(new Vector3(90, 0, 0), minimap.transform.eulerAngles);
    }

    [Fact]
    public void CharacterWalksTouchesTheGroundAndFastForwardsWithV()
    {
        var character = Make<Character>("Player", tag: "Player");
        GameObject floor = Make("Floor"), platform = Make("Platform");
        Engine.Frame();
        // Walking, grounded and fast-forward all start false.
        Assert.False(character.isWalking || character.isGrounded || character.inFastForwardMode);

        Engine.Hold("a");
        Engine.Frame();
        Assert.True(character.isWalking);
        Engine.Release("a");
        Engine.Frame();
        Assert.False(character.isWalking);

        Engine.Touch(character.gameObject, floor);
        Engine.Touch(character.gameObject, platform);
        // After leaving the floor the platform is still touching, so the character stays grounded
        // until both contacts are gone.
        Engine.Leave(character.gameObject, floor);
        Assert.True(character.isGrounded);
        Engine.Leave(character.gameObject, platform);
        Assert.False(character.isGrounded);

        Engine.Hold("v");
        Engine.Frame();
        Assert.True(character.inFastForwardMode);
        float before = Time.time;
        Engine.Run(1f);
        // With V held, one second of stepping advances game time by 2, so the time scale is 2.
        Assert.Equal(2f, Time.time - before, 3);
        Engine.Release("v");
        Engine.Frame();
        Assert.False(character.inFastForwardMode);
        Assert.Equal(1f, Time.timeScale);

        // Paused: V leaves the time scale alone.
        Time.timeScale = 0f;
        Engine.Hold("v");
        Engine.Run(0.5f);
        Engine.Release("v");
        Engine.Frame();
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void CameraSwaysLeftThenRightOnlyWhileWalkingOnTheGround()
    {
        var character = Make<Character>("Player", tag: "Player");
        var sway = Make<CameraAnimation>("Main Camera");
        sway.playerController = character;
        sway.anim = sway.gameObject.AddComponent<Animation>();
        AnimationState left = Engine.AddClip(sway.anim, "walkLeft", 0.3f);
        AnimationState right = Engine.AddClip(sway.anim, "walkRight", 0.3f);
        GameObject floor = Make("Floor");

        // In the air
        Engine.Hold("w");
        // Without ground contact, holding W plays no sway.
        Engine.Run(0.2f);
        Assert.False(sway.anim.isPlaying);

        Engine.Touch(character.gameObject, floor);
        Engine.Frame();
        // Both clips are 0.3 s long. Walking starts with walkLeft, has switched to walkRight 0.34
        // s later, and is back on walkLeft after another 0.34 s.
        Assert.True(left.time > 0);
        Assert.Equal(0f, right.time);
        Engine.Run(0.34f);
        Assert.Equal(0f, left.time);
        Assert.True(right.time > 0);
        Engine.Run(0.34f);
        Assert.True(left.time > 0);

        // Standing still, then fast-forwarding
        Engine.Release("w");
        Engine.Run(0.5f);
        Assert.False(sway.anim.isPlaying);
        Engine.Hold("w");
        Engine.Hold("v");
        Engine.Run(0.5f);
        // Fast-forward stops the sway even while W is held.
        Assert.False(sway.anim.isPlaying);
    }
}
