/*
 * Handles a parking stop: on entering a Parking collider, it freezes the vehicle's physics, fades
 * the camera and starts the passenger walking. Update keeps the passenger facing its trigger until
 * ReturnControls restores physics.
 */
using UnityEngine;

public class ParkingScript : MonoBehaviour {
	public GameObject passenger;
	Animator door_one;
	Animator door_two;
	public GameObject passenger_trigger;
	GameObject passenger_trigger_two;
	/// <summary>
	/// Set once parking is reached; it keeps the passenger turning in Update from then on.
	/// </summary>
	public bool trigger;
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {

		if (trigger) {

			// This runs every frame, so the passenger keeps facing the trigger even if either
			// object moves.
			passenger.transform.LookAt (passenger_trigger.transform.position);

		}
			
		
	}


	void OnTriggerEnter(Collider other){


		if (other.CompareTag ("Parking")) {





			trigger = true;

			fadein ();
			fadeout ();

			// A kinematic body ignores forces, so the vehicle stays put while passengers move.
			GetComponent<Rigidbody> ().isKinematic = true;

			passenger.GetComponent<Animator> ().SetBool ("Move",true);

		}




	}

	void OpenDoors(){
		// Each door's open and close flags are set as a pair, so only one of the two is ever true.
		door_one.SetBool ("DoorOneOpen", true);
		door_two.SetBool ("DoorTwoOpen",  true);	

		door_one.SetBool ("DoorOneClose", false);
		door_two.SetBool ("DoorTwoClose",  false);	
	}

	void CloseDoors(){
		door_one.SetBool ("DoorOneClose", true);
		door_two.SetBool ("DoorTwoClose",  true);	


		door_one.SetBool ("DoorOneOpen", false);
		door_two.SetBool ("DoorTwoOpen",  false);	
	}

	public void ReturnControls(){

		// This undoes the freeze set on entering a parking spot.
		GetComponent<Rigidbody> ().isKinematic = false;

	}


	void fadein(){

		iTween.CameraFadeAdd();

		iTween.CameraFadeFrom(2f,2f);

	}

	void fadeout(){

		iTween.CameraFadeAdd();

		iTween.CameraFadeTo(0f,1f);

	}


}
