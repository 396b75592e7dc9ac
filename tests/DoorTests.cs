/*
 * Drives the babygate and the two-leaf door through the same sequence. A player touch opens the
 * door after a short lag. Leaving starts a close delay that a new touch cancels. Closing plays the
 * open clip backwards at speed -1. A PastPlayer touch also opens the door. F restores the starting
 * transforms within one frame. Door status, clip speed, animation and audio playing state, the
 * light's colour and transforms are the outputs checked.
 */
using UnityEngine;
using Xunit;

public class DoorTests : SceneTest
{
    [Fact]
    public void BabygateOpensOnTouchClosesAfterTheDelayAndResetsOnF()
    {
        var gate = Make<Openbabygate>("GateButton");
        AudioSource source = gate.gameObject.AddComponent<AudioSource>();
        gate.Door = Make("Babygate");
        gate.Door.transform.position = new Vector3(1, 0, 0);
        var animation = gate.Door.AddComponent<Animation>();
        AnimationState open = Engine.AddClip(animation, "Babygateopen", 1f);
        gate.delay = 0.5f;
        GameObject player = Make("Player");
        Engine.Frame();

        Engine.Touch(player, gate.gameObject);
        // After 0.06 s the gate still reports shut, but by 0.16 s it is open, so opening lags the
        // touch by a short interval.
        Engine.Run(0.06f);
        Assert.False(gate.DoorStatus());
        Engine.Run(0.1f);
        Assert.True(gate.DoorStatus());
        Assert.Equal(1f, open.speed);
        Assert.True(animation.isPlaying);
        Assert.True(source.isPlaying);

        // Back on before the delay is over: the gate stays open, with no sound.
        source.Stop();
        Engine.Leave(player, gate.gameObject);
        Engine.Run(0.2f);
        Engine.Touch(player, gate.gameObject);
        // The 0.2 s away is shorter than the 0.5 s delay, so the second touch keeps the gate open,
        // and since it never closed no sound plays.
        Engine.Run(0.6f);
        Assert.False(source.isPlaying);
        Engine.Leave(player, gate.gameObject);
        // At 0.4 s after leaving, the gate is still inside the 0.5 s delay; by 0.6 s it has closed
        // by running the open clip at speed -1.
        Engine.Run(0.4f);
        Assert.True(gate.DoorStatus());
        Engine.Run(0.2f);
        Assert.False(gate.DoorStatus());
        Assert.Equal(-1f, open.speed);
        Assert.True(animation.isPlaying);
        Assert.True(source.isPlaying);

        Engine.Touch(Make("Past", tag: "PastPlayer"), gate.gameObject);
        Engine.Run(0.2f);
        Assert.True(gate.DoorStatus());
        // Moving the door off its starting x of 1 lets the F press prove the position is restored,
        // not only the animation stopped.
        gate.Door.transform.position = new Vector3(5, 0, 0);
        // F in a frame too short for a physics step.
        Engine.Press("f", 0.01f);
        Assert.False(gate.DoorStatus());
        Assert.False(animation.isPlaying);
        // The door is back at x = 1, where it stood on the first frame.
        Assert.Equal(1f, gate.Door.transform.position.x);
    }

    [Fact]
    public void DoorOpensBothLeavesWithAGreenLightAndResetsOnF()
    {
        var door = Make<Opendoor>("DoorButton");
        AudioSource source = door.gameObject.AddComponent<AudioSource>();
        GameObject frame = Make("Door");
        AudioSource doorSource = frame.AddComponent<AudioSource>();
        // Both leaves are children of the Door frame, whose own AudioSource is checked apart from
        // the button's.
        door.Left = Make("Left", frame);
        door.Right = Make("Right", frame);
        door.Left.transform.position = new Vector3(-1, 0, 0);
        AnimationState left = Engine.AddClip(door.Left.AddComponent<Animation>(), "Leftdooropen", 1f);
        AnimationState right = Engine.AddClip(door.Right.AddComponent<Animation>(), "Rightdooropen", 1f);
        door.lt = Make<Light>("Light");
        door.delay = 0.5f;
        GameObject player = Make("Player");
        Engine.Frame();
        // The light is red before any touch.
        Assert.Equal(Color.red, door.lt.color);

        Engine.Touch(player, door.gameObject);
        Engine.Run(0.2f);
        Assert.True(door.DoorStatus());
        Assert.Equal(Color.green, door.lt.color);
        // Opening plays both leaf clips forward at speed 1.
        Assert.Equal((1f, 1f), (left.speed, right.speed));
        Assert.True(door.Right.GetComponent<Animation>().isPlaying);
        Assert.True(doorSource.isPlaying);
        Assert.True(source.isPlaying);

        doorSource.Stop();
        Engine.Leave(player, door.gameObject);
        Engine.Run(0.2f);
        Engine.Touch(player, door.gameObject);
        Engine.Run(0.6f);
        Assert.False(doorSource.isPlaying);
        Engine.Leave(player, door.gameObject);
        // At 0.6 s after leaving, past the 0.5 s delay, both leaves run at -1 and the light is red
        // again.
        Engine.Run(0.6f);
        Assert.False(door.DoorStatus());
        Assert.Equal(Color.red, door.lt.color);
        Assert.Equal((-1f, -1f), (left.speed, right.speed));
        Assert.True(doorSource.isPlaying);

        Engine.Touch(Make("Past", tag: "PastPlayer"), door.gameObject);
        Engine.Run(0.2f);
        Assert.True(door.DoorStatus());
        // Moving Left and shrinking Right lets F show that both position and scale are restored.
        door.Left.transform.position = new Vector3(-3, 0, 0);
        door.Right.transform.localScale = new Vector3(0.1f, 1, 1);
        // F in a frame too short for a physics step.
        Engine.Press("f", 0.01f);
        Assert.False(door.DoorStatus());
        Assert.Equal(Color.red, door.lt.color);
        Assert.Equal(-1f, door.Left.transform.position.x);
        Assert.Equal(1f, door.Right.transform.localScale.x);
    }
}
