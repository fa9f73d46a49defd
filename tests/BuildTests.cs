using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BuildTests
{
    [Fact]
    public void BlinkButtonTurnsItsImageFromBlackTowardsGreenWhileStartBlinkIsSet()
    {
        EngineHost.DestroyScene(keepNone: true);
        var glow = new GameObject("glow");
        var image = glow.AddComponent<Image>();
        var blink = glow.AddComponent<blinkButton>();
        EngineHost.Frame();
        Assert.Same(image, blink.image);
        Assert.Equal(new Color(1, 1, 1), image.color);

        blink.startBlink = true;
        for (int i = 0; i < 5; i++)
        {
            System.Threading.Thread.Sleep(20);
            EngineHost.Frame();
        }
        Assert.Equal(0, image.color.r);
        Assert.Equal(0, image.color.b);
        Assert.InRange(image.color.g, 0.001f, 1);
    }
}
