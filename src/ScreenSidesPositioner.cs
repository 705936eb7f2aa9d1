/*
 * Moves the object once at start to the left or right edge of the main camera's orthographic view,
 * shifted by xOffset.
 */
using UnityEngine;

[System.Serializable]
public class ScreenSidesPositioner : MonoBehaviour {
	public float xOffset;
	public bool screenLeft = true;
	public bool screenRight;
	
	public virtual void Start () {
		Vector3 position = transform.position;
		Camera mainCamera = Camera.main;
		
		if( screenLeft ) {
			// Half the view width in world units is aspect times orthographicSize, so aspect 1.5
			// and size 5 put the left edge at -7.5.
			position.x = -mainCamera.aspect * mainCamera.orthographicSize + xOffset;
		} else {
			position.x = mainCamera.aspect * mainCamera.orthographicSize + xOffset;
		}
		
		transform.position = position;
	}
}
