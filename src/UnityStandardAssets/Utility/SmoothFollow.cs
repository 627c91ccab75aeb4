namespace UnityStandardAssets.Utility
{
	using UnityEngine;

	public class SmoothFollow : MonoBehaviour
	{
		public VehicleManager vehilce_manager_ref;
		// The target we are following
		public Transform target;
		// the distance in the x-z plane to the target
		public float distance = 10.0f;
		// the height we want the camera to be above the target
		public float height = 5.0f;
		[SerializeField]
		private float rotationDamping;
		[SerializeField]
		private float heightDamping;

		// Use this for initialization
		void Start() { target = vehilce_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform; }

		/// <summary>
		/// Runs in LateUpdate so the camera follows after the target has moved this frame.
		/// </summary>
		void LateUpdate()
		{
			// Early out if we don't have a target
			if (!target)
				return;
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;

			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

			// Damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// Only yaw and height are damped. The x-z offset is always exactly distance behind.
			transform.position -= currentRotation * Vector3.forward * distance;

			// Set the height of the camera
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

			// Always look at the target
			transform.LookAt(target);
		}
	}
}
