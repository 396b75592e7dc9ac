/*
 * Tests PlatformScript motion and the floor pads that drive it. A platform that is on moves 2
 * units a second along its direction, turns back past a bound of 2, and stands still and silent
 * while off. F returns it to its start. A pad shows a red or green material and, by its type,
 * holds the platform on while occupied, flips it on each entry, or keeps setting a direction.
 */
using UnityEngine;
using Xunit;

public class PlatformTests : SceneTest
{
    [Fact]
    public void MovesWhileOnTurnsBackPastItsBoundAndResetsOnF()
    {
        PlatformScript platform = MakePlatform(PlatformScript.Direction.Right);
        platform.isOn = true;
        Engine.Run(0.5f);
        // At 2 units a second, 0.5 s gives x = 1.
        Assert.Equal(1f, platform.transform.position.x, 3);
        Assert.True(platform.GetComponent<AudioSource>().isPlaying);

        // 2 units a second up to the bound of 2, then back.
        Engine.Run(1f);
        Assert.Equal(PlatformScript.Direction.Left, platform.currentDirection);
        // The platform reaches 2 at 1 s and then travels back 0.5 s at 2/s, so x is about 1, plus
        // up to one step of overshoot.
        Assert.InRange(platform.transform.position.x, 1f, 1.1f);

        platform.isOn = false;
        float x = platform.transform.position.x;
        Engine.Run(0.5f);
        // While off, the position holds and the sound stops.
        Assert.Equal(x, platform.transform.position.x);
        Assert.False(platform.GetComponent<AudioSource>().isPlaying);

        // F in a frame too short for a physics step.
        Engine.Press("f", 0.01f);
        // F puts the platform back at x = 0, facing Right again.
        Assert.Equal(0f, platform.transform.position.x);
        Assert.Equal(PlatformScript.Direction.Right, platform.currentDirection);

        GameObject player = Make("Player", tag: "Player");
        Engine.Touch(player, platform.gameObject);
        Assert.True(platform.isPlayerOn);
        Engine.Leave(player, platform.gameObject);
        Assert.False(platform.isPlayerOn);
    }

    [Fact]
    public void TurnsBackAtItsBoundInEachDirection()
    {
        var cases = new (PlatformScript.Direction start, PlatformScript.Direction back, Vector3 way)[]
        {
            (PlatformScript.Direction.Right, PlatformScript.Direction.Left, new Vector3(1, 0, 0)),
            (PlatformScript.Direction.Left, PlatformScript.Direction.Right, new Vector3(-1, 0, 0)),
            (PlatformScript.Direction.Up, PlatformScript.Direction.Down, new Vector3(0, 1, 0)),
            (PlatformScript.Direction.Down, PlatformScript.Direction.Up, new Vector3(0, -1, 0)),
            (PlatformScript.Direction.Front, PlatformScript.Direction.Back, new Vector3(0, 0, -1)),
            (PlatformScript.Direction.Back, PlatformScript.Direction.Front, new Vector3(0, 0, 1)),
        };
        var platforms = new PlatformScript[cases.Length];
        for (int i = 0; i < cases.Length; i++)
        {
            platforms[i] = MakePlatform(cases[i].start);
            platforms[i].isOn = true;
        }

        // Past the bound of 2 after 1.02 s, then four steps back.
        Engine.Run(1.1f);
        for (int i = 0; i < cases.Length; i++)
        {
            Vector3 position = platforms[i].transform.position;
            Assert.Equal(cases[i].back, platforms[i].currentDirection);
            // The projection onto each travel axis is 51 steps of 0.04, which is 2.04, the first
            // value past 2, minus 4 steps back, which is 0.16, giving 1.88. Front runs along -z.
            Assert.Equal(1.88f, position.x * cases[i].way.x + position.y * cases[i].way.y + position.z * cases[i].way.z, 3);
        }
    }

    private static MeshRenderer MakePad(FloorSwitchController.SwitchType type, PlatformScript platform, out FloorSwitchController pad)
    {
        pad = Make<FloorSwitchController>("Pad");
        pad.platform = platform.gameObject;
        pad.switchType = type;
        pad.redEmmissiveMaterial = red;
        pad.greenEmmissiveMaterial = green;
        // The returned renderer is the Switch/polySurface2 child whose material the tests compare
        // with red and green.
        return Make<MeshRenderer>("polySurface2", Make("Switch", pad.gameObject));
    }

    [Fact]
    public void PadTurnsGreenAndHoldsThePlatformOnWhileOccupied()
    {
        PlatformScript platform = MakePlatform(PlatformScript.Direction.Right);
        MeshRenderer light = MakePad(FloorSwitchController.SwitchType.DirectionRightType, platform, out FloorSwitchController pad);
        GameObject player = Make("Player", tag: "Player");
        Engine.Frame();
        Assert.Same(red, light.material);

        // The pad goes green as soon as the player enters it as a trigger.
        Engine.Touch(player, pad.gameObject, trigger: true);
        Assert.Same(green, light.material);
        Engine.Run(0.5f);
        Assert.True(platform.isOn);
        // After 0.5 s at 2/s the platform is near x = 1.
        Assert.True(platform.transform.position.x > 0.9f);

        Engine.Leave(player, pad.gameObject);
        Assert.Same(red, light.material);
        Assert.False(platform.isOn);

        // Other bodies do nothing.
        Engine.Touch(Make("Crate"), pad.gameObject, trigger: true);
        Engine.Frame();
        Assert.Same(red, light.material);
        Assert.False(platform.isOn);
    }

    [Fact]
    public void ToggleFlipsOnEntryAndDirectionPadKeepsSettingItsDirection()
    {
        PlatformScript platform = MakePlatform(PlatformScript.Direction.Right);
        MakePad(FloorSwitchController.SwitchType.toggleType, platform, out FloorSwitchController toggle);
        GameObject past = Make("Past", tag: "PastPlayer");
        Engine.Frame();
        Engine.Touch(past, toggle.gameObject, trigger: true);
        // The toggle flips the platform on at the first entry and off at the next, whatever
        // happens between them.
        Engine.Run(0.2f);
        Engine.Leave(past, toggle.gameObject);
        Assert.True(platform.isOn);
        Engine.Touch(past, toggle.gameObject, trigger: true);
        Engine.Run(0.2f);
        Assert.False(platform.isOn);

        Engine.NewScene();
        platform = MakePlatform(PlatformScript.Direction.Right);
        MakePad(FloorSwitchController.SwitchType.DirectionUpType, platform, out FloorSwitchController up);
        past = Make("Past", tag: "PastPlayer");
        Engine.Frame();
        Engine.Touch(past, up.gameObject, trigger: true);
        // Touching the Up pad does not switch the platform on at once.
        Assert.False(platform.isOn);

        // Each step sets Up again and measures the bound from where the platform is, so it keeps
        // rising past its first bound of 2.
        Engine.Run(2f);
        Assert.True(platform.isOn);
        Assert.Equal(PlatformScript.Direction.Up, platform.currentDirection);
        // After 2 s at 2/s the platform has risen past its first bound of 2, and x stays 0 because
        // Up replaced Right.
        Assert.True(platform.transform.position.y > 3.5f);
        Assert.Equal(0f, platform.transform.position.x);
    }
}
