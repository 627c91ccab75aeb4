using UnityEngine;

/// <summary>
/// Shows the chosen bus and hands it to the UI controls and the camera.
/// </summary>
public class VehicleManager : MonoBehaviour {
	public GameObject _vehicles;

	void Start () {
		int index = (int)Constants.vehicleType - 1;
		for (int i = 0; i < _vehicles.transform.childCount; i++) {
			_vehicles.transform.GetChild (i).gameObject.SetActive (i == index);
		}
		GameObject bus = _vehicles.transform.GetChild (index).gameObject;
		EventManager.SwitchVehicleUIControlsEvent (bus);
		EventManager.VehicleCameraInputEvent (bus);
	}
}
