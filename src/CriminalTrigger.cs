/*
 * When a passenger object touches a collider tagged PassengerTrigger, it hides itself. If it is
 * passenger_3, passenger_6 or passenger_9, it also resets the AwesomeParking counters and hands
 * control back to the current bus: physics back on, doors closed, main camera active. It then
 * points the guide arrow at the next parking spot in the current level. The bus is a child of the
 * vehicle manager's _vehicles, picked by Constants.vehicleType. The level is a child of the level
 * manager, picked by the saved LevelNo. Small helpers clear the police-chase stop flag and run
 * iTween camera fades.
 */
using UnityEngine;

public class CriminalTrigger : MonoBehaviour{
	public VehicleManager vehilce_manager_ref;
	public ArrowLookAt ref_arrow_look_at;
	public LevelManager ref_level_manager;
	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("PassengerTrigger")) {
			print ("check this count");
			// Deactivating the object does not stop this call, so the branches below still run and
			// set the next target.
			gameObject.SetActive (false);
			if (gameObject.name == "passenger_3") {
				AwesomeParking.count = 0;
				// parking_count records how many parking stops are done: 1, 2 or 3 for
				// passenger_3, passenger_6 and passenger_9.
				AwesomeParking.parking_count = 1;
				// The child index is vehicleType minus one, so type 1 selects child 0. Turning off
				// isKinematic lets physics move the bus again.
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<Rigidbody> ().isKinematic = false;
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<BusWorking> ().CloseDoors ();
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<BusWorking> ().main_camera.SetActive (true);
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<BusWorking> ().passengers_camera.SetActive (false);
				// The level child index is LevelNo minus one, so saved LevelNo 1 gives index 0,
				// and the arrow goes straight to final_parking.
				if ((PlayerPrefs.GetInt ("LevelNo") - 1) == 0) {
					print (PlayerPrefs.GetInt ("LevelNo") - 1);
					ref_arrow_look_at.ChangeTarget (ref_level_manager.transform.GetChild (PlayerPrefs.GetInt ("LevelNo") - 1).Find ("final_parking"));
				} else if ((PlayerPrefs.GetInt ("LevelNo") - 1) == 1 || (PlayerPrefs.GetInt ("LevelNo") - 1) == 2 || (PlayerPrefs.GetInt ("LevelNo") - 1) == 3) {
					ref_arrow_look_at.ChangeTarget (ref_level_manager.transform.GetChild (PlayerPrefs.GetInt ("LevelNo") - 1).Find ("parking_2"));
				} else {

					ref_arrow_look_at.ChangeTarget (ref_level_manager.transform.GetChild (PlayerPrefs.GetInt ("LevelNo") - 1).Find ("parking_2"));
				}

			} else if (gameObject.name == "passenger_6") {
				AwesomeParking.count = 0;
				AwesomeParking.parking_count = 2;

				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<Rigidbody> ().isKinematic = false;
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<BusWorking> ().CloseDoors ();
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<BusWorking> ().main_camera.SetActive (true);
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<BusWorking> ().passengers_camera.SetActive (false);
				// Level indices 1 to 3 finish at their second stop, while indices above 3 go on to
				// parking_3. Index 0 matches neither branch, so the arrow keeps its target.
				if ((PlayerPrefs.GetInt ("LevelNo") - 1) == 1 || (PlayerPrefs.GetInt ("LevelNo") - 1) == 2 || (PlayerPrefs.GetInt ("LevelNo") - 1) == 3) {
					ref_arrow_look_at.ChangeTarget (ref_level_manager.transform.GetChild (PlayerPrefs.GetInt ("LevelNo") - 1).Find ("final_parking"));
				} else if ((PlayerPrefs.GetInt ("LevelNo") - 1) > 3) {
					ref_arrow_look_at.ChangeTarget (ref_level_manager.transform.GetChild (PlayerPrefs.GetInt ("LevelNo") - 1).Find ("parking_3"));
				}
				
			}

			else if (gameObject.name == "passenger_9") {
				AwesomeParking.count = 0;
				AwesomeParking.parking_count = 3;

				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<Rigidbody> ().isKinematic = false;
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<BusWorking> ().CloseDoors ();
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<BusWorking> ().main_camera.SetActive (true);
				vehilce_manager_ref._vehicles.transform.GetChild ((int)Constants.vehicleType - 1).GetComponent<BusWorking> ().passengers_camera.SetActive (false);
				// The third stop always leads to final_parking, whatever the level.
				ref_arrow_look_at.ChangeTarget (ref_level_manager.transform.GetChild (PlayerPrefs.GetInt ("LevelNo") - 1).Find ("final_parking"));

			}
		}


	}

	void StartChase(){

		// Clearing this shared flag lets the police chase resume.
		GameConstants.stopPoliceChase = false;



	}
		
	void fadein(){

		// CameraFadeAdd creates the fade overlay that CameraFadeFrom then animates over two
		// seconds.
		iTween.CameraFadeAdd();

		iTween.CameraFadeFrom(2f,2f);

	}

	void fadeout(){

		iTween.CameraFadeAdd();

		iTween.CameraFadeTo(0f,1f);

	}
}
