/*
 * Checks that a Button swaps its renderer between the red and green materials and reports
 * pressCheck while a Player- or PastPlayer-tagged object touches it, but not while an untagged one
 * does. Checks that ButtonTrigger raises Level1Buttons through EventManager once all three buttons
 * are down, and only once. Checks that EventManager calls and removes listeners by name, and that
 * a new scene's manager starts with no listeners.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class ButtonTests : SceneTest
{
    /// <summary>
    /// Returns the grandchild renderer under polySurface1, whose material the asserts read to see
    /// the press.
    /// </summary>
    private static MeshRenderer MakeButton(string name, out Button button)
    {
        button = Make<Button>(name);
        button.pressRed = red;
        button.pressGreen = green;
        return Make<MeshRenderer>("polySurface3", Make("polySurface1", button.gameObject));
    }

    [Fact]
    public void PlayerOrPastPlayerPressesItWhileTouching()
    {
        MeshRenderer look = MakeButton("Button0", out Button button);
        GameObject player = Make("Player", tag: "Player"), past = Make("Past", tag: "PastPlayer");
        // Touches are delivered only to started behaviours, so this frame must come before any
        // Touch.
        Engine.Frame();
        Assert.Same(red, look.material);

        // The crate has the default tag, so the button stays red and unpressed.
        Engine.Touch(Make("Crate"), button.gameObject);
        Assert.Same(red, look.material);
        Assert.False(button.pressCheck());

        Engine.Touch(player, button.gameObject);
        Assert.Same(green, look.material);
        Assert.True(button.pressCheck());
        Engine.Leave(player, button.gameObject);
        Assert.Same(red, look.material);
        Assert.False(button.pressCheck());

        Engine.Touch(past, button.gameObject);
        Assert.True(button.pressCheck());
    }

    [Fact]
    public void ThreePressedButtonsTriggerLevel1ButtonsOnce()
    {
        Make<EventManager>("EventManager");
        var trigger = Make<ButtonTrigger>("ButtonTrigger");
        var buttons = new Button[3];
        for (int i = 0; i < 3; i++)
            MakeButton("Button" + i, out buttons[i]);
        (trigger.Button0, trigger.Button1, trigger.Button2) = (buttons[0].gameObject, buttons[1].gameObject, buttons[2].gameObject);
        GameObject player = Make("Player", tag: "Player");
        int fired = 0;
        EventManager.StartListening("Level1Buttons", () => fired++);
        Engine.Frame();

        Engine.Touch(player, buttons[0].gameObject);
        Engine.Touch(Make("Past", tag: "PastPlayer"), buttons[1].gameObject);
        // With two of the three buttons down, the event must not fire.
        Engine.Frame();
        Assert.Equal(0, fired);

        Engine.Touch(Make("Past", tag: "PastPlayer"), buttons[2].gameObject);
        Engine.Frame();
        Assert.Equal(1, fired);

        // Releasing and pressing again, then running 25 frames, leaves the count at 1, so the
        // event fires once and not on every frame or every fresh press.
        Engine.Leave(player, buttons[0].gameObject);
        Engine.Frame();
        Engine.Touch(player, buttons[0].gameObject);
        Engine.Run(0.5f);
        Assert.Equal(1, fired);
    }

    [Fact]
    public void EventManagerCallsTheListenersOfAName()
    {
        Make<EventManager>("EventManager");
        int a = 0, b = 0;
        UnityAction first = () => a++, second = () => b++;
        EventManager.StartListening("Open", first);
        EventManager.StartListening("Open", second);
        EventManager.TriggerEvent("Open");
        Assert.Equal((1, 1), (a, b));

        EventManager.StopListening("Open", second);
        EventManager.TriggerEvent("Open");
        EventManager.TriggerEvent("Nobody");
        Assert.Equal((2, 1), (a, b));

        // The manager is the one in the scene: a new scene's has none of the old listeners.
        Engine.NewScene();
        Make<EventManager>("EventManager");
        EventManager.TriggerEvent("Open");
        Assert.Equal((2, 1), (a, b));
    }
}
