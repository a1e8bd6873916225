// The host's part: builds each scene's objects, as the engine would from the scene files, and feeds
// it the input that the commands name. Positions are screen pixels; "Canvas" is at the screen's centre.
using System;
using System.Globalization;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Starts the engine afresh with the scenes registered and "Main Menu" open.</summary>
    public static void Begin()
    {
        Player.Reset();
        Player.Register("Main Menu", MenuScene);
        Player.Register("Game", GameScene);
        Player.Register("Static Tutorial", TutorialScene);
        Player.Register("Pay", () => Make("Pay").AddComponent<Pay>());
        Player.Open("Main Menu");
    }

    /// <summary>Runs one command: wait S, tap, click NAME, type TEXT, scene NAME or show.</summary>
    public static void Command(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait": Player.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "tap": Player.Tap(); break;
            case "click": Player.Click(arg); break;
            case "type": Player.Type(arg); break;
            case "scene": Player.Open(arg); break;
            case "show": Player.Show(); break;
            case "": break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    static void MenuScene()
    {
        var canvas = CameraAndCanvas();
        var menu = Make("Menu").AddComponent<MainMenu>();
        Wire(Make("New Game", canvas, 0, 200, "New Game"), menu.newGame);
        Wire(Make("Tutorial", canvas, 0, 0, "Tutorial"), menu.viewTutorial);
        Wire(Make("Scores", canvas, 0, -200, "Scores"), menu.friendScores);
        var mute = Make("Mute", canvas, 440, 860, "Unmuted");
        var muteButton = mute.AddComponent<MuteButton>();
        (muteButton.unmutedImage, muteButton.mutedImage) = (mute.GetComponent<Image>().sprite, Sprite("Muted"));
        muteButton.muteButton = Wire(mute, muteButton.clickedMute);
        Make("Floating Plane", canvas, -300, 500, "Paper Airplane").AddComponent<FloatingMenuItem>();
        Make("Floating Cloud", canvas, 300, -500, "Cloud").AddComponent<FloatingMenuItem>();
        Make("Ad").AddComponent<AdScript>();
    }

    static void GameScene()
    {
        var canvas = CameraAndCanvas();
        var flight = Plane(canvas).AddComponent<PaperPlaneAnimation>();
        (flight.windBlowSoundEffect, flight.maxPlaneAngleFloating, flight.speedMultiplier) = (WindBlow(), 0.5f, 2);
        var shield = Make("Shield", canvas, 0, -700, "Shield", 160);
        shield.AddComponent<CircleCollider2D>().radius = 80;
        shield.AddComponent<ShieldObject>();
        Make("Score", canvas, 0, 850).AddComponent<Text>();
        Make("Game Over", canvas, 0, 200).AddComponent<Text>();
        var countdown = Make("Countdown", canvas, 0, 0, "three").AddComponent<Gameplay>();
        (countdown.two, countdown.one, countdown.go) = (Sprite("two"), Sprite("one"), Sprite("go"));
        var obstacles = Make("Obstacles", canvas).AddComponent<CollisionObjects>();
        (obstacles.rainDropSprite, obstacles.rockDropSprite) = (Sprite("Rain Drop"), Sprite("Rock Drop"));
        (obstacles.scoreBoostSprite, obstacles.shieldBoostSprite) = (Sprite("Score Boost"), Sprite("Shield Boost"));
        Make("Parallax Clouds Mid", null, 0, 0, "Clouds");
        Make("Parallax Clouds High", null, 0, 10, "Clouds");
        Make("Clouds").AddComponent<ScrollingClouds>();
    }

    static void TutorialScene()
    {
        var canvas = CameraAndCanvas();
        Make("Tutorial Slide", canvas, 0, 300, "Slide 1", 600);
        var flight = Plane(canvas).AddComponent<PaperPlaneAnimationTutorial>();
        (flight.secondSprite, flight.thirdSprite, flight.windBlowSoundEffect) = (Sprite("Slide 2"), Sprite("Slide 3"), WindBlow());
        (flight.maxPlaneAngleFloating, flight.speedMultiplier) = (0.5f, 2);
    }

    static Transform CameraAndCanvas()
    {
        var camera = Make("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        var canvas = Make("Canvas", null, Screen.width / 2f, Screen.height / 2f);
        canvas.AddComponent<Canvas>();
        return canvas.transform;
    }

    static GameObject Plane(Transform canvas)
    {
        var plane = Make("Paper Airplane", canvas, 0, -700, "Paper Airplane");
        plane.AddComponent<CircleCollider2D>().radius = 40;
        return plane;
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string sprite = null, float size = 100)
    {
        var o = new GameObject { name = name };
        o.transform.SetParent(parent);
        o.transform.localPosition = new Vector3(x, y);
        ((RectTransform)o.transform).sizeDelta = new Vector2(size, size);
        if (sprite != null) o.AddComponent<Image>().sprite = Sprite(sprite);
        return o;
    }

    static Button Wire(GameObject o, Action click)
    {
        var button = o.AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    static Sprite Sprite(string name) => new Sprite { name = name };
    static AudioClip WindBlow() => new AudioClip { name = "Wind Blow" };
}
