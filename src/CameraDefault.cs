using UnityEngine;

/// <summary>
/// Keeps the main camera looking at the bus's camera point while SmoothFollow has no target.
/// </summary>
public class CameraDefault : MonoBehaviour {
	public Transform TargetLookAt;

	void LateUpdate () {
		if (TargetLookAt && !GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target)
			transform.LookAt (TargetLookAt);
	}
}
