/*
 * Walks the tutorial slides by tapping and answers the Pay scene for a typed product. It reads
 * printed lines and the sprite name of the slide image.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialAndPayTests : SceneTest
{
    [Fact]
    public void EachTapAfterABoostEndsTurnsTheSlideAndTheThirdOpensTheGame()
    {
        Run("click Tutorial", "wait 0.02");
        var start = Find<Transform>("Paper Airplane").position.x;
        Run("wait 0.5");
        Assert.NotEqual(start, Find<Transform>("Paper Airplane").position.x);

        Assert.Contains("sound: Wind Blow", Run("tap", "wait 1"));
        // A tap one second after the previous one plays no wind sound. The slide turns to Slide 2
        // only during the later two-second wait.
        Assert.DoesNotContain("Wind Blow", Run("tap", "wait 0.5"));
        Assert.Equal("Slide 1", Find<Image>("Tutorial Slide").sprite.name);
        Run("wait 2");
        Assert.Equal("Slide 2", Find<Image>("Tutorial Slide").sprite.name);

        Assert.Contains("sound: Wind Blow", Run("tap", "wait 3.5"));
        Assert.Equal("Slide 3", Find<Image>("Tutorial Slide").sprite.name);
        Assert.Contains("scene: Game", Run("tap", "wait 0.02"));
    }

    [Fact]
    public void PayIsAnsweredUnpaidForTheTypedProductOrAnEmptyOne()
    {
        Assert.Contains("Result: {\"cancelled\":true,\"product\":\"coins\",\"action\":\"purchaseitem\",\"quantity\":1}",
            Run("scene Pay", "type coins", "click Call Pay", "wait 0.02"));
        // With nothing typed, the answer still comes back, with an empty product string.
        Assert.Contains("\"product\":\"\"", Run("scene Pay", "click Call Pay", "wait 0.02"));
    }
}
