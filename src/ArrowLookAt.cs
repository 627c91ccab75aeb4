using UnityEngine;

/// <summary>
/// Guide arrow that keeps pointing at its current target.
/// </summary>
public class ArrowLookAt : MonoBehaviour {
	public Transform target;

	public void ChangeTarget (Transform newTarget) {
		target = newTarget;
	}

	void Update () {
		if (target)
			transform.LookAt (target);
	}
}
