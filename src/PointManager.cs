/*
 * On Awake, collects the direct children as the points array and loads the connect, disconnect and
 * next sprites from Resources for Point components to share.
 */
using UnityEngine;
using System.Collections.Generic;

public class PointManager : Singleton<PointManager> {

	public GameObject[] points;
	[HideInInspector]
	public Sprite connectSprite;
	[HideInInspector]
	public Sprite disconnectSprite;
	[HideInInspector]
	public Sprite nextSprite;

	protected override void Awake () {
		base.Awake();

		// Only direct children are gathered, in hierarchy order; grandchildren are skipped.
		int childCount = transform.childCount;
		List<GameObject> childs = new List<GameObject>();
		for (int i = 0; i < childCount; i++) {
			childs.Add(transform.GetChild(i).gameObject);
		}

		points = childs.ToArray();

		connectSprite = Resources.Load<Sprite>("Buttons/Green");
		disconnectSprite = Resources.Load<Sprite>("Buttons/Grey");
		nextSprite = Resources.Load<Sprite>("Buttons/Blue");
	}
}
