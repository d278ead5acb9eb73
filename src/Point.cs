/*
 * Shows a point's link state by swapping its sprite to one of the three sprites held by
 * PointManager, starting as disconnected.
 */
using UnityEngine;

public class Point : MonoBehaviour
{
    public Sprite connectSprite;
    public Sprite disconnectSprite;
    public Sprite nextSprite;

    SpriteRenderer spriteRenderer;

    // Use this for initialization
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        // PointManager's Awake loads the sprites and, for objects active at scene load, runs
        // before this Start; with no manager the authored sprite stays.
        if (PointManager.Instance == null)
        {
            return;
        }

        spriteRenderer.sprite = PointManager.Instance.disconnectSprite;
    }

    public void SetConnect()
    {
        spriteRenderer.sprite = PointManager.Instance.connectSprite;
    }

    public void SetDisConnect()
    {
        spriteRenderer.sprite = PointManager.Instance.disconnectSprite;
    }

    public void SetNext()
    {
        spriteRenderer.sprite = PointManager.Instance.nextSprite;
    }
}
