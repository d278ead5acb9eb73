using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests() => Scene.Clear();

    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static void Frame(bool down = false, bool up = false)
    {
        (Input.down, Input.up) = (down, up);
        Scene.Frame();
    }

    static LineRenderer Line() => GameObject.Find("Line(Clone)")?.GetComponent<LineRenderer>();

    static bool Tethered(GameObject player) => Line() != null | player.GetComponent<HingeJoint2D>() != null;

    static GameObject Swing(float x)
    {
        var camera = Make("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraManager>();
        Make("Line").AddComponent<LineRenderer>();
        var anchor = Make("Anchor", 2, 1);
        anchor.AddComponent<BoxCollider2D>();
        var player = Make("Player", x, 1);
        player.AddComponent<BoxCollider2D>();
        var ctrl = player.AddComponent<PlayerControllerVer>();
        (ctrl.targetPoints, ctrl.LinePrefab) = (new[] { anchor }, GameObject.Find("Line"));
        return player;
    }

    [Fact]
    public void PressTethersToAnOverlappedAnchorAndReleaseFrees()
    {
        var player = Swing(2.6f);
        Frame(down: true);
        var hinge = player.GetComponent<HingeJoint2D>();
        Assert.Equal((new Vector2(2 - 2.6f, 0), true, 300f, 300f), (hinge.anchor, hinge.useMotor, hinge.motor.maxMotorTorque, hinge.motor.motorSpeed));
        Assert.Equal(new Vector3(2, 1, -10), CameraManager.Instance.transform.position);

        player.transform.position = new Vector3(2.5f, 0, 0);
        Frame();
        Assert.Equal((new Vector3(2, 1, 0), player.transform.position), (Line().GetPosition(0), Line().GetPosition(1)));
        Frame(up: true);
        Assert.False(Tethered(player));

        player.transform.position = new Vector3(3.01f, 1, 0);
        Frame(down: true);
        Assert.False(Tethered(player));
    }

    [Fact]
    public void AfterAWallHitAPressTethersNothing()
    {
        var player = Swing(2);
        player.SendMessage("OnTriggerEnter2D", Make("Floor").AddComponent<BoxCollider2D>());
        Frame(down: true);
        Assert.True(Tethered(player));
        Frame(up: true);

        var wall = Make("Wall");
        wall.tag = "Wall";
        player.SendMessage("OnTriggerEnter2D", wall.AddComponent<BoxCollider2D>());
        Frame(down: true);
        Assert.False(Tethered(player));
    }

    [Fact]
    public void StartPlayerHangsFromItsTargetAndIsPushedOnlyBelowIt()
    {
        Make("Line").AddComponent<LineRenderer>();
        var player = Make("StartPlayer", 1, 0);
        var body = player.AddComponent<Rigidbody2D>();
        body.velocity = new Vector2(3, 4);
        var image = Make("Image", 1, 0, player.transform).transform;
        var ctrl = player.AddComponent<PlayerStartCtrl>();
        (ctrl.target, ctrl.LinePrefab, ctrl.LineStartPos, ctrl.addForce) = (Make("Target", 0, 3), GameObject.Find("Line"), Make("Pos", 1, 0.5f, player.transform).transform, 10);
        Frame();
        Assert.Equal(new Vector2(-1, 3), player.GetComponent<HingeJoint2D>().anchor);
        Assert.Equal((new Vector3(0, 3, 0), new Vector3(1, 0.5f, 0)), (Line().GetPosition(0), Line().GetPosition(1)));
        Assert.Equal(18.43, image.rotation.eulerAngles.z, 2);
        Assert.Equal(new Vector2(3, 4), body.velocity);

        player.transform.position = new Vector3(0.05f, 0, 0);
        Frame();
        Assert.Equal(new Vector2(9, 12), body.velocity);
    }

    [Fact]
    public void AnchorPointsComeFromTheChildrenAndShowTheirState()
    {
        var points = Make("Points").transform;
        var first = Make("First", 0, 0, points);
        var point = first.AddComponent<Point>();
        var sprite = first.AddComponent<SpriteRenderer>();
        Assert.Equal(new[] { first, Make("Second", 3, 0, points) }, points.gameObject.AddComponent<PointManager>().points);
        Frame();
        Assert.Equal("Grey", sprite.sprite.name);
        point.SetConnect();
        Assert.Equal("Green", sprite.sprite.name);
        point.SetNext();
        Assert.Equal("Blue", sprite.sprite.name);
        point.SetDisConnect();
        Assert.Equal("Grey", sprite.sprite.name);
    }

    [Fact]
    public void LevelHudShowsLevelsProgressCompletionAndPause()
    {
        Make("GameManager").AddComponent<GameManager>().levelIndex = 5;
        var ui = Make("UIManager").AddComponent<UIManager>();
        (ui.levelSliderImg, ui.txtCurrent, ui.txtNext, ui.txtComplete, ui.pauseBox) =
            (Make("Slider").AddComponent<Image>(), Make("Current").AddComponent<Text>(), Make("Next").AddComponent<Text>(), Make("Complete").AddComponent<Text>(), Make("Pause"));
        ui.txtComplete.gameObject.SetActive(false);
        Frame();
        Assert.Equal(("4", "5"), (ui.txtCurrent.text, ui.txtNext.text));

        ui.SetLevelSliderImg(3, 4);
        for (int i = 0; i < 60; i++, Frame())
            if (i == 30) Assert.Equal(0.375, ui.levelSliderImg.fillAmount, 3);
        Assert.Equal(0.75, ui.levelSliderImg.fillAmount, 3);

        ui.ShowCompleteTxt();
        ui.SetPauseBox(true);
        Assert.True(ui.txtComplete.gameObject.activeSelf && ui.pauseBox.activeSelf);
        ui.SetPauseBox(false);
        Assert.False(ui.pauseBox.activeSelf);
    }

    static UIStart StartScreen()
    {
        Make("GameManager").AddComponent<GameManager>().levelIndex = 3;
        var ui = Make("UIStart").AddComponent<UIStart>();
        (ui.levelTxt, ui.defultTxtChinese, ui.defultTxtEnglish, ui.defultTxtJapanese) = (Make("Level").AddComponent<Text>(), "zh", "en", "ja");
        Frame();
        return ui;
    }

    [Fact]
    public void StartScreenShowsTheLevelAndSharesInTheDeviceLanguage()
    {
        var ui = StartScreen();
        Assert.Equal("2", ui.levelTxt.text);
        foreach (var (culture, text) in new[] { ("ja-JP", "ja"), ("zh-CN", "zh"), ("en-US", "en") })
        {
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            ui.OnShareButtonClick();
            Assert.Equal(text, ui.defultTxt);
        }
    }

    [Fact]
    public void RateButtonOpensRateUrlAndRankButtonAsksForTheLeaderboard()
    {
        var ui = StartScreen();
        ui.RateUrl = "https://rate.example";
        var output = new StringWriter();
        Console.SetOut(output);
        ui.OnRateButtonClick();
        ui.OnRankButtonClick();
        Assert.Equal("open https://rate.example\nleaderboard asked for\n", output.ToString());
    }
}
