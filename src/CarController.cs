using UnityEngine;

/// <summary>
/// Simple bus drive: throttle, roll-out, braking and speed-scaled steering.
/// </summary>
public class CarController : MonoBehaviour {
	[System.Serializable]
	public class CarInputs {
		public float xAxis;
		public float yAxis;
	}

	public CarInputs inputs = new CarInputs ();
	public float speed;
	public bool brake;
	public float brakeTorque;
	public float maxBrakeTorque = 1500f;
	public float acceleration = 4f;
	public float maxSpeed = 20f;
	public float rollOut = 1f;
	public float steerFactor = 2f;

	void Update () {
		Rigidbody body = GetComponent<Rigidbody> ();
		// No driving on a kinematic body; a bus with no Rigidbody still drives.
		if (body != null && body.isKinematic)
			return;
		float dt = Time.deltaTime;
		if (inputs.yAxis != 0)
			speed = Mathf.Clamp (speed + inputs.yAxis * acceleration * dt, -maxSpeed, maxSpeed);
		else
			speed = Slow (speed, rollOut * dt);
		// Brakes act on top of roll-out: the 1500 maximum takes 3 off the speed per second.
		if (brakeTorque > 0)
			speed = Slow (speed, brakeTorque * 0.002f * dt);
		// Turning scales with speed, so a stopped bus does not turn and reversing turns the other
		// way.
		transform.Rotate (0, inputs.xAxis * speed * steerFactor * dt, 0);
		transform.position += transform.TransformDirection (Vector3.forward) * speed * dt;
	}

	/// <summary>
	/// Moves value toward zero by amount without crossing it.
	/// </summary>
	float Slow (float value, float amount) {
		if (value > 0)
			return Mathf.Clamp (value - amount, 0, value);
		if (value < 0)
			return Mathf.Clamp (value + amount, value, 0);
		return 0;
	}
}
