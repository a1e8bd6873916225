using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
    public GameTests() => Run("scene Game");

    static Transform Plane => Find<Transform>("Paper Airplane");

    /// <summary>Drops an object as CollisionObjects builds it, at the plane's place plus a height.</summary>
    static GameObject Drop<T>(string name, float above, float width, float height) where T : MonoBehaviour
    {
        var drop = new GameObject { name = name };
        drop.AddComponent<Image>();
        drop.transform.SetParent(Find<Transform>("Obstacles"));
        ((RectTransform)drop.transform).sizeDelta = new Vector2(width, height);
        drop.transform.position = Plane.position + new Vector3(0, above);
        drop.AddComponent<T>();
        return drop;
    }

    [Fact]
    public void TheCountdownShowsTwoOneGoEachSlidingInFromTheLeftThenSlidesOut()
    {
        Assert.Contains("sound: Countdown", Run("wait 0.02"));
        var frames = new List<(string sprite, float x)>();
        for (var i = 0; i < 160; i++)
        {
            Run("wait 0.02");
            frames.Add((Find<Image>("Countdown").sprite.name, Find<Transform>("Countdown").position.x));
        }
        Assert.Equal(new[] { "three", "two", "one", "go" }, frames.Select(f => f.sprite).Distinct());
        foreach (var sprite in new[] { "two", "one", "go" })
        {
            var shown = frames.Where(f => f.sprite == sprite).ToList();
            Assert.True(shown[0].x < 0);
            Assert.Contains(shown, f => System.Math.Abs(f.x - 540) < 0.1);
            if (sprite != "go") Assert.True(shown.Last().x > Screen.width);
        }
        Run("wait 1.4");
        Assert.True(Find<Transform>("Countdown").position.x > Screen.width);
    }

    [Fact]
    public void ThePlaneFliesTurnsMirroredAtEachEdgeScoresAndCarriesTheShield()
    {
        GameObject.Find("Obstacles").SetActive(false);
        Run("wait 20.5");
        Assert.Equal(-1, Plane.localScale.x);
        Assert.True(Plane.position.x > Screen.width / 2);
        Assert.Equal("4", Find<Text>("Score").text);
        Run("wait 11");
        Assert.Equal(1, Plane.localScale.x);
        Assert.True(Plane.position.x < Screen.width / 2);
        Assert.Equal(Plane.position.x, Find<Transform>("Shield").position.x);
    }

    [Fact]
    public void ATapAfterTheCountdownPushesThePlaneFurther()
    {
        Run("wait 3.5");
        var start = Plane.position.x;
        Assert.Contains("sound: Wind Blow", Run("tap", "wait 1"));
        // Without the tap it moves 50 steps of (1080 - 100) / 550 pixels.
        Assert.True(start - Plane.position.x > 1.5f * 50 * (Screen.width - 100) / 550f);
    }

    [Fact]
    public void TapsBeforeThreeSecondsOrPastTenBoostsDoNothing()
    {
        Assert.DoesNotContain("Wind Blow", Run("wait 1", "tap", "wait 1.5", "tap", "wait 0.5"));
        var printed = Run(Enumerable.Repeat(new[] { "tap", "wait 0.02" }, 12).SelectMany(c => c).ToArray());
        Assert.Equal(10, printed.Split('\n').Count(l => l == "sound: Wind Blow"));
    }

    [Fact]
    public void RowsOfTwoDropsFallFromAboveTheScreenAndAreRemovedBelowIt()
    {
        Run("wait 0.02");
        Plane.gameObject.SetActive(false);
        Run("wait 2.1");
        var row = Find<Transform>("Obstacles").children.Select(c => c.gameObject).ToList();
        Assert.Equal(2, row.Count);
        Assert.All(row, d => Assert.Equal("Rain Drop", d.name));
        Assert.All(row, d => Assert.True(d.transform.position.y > Screen.height));
        Assert.True(System.Math.Abs(row[0].transform.position.x - row[1].transform.position.x) >= 67.5f);
        Run("wait 3.5");
        Assert.Equal(4, Find<Transform>("Obstacles").children.Count(c => c.name == "Rain Drop"));
        Assert.True(row[0].transform.position.y < Screen.height);
        Run("wait 6");
        Assert.All(row, d => Assert.False(d));
    }

    /// <summary>How many shield pickups fall within that many seconds.</summary>
    int ShieldPickups(int seconds)
    {
        var seen = new HashSet<GameObject>();
        for (var t = 0; t < seconds; t++)
        {
            Run("wait 1");
            seen.UnionWith(Player.s.objects.Where(o => o.GetComponent<ShieldBoost>()));
        }
        return seen.Count;
    }

    [Fact]
    public void NoSecondShieldPickupFallsWhileOneIsOnScreenOrTheShieldIsOn()
    {
        Run("wait 0.02");
        Plane.gameObject.SetActive(false);
        Assert.True(ShieldPickups(150) > 0);
        Run("wait 20");
        Assert.Null(GameObject.Find("Shield Powerup"));

        var onScreen = new GameObject { name = "Shield Powerup" };
        Assert.Equal(0, ShieldPickups(300));
        Object.Destroy(onScreen);
        Find<ShieldObject>("Shield").turnOnShield();
        Find<Transform>("Shield").position = new Vector3(-1000, 0);
        Assert.Equal(0, ShieldPickups(300));
    }

    [Fact]
    public void PickupsTouchingThePlaneScoreOrTurnTheShieldOn()
    {
        Run("wait 3.5");
        var score = Drop<ScoreBoost>("Score Powerup", 0, 50, 50);
        Assert.Contains("sound: Powerup Gained", Run("wait 0.04"));
        Assert.False(score);
        Assert.Equal("4", Find<Text>("Score").text);

        var shield = Drop<ShieldBoost>("Shield Powerup", 0, 50, 50);
        Assert.Contains("sound: Powerup Gained", Run("wait 0.04"));
        Assert.False(shield);
        Assert.True(Find<ShieldObject>("Shield").shieldIsActive);
        Assert.True(Find<Image>("Shield").enabled);
    }

    [Fact]
    public void AnActiveShieldTakesTheFirstDropAndTurnsOff()
    {
        Run("wait 3.5");
        Find<ShieldObject>("Shield").turnOnShield();
        // Within the shield's reach but not yet the plane's.
        var drop = Drop<ScrollSpeed>("Rain Drop", 120, 67, 112);
        Assert.Contains("sound: Powerup Lost", Run("wait 0.04"));
        Assert.False(drop);
        Assert.False(Find<ShieldObject>("Shield").shieldIsActive);
        Run("wait 1");
        Assert.Equal("", Find<Text>("Game Over").text);
    }

    [Fact]
    public void ADropOnThePlaneEndsTheGame()
    {
        Run("wait 7.5");
        Drop<ScrollSpeed>("Rain Drop", 0, 67, 112);
        Assert.Contains("sound: Game Over", Run("wait 0.04"));
        Assert.Equal("Game Over!", Find<Text>("Game Over").text);
        Assert.Equal(1, PlayerPrefs.GetInt("Score"));
        var height = Plane.position.y;
        // What the falling plane touches then is left alone.
        var pickup = Drop<ScoreBoost>("Score Powerup", 0, 50, 50);
        Drop<ScrollSpeed>("Rain Drop", 0, 67, 112);
        Assert.DoesNotContain("sound:", Run("wait 0.1"));
        Assert.True(pickup);
        Assert.DoesNotContain("scene:", Run("wait 2.8"));
        Assert.True(Plane.position.y < height);
        Assert.Contains("scene: Game Over", Run("wait 0.2"));
    }

    [Fact]
    public void TheCloudLayersScrollDownAndTheLowerWrapsToTheTop()
    {
        Run("wait 3");
        float middle = Find<Transform>("Parallax Clouds Mid").position.y, high = Find<Transform>("Parallax Clouds High").position.y;
        Assert.True(middle < -5);
        Assert.Equal(10, high - middle, 3);
        Run("wait 2");
        Assert.True(Find<Transform>("Parallax Clouds Mid").position.y > Find<Transform>("Parallax Clouds High").position.y);
    }
}
