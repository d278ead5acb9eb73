using UnityEngine;

public class CameraManager : Singleton<CameraManager>
{
    /// <summary>
    /// Moves the camera to the target's x and y, keeping its own z.
    /// </summary>
    public void FollowTarget(GameObject target)
    {
        Vector3 targetPos = target.transform.position;
        transform.position = new Vector3(targetPos.x, targetPos.y, transform.position.z);
    }
}
