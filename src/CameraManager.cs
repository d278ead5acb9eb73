/*
 * Moves the camera onto a target's x and y while keeping its own depth.
 */
using UnityEngine;

public class CameraManager : Singleton<CameraManager>
{
    public void FollowTarget(GameObject target)
    {
        Vector3 targetPos = target.transform.position;
        transform.position = new Vector3(targetPos.x, targetPos.y, transform.position.z);
    }
}
