using UnityEngine;

/// <summary>
/// Keeps the main camera looking at the bus's camera point after SmoothFollow has placed it.
/// </summary>
public class CameraDefault : MonoBehaviour {
	public Transform TargetLookAt;

	void LateUpdate () {
		if (TargetLookAt)
			transform.LookAt (TargetLookAt);
	}
}
