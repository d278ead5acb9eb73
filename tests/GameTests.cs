using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a fresh scene at level
    /// 5.
    /// </summary>
    public GameTests() => Host.Build(5);

    static void Run(params string[] lines) => Array.ForEach(lines, Host.Run);

    /// <summary>
    /// Clones get the template's name plus (Clone), as the stub's Instantiate names them.
    /// </summary>
    static LineRenderer Line(string name = "Line") => GameObject.Find(name + "(Clone)")?.GetComponent<LineRenderer>();

    static bool Tethered() => Line() != null || Host.player.GetComponent<HingeJoint2D>() != null;

    [Fact]
    public void PressTethersToAnOverlappedAnchorAndReleaseFrees()
    {
        // Point2 sits at x 3; the test expects a tether 0.6 away from it and none at 1.01.
        Run("move Player 3.6 0", "press");
        var hinge = Host.player.GetComponent<HingeJoint2D>();
        // The expected hinge anchor is Point2 minus the player, (3 - 3.6, 0).
        Assert.Equal((new Vector2(3 - 3.6f, 0), true, 300f, 300f), (hinge.anchor, hinge.useMotor, hinge.motor.maxMotorTorque, hinge.motor.motorSpeed));
        Assert.Equal(new Vector3(3, 0, -10), Host.camera.position);
        Run("move Player 3.5 -1");
        Assert.Equal((new Vector3(3, 0, 0), new Vector3(3.5f, -1, 0)), (Line().GetPosition(0), Line().GetPosition(1)));
        Run("release");
        Assert.False(Tethered());
        Run("move Player 4.01 0", "press");
        Assert.False(Tethered());
    }

    [Fact]
    public void AfterAWallHitAPressTethersNothing()
    {
        // The trigger is sent with Point2's collider directly, without moving the player.
        Host.player.SendMessage("OnTriggerEnter2D", Host.anchors[1].GetComponent<BoxCollider2D>());
        Run("press");
        Assert.True(Tethered());
        Run("release", "wall", "press");
        Assert.False(Tethered());
    }

    [Fact]
    public void StartPlayerHangsFromItsTargetAndIsPushedOncePerPass()
    {
        Run("");
        // The expected anchor is Target at the origin minus StartPlayer at (1, -3).
        Assert.Equal(new Vector2(-1, 3), Host.body.GetComponent<HingeJoint2D>().anchor);
        Assert.Equal((new Vector3(0, 0, 0), new Vector3(1, -2.5f, 0)), (Line("StartLine").GetPosition(0), Line("StartLine").GetPosition(1)));
        // 18.43 degrees is atan(1/3), the angle between the vertical and the line from (1, -3) to
        // the origin.
        Assert.Equal(18.43, Host.image.rotation.eulerAngles.z, 2);
        Assert.Equal(new Vector2(2, 0), Host.body.velocity);
        Run("move StartPlayer 0.05 -3", "");
        // The velocity is expected to rise by 1, the addForce set in Build, since the stub's
        // AddForce divides by mass 1.
        Assert.Equal(new Vector2(3, 0), Host.body.velocity);
    }

    [Fact]
    public void AnchorPointsComeFromTheChildrenAndShowTheirState()
    {
        Assert.Equal(new[] { "Point1", "Point2", "Point3" }, Host.anchors.Select(a => a.name));
        string Sprite(string line)
        {
            Run(line);
            return Host.anchors[1].GetComponent<SpriteRenderer>().sprite.name;
        }
        // Each call runs one more frame before reading Point2's sprite.
        Assert.Equal(("Grey", "Green", "Blue", "Grey"), (Sprite(""), Sprite("Point2 SetConnect"), Sprite("Point2 SetNext"), Sprite("Point2 SetDisConnect")));
    }

    [Fact]
    public void LevelHudShowsLevelsProgressCompletionAndPause()
    {
        Run("");
        var hud = Host.hud;
        Assert.Equal(("4", "5"), (hud.txtCurrent.text, hud.txtNext.text));
        hud.SetLevelSliderImg(3, 4);
        // The check runs after 30 frames of 1/60 s, which is half a second, where the stub's
        // linear fill from 0 is expected to reach half of 0.75.
        for (int i = 0; i < 60; i++, Run(""))
            if (i == 30) Assert.Equal(0.375, hud.levelSliderImg.fillAmount, 3);
        Assert.Equal(0.75, hud.levelSliderImg.fillAmount, 3);
        hud.ShowCompleteTxt();
        hud.SetPauseBox(true);
        Assert.True(hud.txtComplete.gameObject.activeSelf && hud.pauseBox.activeSelf);
        hud.SetPauseBox(false);
        Assert.False(hud.pauseBox.activeSelf);
    }

    [Fact]
    public void StartScreenShowsTheLevelAndSharesInTheDeviceLanguage()
    {
        Run("");
        var ui = Host.start;
        Assert.Equal("4", ui.levelTxt.text);
        // The stub maps ja-JP to Japanese, zh-CN through its parent culture zh-Hans to Chinese
        // Simplified, and en-US to English.
        foreach (var (culture, text) in new[] { ("ja-JP", ui.defultTxtJapanese), ("zh-CN", ui.defultTxtChinese), ("en-US", ui.defultTxtEnglish) })
        {
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            ui.OnShareButtonClick();
            Assert.Equal(text, ui.defultTxt);
        }
    }

    [Fact]
    public void RateButtonOpensRateUrlAndRankButtonAsksForTheLeaderboard()
    {
        var output = new StringWriter();
        // Console output is captured so the two stub messages can be compared.
        Console.SetOut(output);
        Host.start.OnRateButtonClick();
        Host.start.OnRankButtonClick();
        Assert.Equal($"open {Host.start.RateUrl}\nleaderboard asked for\n", output.ToString());
    }
}
