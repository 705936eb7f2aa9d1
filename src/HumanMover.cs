using System;
using UnityEngine;

[Serializable]
public class HumanMover : MonoBehaviour
{

	// Update is called once per frame
	public virtual void Update()
	{
		// Moves only along x at the shared static speed, so changing CreateHumans.humanSpeed
		// changes every human at once.
		transform.position = new Vector3(transform.position.x + Time.deltaTime * CreateHumans.humanSpeed, transform.position.y, transform.position.z);
	}
}
