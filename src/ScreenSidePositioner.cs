/*
 * At start, moves the object to the left or right edge of the main orthographic camera, plus
 * xOffset. The edge is aspect × orthographicSize; for example, 16:9 with size 5 gives about 8.89.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenSidePositioner : MonoBehaviour
{

	public float xOffset;
	public bool screenLeft = true;
	public bool screenRight;

	// Use this for initialization
	public virtual void Start()
	{
		Vector3 objectPosition = transform.position;
		Camera cam = Camera.main;

		// Only screenLeft decides: when it is false, the object goes to the right edge.
		if (screenLeft)
			objectPosition.x = -cam.aspect * cam.orthographicSize + xOffset;
		else
			objectPosition.x = cam.aspect * cam.orthographicSize + xOffset;

		transform.position = objectPosition;
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}
}
