/*
 * Touch control for an orthographic camera: one finger pans, and two fingers pan, rotate about the
 * view axis and pinch-zoom. oldTouchPositions keeps the previous frame's touches, and a non-null
 * second entry marks two-finger mode. Whenever the finger count changes, that frame only records
 * positions, so the camera does not jump.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour {
	Vector2 oldTouchVector;
	float oldTouchDistance;
	Vector2?[] oldTouchPositions = {
		null,
		null
	};

	void Update()
	{
		if (Input.touchCount == 0)
		{
			oldTouchPositions[0] = null;
			oldTouchPositions[1] = null;
		} 
		else if (Input.touchCount == 1)
		{
			if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
			{
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = null;
			}
			else
			{
				Vector2 newTouchPosition = Input.GetTouch(0).position;
				// orthographicSize is half the view height in world units, so pixels times size
				// over pixel height times 2 gives a world distance: with size 5 and 1000 px, a 100
				// px drag moves 100*5/1000*2 = 1 unit, opposite to the finger.
				transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] - newTouchPosition) * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight * 2f));
				oldTouchPositions[0] = newTouchPosition;
			}
		}
		else
		{
			if (oldTouchPositions[1] == null)
			{
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = Input.GetTouch(1).position;
				oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
				oldTouchDistance = oldTouchVector.magnitude;
			}
			else
			{
				Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth, GetComponent<Camera>().pixelHeight);
				
				Vector2[] newTouchPositions = {
					Input.GetTouch(0).position,
					Input.GetTouch(1).position
				};
				Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
				float newTouchDistance = newTouchVector.magnitude;
				
				// The sum of the two touches minus the screen size is twice the midpoint's offset
				// from the centre. Adding it here for the old touches and subtracting it for the
				// new ones after zooming keeps the world point under the fingers' midpoint fixed.
				transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] + oldTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));
				// The cross product over both lengths is the sine of the turn angle; it is clamped
				// to [-1, 1] so Asin never gets NaN from rounding, and dividing by Deg2Rad
				// converts radians to degrees.
				transform.localRotation *= Quaternion.Euler(new Vector3(0, 0, Mathf.Asin(Mathf.Clamp((oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance, -1, 1)) / Mathf.Deg2Rad));
				// Pinch zoom: fingers spreading from 100 px to 200 px apart halve the size, which
				// zooms in.
				GetComponent<Camera>().orthographicSize *= oldTouchDistance / newTouchDistance;
				transform.position -= transform.TransformDirection((newTouchPositions[0] + newTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y);
				
				oldTouchPositions[0] = newTouchPositions[0];
				oldTouchPositions[1] = newTouchPositions[1];
				oldTouchVector = newTouchVector;
				oldTouchDistance = newTouchDistance;
			}
		}
	}
}
