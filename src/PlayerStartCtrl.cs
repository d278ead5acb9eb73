/*
 * Drives a start-screen player swinging around a fixed target. Start finds the Image child, spawns
 * a line and adds a hinge anchored at the target. Each frame, Update keeps the line between the
 * target and LineStartPos and turns the image to face the target.
 */
using DG.Tweening;
using UnityEngine;

public class PlayerStartCtrl : MonoBehaviour
{
    public GameObject target;
    public GameObject PlayerImg;
    public GameObject LinePrefab;
    public Transform LineStartPos;
    public float addForce;

    private Rigidbody2D rig2D;
    private HingeJoint2D hingJoint;
    private LineRenderer lineRenderer;
    private bool pushed;

    // Use this for initialization
    void Start()
    {
        PlayerImg = transform.Find("Image").gameObject;
        rig2D = GetComponent<Rigidbody2D>();
        CreateLine();
        SetHingeJoint();
    }

    // Update is called once per frame
    void Update()
    {
        if (target == null)
        {
            return;
        }

        SetLinePos();
        RotateArround();

        // Push once per pass, on the first frame within 0.1 units horizontally of the target.
        bool near = Mathf.Abs(transform.position.x - target.transform.position.x) < 0.1f;
        if (near && !pushed)
        {
            // The impulse runs along the current velocity direction, so the swing speeds up
            // without changing course; at zero velocity the normalized vector is zero and no force
            // is added.
            rig2D.AddForce(rig2D.velocity.normalized * addForce, ForceMode2D.Impulse);
        }
        pushed = near;
    }

    void RotateArround()
    {
        Vector3 angleVector = target.transform.position - PlayerImg.transform.position;
        float angle = Mathf.Atan2(angleVector.y, angleVector.x) * Mathf.Rad2Deg;
        // Atan2 gives the angle from the +x axis, and subtracting 90 points the image's up axis at
        // the target: a target straight above gives 90 - 90 = 0.
        PlayerImg.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle - 90f));
    }

    void CreateLine()
    {
        GameObject line = Instantiate(LinePrefab);
        lineRenderer = line.GetComponent<LineRenderer>();
        SetLinePos();
    }

    void SetLinePos()
    {
        lineRenderer.SetPosition(0, target.transform.position);
        lineRenderer.SetPosition(1, LineStartPos.position);
    }

    void SetHingeJoint()
    {
        hingJoint = gameObject.AddComponent<HingeJoint2D>();
        hingJoint.anchor = transform.InverseTransformPoint(target.transform.position);
    }
}
