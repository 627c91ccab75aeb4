using UnityEngine;

//Camera is stationed behind the target at a set distance.
//The camera can change height with its vertice lowering on high velocities
[System.Serializable]
public class CameraSmoothFollowSettings
{
	//Set default distance from the target
	public float distance = 10.0f;

	//Set default height of the camera
	public float height = 5.0f;

	//HEIGHT settings
	public float viewHeightRatio = 0.5f;

	//Higher value = more damping
	[Space(5)]
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	//VELOCITY settings
	[Space(5)]
	public bool followVelocity = true;
	/// <summary>
	/// These fields carry no checks, so zero or negative values reach the camera script unchanged.
	/// </summary>
	public float velocityDamping = 5.0f;
}
