/*
 * Lets the player swing by holding the left mouse button: a press picks the first target point
 * whose collider overlaps the player's, draws a line to it and pins the player there with a
 * motorized hinge, and a release removes both. While hasLine is set, the line's ends follow the
 * target and the player every frame. Touching a trigger tagged Wall sets hasDie, and input
 * handling stops.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerControllerVer : Singleton<PlayerControllerVer>
{
    public GameObject[] targetPoints;
    public GameObject LinePrefab;
    
    GameObject nextPoint;
    GameObject line;
    LineRenderer lineRenderer;
    HingeJoint2D hingJoint;
    SpringJoint springJoint;

    bool hasLine;
    bool hasDie;

    int targetIndex = 0;

    public float addForce;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (hasDie)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            FindNextTarget();
            if (nextPoint != null)
            {
                CreateLine();
                SetHingeJoint(nextPoint);
            }
        }

        // Release only acts when a press made a line, so a press that found no target leaves
        // nothing to undo.
        if (Input.GetMouseButtonUp(0) && hasLine)
        {
            DestroyLine();
            RemoveHingeJoint();
        }

        if (hasLine)
        {
            SetLinePos();
        }
    }

    void FindNextTarget()
    {
        // Cleared first so that a press with no overlapping target leaves nextPoint null, and
        // Update then skips the line and the joint.
        nextPoint = null;
        foreach (GameObject target in targetPoints)
        {
            float dis = Vector3.Distance(transform.position, target.transform.position);
            float playerWidth = (GetComponent<BoxCollider2D>().bounds.size.x) / 2;
            float targetWidth = (target.GetComponent<BoxCollider2D>().bounds.size.x) / 2;
            // A target counts when its collider and the player's overlap: the distance is at most the sum of their half widths.
            // The first match in array order wins and the camera switches to it.
            if (dis <= playerWidth + targetWidth)
            {
                nextPoint = target;
                CameraManager.Instance.FollowTarget(target);
                break;
            }
        }
    }

    void CreateLine()
    {
        line = Instantiate(LinePrefab);
        lineRenderer = line.GetComponent<LineRenderer>();
        SetLinePos();
        hasLine = true;
    }

    void DestroyLine()
    {
        Destroy(line);
        hasLine = false;
    }

    void SetLinePos()
    {
        lineRenderer.SetPosition(0, nextPoint.transform.position);
        lineRenderer.SetPosition(1, transform.position);
    }

    void SetHingeJoint(GameObject target)
    {
        hingJoint = gameObject.AddComponent<HingeJoint2D>();
        // The anchor is the target's position in the player's local space, and the motor spins at
        // 300 degrees per second with torque capped at 300.
        hingJoint.anchor = transform.InverseTransformPoint(target.transform.position);
        hingJoint.useMotor = true;
        hingJoint.motor = new JointMotor2D()
        {
            maxMotorTorque = 300,
            motorSpeed = 300
        };
    }

    void RemoveHingeJoint()
    {
        Destroy(transform.GetComponent<HingeJoint2D>());
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Wall")
        {
            hasDie = true;
            print(true);
        }
    }
}
