using UnityEngine;
using Xunit;

public class PlatformTests : SceneTest
{
    private static PlatformScript MakePlatform(PlatformScript.Direction direction)
    {
        var platform = Make<PlatformScript>("Platform");
        platform.gameObject.AddComponent<AudioSource>();
        platform.currentDirection = direction;
        return platform;
    }

    [Fact]
    public void MovesWhileOnTurnsBackPastItsBoundAndResetsOnF()
    {
        PlatformScript platform = MakePlatform(PlatformScript.Direction.Right);
        platform.isOn = true;
        Engine.Run(0.5f);
        Assert.Equal(1f, platform.transform.position.x, 3);
        Assert.True(platform.GetComponent<AudioSource>().isPlaying);

        // 2 units a second up to the bound of 2, then back.
        Engine.Run(1f);
        Assert.Equal(PlatformScript.Direction.Left, platform.currentDirection);
        Assert.InRange(platform.transform.position.x, 1f, 1.1f);

        platform.isOn = false;
        float x = platform.transform.position.x;
        Engine.Run(0.5f);
        Assert.Equal(x, platform.transform.position.x);
        Assert.False(platform.GetComponent<AudioSource>().isPlaying);

        Engine.Press("f");
        Assert.Equal(0f, platform.transform.position.x);
        Assert.Equal(PlatformScript.Direction.Right, platform.currentDirection);
    }
}
