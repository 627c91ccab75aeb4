/*
 * Holds a vehicles object reference; its one method has an empty body and changes nothing.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {
	public GameObject _vehicles;


	void SwitchPlayersCam(int vehiclenum)
	{
	}





}
