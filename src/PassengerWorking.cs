/*
 * Moves one passenger along an SWS spline path. The passenger starts paused, begins walking after
 * Delay seconds, and Sit snaps it onto its current waypoint in a seated pose. PassengersCount is
 * shared by every passenger, and the eighth call to Sit fires the door-close and vehicle-controls
 * events. When the game-complete camera event arrives, StandupAndWalk plays the stand and walk
 * animations and then sends the passenger back along the path in reverse.
 */
using UnityEngine;
public class PassengerWorking : MonoBehaviour 
{

	private Animator animatorController;
	public float walkAgainDelay = 3.2f;
	private Transform currentPos;
	/// <summary>
	/// Static, so all passengers add to the same count; each passenger's Start resets it to zero.
	/// </summary>
	public static int PassengersCount = 0;
	public float Delay;
	private int currentwayPoint;
	void Start () 
	{
		PassengersCount = 0;
		animatorController = GetComponent<Animator> ();
		GetComponent<SWS.splineMove> ().Pause (0f);
		Invoke ("StartWalk", Delay);
	}

	void StartWalk()
	{
		GetComponent<SWS.splineMove> ().Resume ();
		animatorController.SetBool ("Iswalk", true);
	}

	void OnEnable()
	{
		EventManager.CameraChangeOnGameCompleteEvent += StandupAndWalk;
	}

	void OnDisable()//delete object event
	{
		EventManager.CameraChangeOnGameCompleteEvent -= StandupAndWalk;
	}

	public void StandupAndWalk()
	{
		animatorController.SetBool ("Issit", false);
		animatorController.SetBool ("Isstand", true);
		animatorController.SetBool ("Iswalk", true);
		Invoke ("startWalkAgain", walkAgainDelay);
	}

	void startWalkAgain()
	{
		animatorController.SetBool ("Issit", false);
		animatorController.SetBool ("Isstand", false);
		GetComponent<SWS.splineMove> ().reverse = true;
		GetComponent<SWS.splineMove> ().enabled = true;
		GetComponent<SWS.splineMove> ().Stop ();
		// The reversed walk restarts from the waypoint just before the one recorded in Sit.
		GetComponent<SWS.splineMove> ().startPoint = currentwayPoint - 1;
		GetComponent<SWS.splineMove> ().moveToPath = true;
		GetComponent<SWS.splineMove> ().StartMove ();
	}

	public void Sit(float angle)
	{
		// Saved for startWalkAgain.
		currentwayPoint = GetComponent<SWS.splineMove> ().currentPoint;
		currentPos = GetComponent<SWS.splineMove> ().pathContainer.waypoints [GetComponent<SWS.splineMove> ().currentPoint].transform;
		GetComponent<SWS.splineMove> ().Pause (0f);
		transform.localRotation = Quaternion.Euler (0f, angle, 0f);
		transform.position = currentPos.position;

		animatorController.SetBool ("Issit", true);
		// The mover stays off until startWalkAgain turns it back on.
		GetComponent<SWS.splineMove> ().enabled = false;
		PassengersCount++;

		//activate controls after 8 passengers sit
		if (PassengersCount == 8) {
			// Only an exact count of 8 fires this, so a ninth passenger sitting does not repeat
			// the events.
			Invoke ("VehicleControlsActiveDelay", 2.5f);
		}
	}

	void VehicleControlsActiveDelay()
	{
		EventManager.BusDoorCloseEvent (true);
		EventManager.ActiveVehiclesUIControlsEvent (true);
	}

	public void DisableNavMeshObstackle()
	{		
		// Looks for the obstacle on the parent or any of its ancestors and turns it off if it is
		// on.
		if(transform.parent.transform.GetComponentInParent<UnityEngine.AI.NavMeshObstacle>().enabled==true)
			transform.parent.transform.GetComponentInParent<UnityEngine.AI.NavMeshObstacle>().enabled = false;
	}
}
