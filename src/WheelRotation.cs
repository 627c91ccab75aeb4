using UnityEngine;

/// <summary>
/// Spins a traffic car's wheel while enabled.
/// </summary>
public class WheelRotation : MonoBehaviour {
	public float rotateSpeed = 360f;

	void Update () {
		transform.Rotate (rotateSpeed * Time.deltaTime, 0, 0);
	}
}
