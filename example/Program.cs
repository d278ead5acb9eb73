// Plays Unity's part: builds the scenes' objects, then runs a frame for each line of standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// With no argument the level index is 1; int.Parse throws on a non-numeric first argument.
Host.Build(args.Length > 0 ? int.Parse(args[0]) : 1);
// Each input line gives one frame and one state report, until ReadLine returns null at end of
// input.
for (string line; (line = Console.ReadLine()) != null;)
{
    Host.Run(line);
    Console.WriteLine(Host.State());
}

public static class Host
{
    public static Transform camera, image;
    public static GameObject[] anchors;
    public static GameObject player;
    public static BoxCollider2D wall;
    public static UIManager hud;
    public static UIStart start;
    public static Rigidbody2D body;

    public static void Build(int levelIndex)
    {
        // Each test rebuilds the scene, and GameObject.Find returns the first match, so without
        // clearing, lookups would hit objects left from an earlier build.
        Scene.Clear();
        Add<GameManager>("GameManager").levelIndex = levelIndex;
        camera = Add<CameraManager>("Camera").transform;
        camera.position = new Vector3(0, 0, -10);
        var points = Make("Points");
        for (int i = 1; i <= 3; i++)
        {
            // Point1, Point2 and Point3 land at x 0, 3 and 6 under Points.
            var point = Make("Point" + i, i * 3 - 3, 0, points.transform);
            point.AddComponent<Point>();
            point.AddComponent<SpriteRenderer>();
            point.AddComponent<BoxCollider2D>();
        }
        // The array is read right after AddComponent, which here has already run the component's
        // Awake, so the points must exist first.
        anchors = points.AddComponent<PointManager>().points;
        player = Add<BoxCollider2D>("Player").gameObject;
        // State and the tests look for a copy named Line(Clone), not for this Line object.
        var ctrl = player.AddComponent<PlayerControllerVer>();
        (ctrl.targetPoints, ctrl.LinePrefab) = (anchors, Add<LineRenderer>("Line").gameObject);
        wall = Add<BoxCollider2D>("Wall");
        wall.gameObject.tag = "Wall";
        hud = Add<UIManager>("UIManager");
        (hud.levelSliderImg, hud.txtCurrent, hud.txtNext, hud.txtComplete, hud.pauseBox) = (Add<Image>("Slider"), Add<Text>("Current"), Add<Text>("Next"), Add<Text>("Complete"), Make("PauseBox"));
        // Both start hidden, so State reports false until something activates them.
        hud.txtComplete.gameObject.SetActive(false);
        hud.pauseBox.SetActive(false);
        start = Add<UIStart>("UIStart");
        (start.levelTxt, start.defultTxtEnglish, start.defultTxtChinese, start.defultTxtJapanese, start.ShareUrl, start.RateUrl) =
            (Add<Text>("Level"), "Swing!", "摆荡吧！", "スイング！", "https://example.com/share", "https://example.com/rate");
        // StartPlayer starts at (1, -3) moving right at 2; Image and LineStartPos are its
        // children.
        body = Make("StartPlayer", 1, -3).AddComponent<Rigidbody2D>();
        body.velocity = new Vector2(2, 0);
        image = Make("Image", 1, -3, body.transform).transform;
        var swing = body.gameObject.AddComponent<PlayerStartCtrl>();
        (swing.target, swing.LinePrefab, swing.LineStartPos, swing.addForce) =
            (Make("Target"), Add<LineRenderer>("StartLine").gameObject, Make("LineStartPos", 1, -2.5f, body.transform).transform, 1);
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so an empty line gives no words and only advances a frame.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // With two or more words, this is the object named by the second word for move and by the
        // first word otherwise, as in Point2 SetConnect; it is null if no object has that name.
        var named = w.Length > 1 ? GameObject.Find(w[w[0] == "move" ? 1 : 0]) : null;
        // Frame clears these flags after Update, so a press lasts one frame.
        if (line == "press") Input.down = true;
        else if (line == "release") Input.up = true;
        else if (line == "wall") player.SendMessage("OnTriggerEnter2D", wall);
        else if (w.Length == 4 && w[0] == "move" && named != null) named.transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), 0);
        else if (w.Length > 0 && (named == null || !Call(named.GetComponents<Component>(), w))) Console.WriteLine("unknown: " + line);
        Scene.Frame();
    }

    public static string State()
    {
        var hinge = player.GetComponent<HingeJoint2D>();
        var line = GameObject.Find("Line(Clone)")?.GetComponent<LineRenderer>();
        return $"player {player.transform.position} hinge {(hinge == null ? "none" : $"{hinge.anchor} {hinge.motor.motorSpeed}/{hinge.motor.maxMotorTorque}")} line {(line == null ? "none" : $"{line.GetPosition(0)} {line.GetPosition(1)}")} camera {camera.position} {string.Join(" ", anchors.Select(a => a.GetComponent<SpriteRenderer>().sprite.name))}\n" +
            $"  level {hud.txtCurrent.text} {hud.txtNext.text} {start.levelTxt.text} slider {hud.levelSliderImg.fillAmount:F2} complete {hud.txtComplete.gameObject.activeSelf} pause {hud.pauseBox.activeSelf} share {start.defultTxt} start {body.velocity} {image.rotation.eulerAngles.z:F1}";
    }

    /// <summary>
    /// Invokes the first component method named by the second word whose parameter count matches
    /// the remaining words, converting each word to its parameter type; returns false if none
    /// matches, which Run reports as unknown.
    /// </summary>
    static bool Call(Component[] components, string[] w)
    {
        foreach (var c in components)
            if (c.GetType().GetMethod(w[1]) is { } m && m.GetParameters().Length == w.Length - 2)
            {
                m.Invoke(c, m.GetParameters().Select((p, i) => Convert.ChangeType(w[i + 2], p.ParameterType)).ToArray());
                return true;
            }
        return false;
    }

    /// <summary>
    /// Parent is set before position, so x and y are world coordinates: Image at (1, -3) under
    /// StartPlayer at (1, -3) gets a zero local offset.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();
}
