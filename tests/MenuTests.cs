/*
 * Drives the menu scenes with text commands. It checks the "scene:", "sound:" and "ad:" lines that
 * Run returns, and components looked up by object name. Each test starts from the Scenes.Begin
 * call in the base constructor.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void NewGameOpensTheTutorialOnlyTheFirstTimeAndASecondPressDoesNothing()
    {
        Assert.Contains("scene: Static Tutorial", Run("click New Game", "wait 0.02"));
        var printed = Run("scene Main Menu", "click New Game", "click Scores", "wait 0.1");
        // Trim drops any trailing '\r'. Expecting exactly these two scene lines means the Scores
        // click after New Game opened no scene.
        Assert.Equal(new[] { "scene: Main Menu", "scene: Game" }, printed.Split('\n').Where(l => l.StartsWith("scene:")).Select(l => l.Trim()));
    }

    [Theory]
    [InlineData("Tutorial", "Static Tutorial")]
    [InlineData("Scores", "Scores")]
    public void MenuButtonsOpenTheirScenes(string button, string scene)
    {
        Assert.Contains("scene: " + scene, Run("click " + button, "wait 0.02"));
    }

    [Fact]
    public void MuteSilencesTheGameAcrossScenesUntilClickedAgain()
    {
        Run("wait 0.02", "click Mute", "wait 0.02");
        Assert.Equal("Muted", Find<Image>("Mute").sprite.name);
        Assert.True(AudioListener.pause);
        // Mute Status is 0 while muted and 1 while unmuted, which is the reverse of the sprite
        // names.
        Assert.Equal(0, PlayerPrefs.GetInt("Mute Status"));

        Assert.DoesNotContain("sound:", Run("scene Main Menu", "wait 0.1"));
        Assert.Equal("Muted", Find<Image>("Mute").sprite.name);

        Run("click Mute", "wait 0.02");
        Assert.Equal("Unmuted", Find<Image>("Mute").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("Mute Status"));
        Assert.Contains("sound: Paper Sound", Run("scene Main Menu", "wait 0.02"));
    }

    [Fact]
    public void MenuPlaysThePaperSoundAndTheItemsBob()
    {
        Assert.Contains("sound: Paper Sound", Run("wait 0.02"));
        // Sixteen samples taken half a second apart give fifteen steps, and the items must both
        // rise and fall by more than one unit between samples.
        var heights = Enumerable.Range(0, 16).Select(_ => { Run("wait 0.5"); return Find<Transform>("Floating Plane").position.y; }).ToList();
        var steps = heights.Zip(heights.Skip(1), (a, b) => b - a).ToList();
        Assert.Contains(steps, step => step > 1);
        Assert.Contains(steps, step => step < -1);
    }

    [Fact]
    public void TheAdBannerShowsOnTheMenuAndIsDisposedWhenItIsLeft()
    {
        // With no commands, Run returns what the menu printed while loading in the constructor.
        Assert.Contains("ad: banner YOUR_PLACEMENT_ID shown at y 1920", Run());
        Assert.Contains("ad: banner YOUR_PLACEMENT_ID disposed", Run("click Scores", "wait 0.02"));
    }
}
