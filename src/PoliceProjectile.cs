using System;
using UnityEngine;

[Serializable]
public class PoliceProjectile : MonoBehaviour
{

	private float screenEdge;

	// Use this for initialization
	public virtual void Start()
	{
		Camera cam = Camera.main;
		// Left edge of an orthographic view: half width is aspect times orthographicSize, e.g. 1.5
		// × 5 gives -7.5.
		screenEdge = -cam.aspect * cam.orthographicSize;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// Projectiles fly in negative x, so passing the left edge means they left the screen.
		if (transform.position.x <= screenEdge)
			Destroy(gameObject);
	}
}
