/*
 * Runs each level's narrator against the shared HUD. Each narrator starts its first clip with
 * timed subtitles that advance. Escape pauses the clip, and a second Escape or resumeButtonPressed
 * resumes it. When done, the narrator clears the text and hides the background. Some start a
 * second sequence once on a trigger: the first F for Tutorial2 and Pad2, the player's first
 * landing on the platform for Move2, and for Switch1 the first F and then the fifth loop. The
 * MechController's subtitlesDisabled flag keeps the background hidden whatever sequence plays.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class NarrationTests : SceneTest
{
    private readonly Hud hud;

    public NarrationTests()
    {
        // xUnit builds a new instance per test, so each test gets its own HUD, and the narrator's
        // fields point at it.
        hud = MakeHud();
    }

    // A narrator sharing the HUD's subtitle, background and loop count, as the levels wire it.
    private MonoBehaviour MakeNarrator(Type type)
    {
        GameObject obj = Make("Narrator");
        obj.AddComponent<AudioSource>();
        // AddComponent<T> is generic, so reflection builds the call for the Type that the
        // InlineData supplies.
        var voice = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(obj, null);
        Engine.SetField(voice, "background", hud.subtitleBackground);
        Engine.SetField(voice, "subtitleText", hud.subtitle);
        Engine.SetField(voice, "mechController", hud.controller);
        // Switch1 also gets the loop count text, and Move2 gets a platform the tests later touch
        // with the player.
        if (voice is Switch1Voice switch1)
            switch1.iterCountText = hud.iterCount;
        if (voice is Move2Voice move2)
            move2.platform = MakePlatform(PlatformScript.Direction.Right).gameObject;
        return voice;
    }

    [Theory]
    [InlineData(typeof(Tutorial1Voice), "Onto the real tests!")]
    [InlineData(typeof(Tutorial2Voice), "Kinda cramped quarters, sorry about that.")]
    [InlineData(typeof(pad1Voice), "Alright")]
    [InlineData(typeof(Pad2Voice), "Yeesh, I've heard of renting server space")]
    [InlineData(typeof(Move2Voice), "So, you might notice this one's a little different.")]
    [InlineData(typeof(Switch1Voice), "Alright, this one's a really big level.")]
    public void PlaysTheFirstClipWithTimedSubtitlesThenClears(Type type, string firstLine)
    {
        MonoBehaviour voice = MakeNarrator(type);
        AudioSource source = voice.GetComponent<AudioSource>();
        Engine.Frame();
        Assert.Equal(firstLine, hud.subtitle.text);
        Assert.True(hud.subtitleBackground.activeSelf);
        Assert.True(source.isPlaying);
        // After 3 s the first line has moved on to a later one but has not yet cleared.
        Engine.Run(3f);
        Assert.NotEqual(firstLine, hud.subtitle.text);
        Assert.NotEqual("", hud.subtitle.text);

        Engine.Press("escape");
        Assert.False(source.isPlaying);
        Engine.Press("escape");
        Assert.True(source.isPlaying);
        Engine.Press("escape");
        // IgnoreCase lets the lookup match the method name regardless of capitalisation.
        type.GetMethod("resumeButtonPressed", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).Invoke(voice, null);
        Assert.True(source.isPlaying);

        // 30 s is long enough for each first sequence to finish and clear.
        Engine.Run(30f);
        Assert.Equal("", hud.subtitle.text);
        Assert.False(hud.subtitleBackground.activeSelf);
    }

    [Theory]
    [InlineData(typeof(Tutorial1Voice))]
    [InlineData(typeof(Tutorial2Voice))]
    [InlineData(typeof(pad1Voice))]
    [InlineData(typeof(Pad2Voice))]
    [InlineData(typeof(Move2Voice))]
    [InlineData(typeof(Switch1Voice))]
    public void WithSubtitlesDisabledAtStartTheBackgroundStaysHidden(Type type)
    {
        MakeNarrator(type);
        // Set before the first frame, so the first clip still writes its text but the background
        // never shows.
        hud.controller.subtitlesDisabled = true;
        Engine.Frame();
        Assert.NotEqual("", hud.subtitle.text);
        Assert.False(hud.subtitleBackground.activeSelf);
    }

    [Theory]
    [InlineData(typeof(Tutorial2Voice), "Just make sure to not be seen by your duckelganger!")]
    [InlineData(typeof(Pad2Voice), "While you’re waiting on your ducklegangers")]
    public void FirstFSwitchesOnceToSequenceTwo(Type type, string secondSequence)
    {
        MakeNarrator(type);
        Engine.Frame();
        // Subtitles off: the new sequence leaves the background hidden.
        Engine.Press("t");
        // Because of the T press, F shows sequence two's first line with the background still
        // hidden.
        Engine.Press("f");
        Assert.Equal(secondSequence, hud.subtitle.text);
        Assert.False(hud.subtitleBackground.activeSelf);

        Engine.Run(3.5f);
        string later = hud.subtitle.text;
        Assert.NotEqual(secondSequence, later);
        // A later F does not restart sequence two.
        Engine.Press("f");
        Assert.Equal(later, hud.subtitle.text);
    }

    [Fact]
    public void Move2SwitchesOnceWhenThePlayerFirstLandsOnThePlatform()
    {
        var voice = (Move2Voice)MakeNarrator(typeof(Move2Voice));
        GameObject player = Make("Player", tag: "Player");
        Engine.Frame();
        Engine.Touch(player, voice.platform);
        Engine.Frame();
        // The first landing starts the new sequence, and the background shows because subtitles
        // are on.
        Assert.Equal("Man, this sure is intense.", hud.subtitle.text);
        Assert.True(hud.subtitleBackground.activeSelf);

        Engine.Leave(player, voice.platform);
        Engine.Run(2f);
        string later = hud.subtitle.text;
        // Landing a second time leaves the current line alone.
        Engine.Touch(player, voice.platform);
        Engine.Frame();
        Assert.Equal(later, hud.subtitle.text);
    }

    [Fact]
    public void Switch1PlaysSequenceFourOnFirstFAndFiveOnTheFifthLoop()
    {
        MakeNarrator(typeof(Switch1Voice));
        Engine.Frame();
        Engine.Press("f");
        // The first F starts sequence four.
        Assert.Equal("Thankfully,", hud.subtitle.text);

        Engine.Run(1.5f);
        string later = hud.subtitle.text;
        // Loops 2 to 4 leave sequence four playing.
        for (int loop = 2; loop <= 4; loop++)
            Engine.Press("f");
        Assert.Equal(later, hud.subtitle.text);

        Engine.Press("f");
        Engine.Frame();
        Assert.Equal("5", hud.iterCount.text);
        // The fifth F sets the count to 5 and starts sequence five.
        Assert.Equal("Oh, look at you,", hud.subtitle.text);

        Engine.Run(1.5f);
        later = hud.subtitle.text;
        // A sixth loop does not restart sequence five.
        Engine.Press("f");
        Engine.Frame();
        Assert.Equal(later, hud.subtitle.text);
    }
}
