/*
 * Switches between a free follow camera (MainCam) and fixed camera points found under the
 * vehicle's CamerasPos child. SetDefaultCamPos must run first, through VehicleCameraInputEvent,
 * because it stores that child in Cameras and every other method reads it; only ChangeCameaNow
 * checks it for null. Child 1 is the alternate view toggled by door-close events, child 2 is the
 * game-complete view, and ChangeCam cycles the SmoothFollow target over children 0 to 3.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	public GameObject MainCam;
	GameObject Cameras;
Camera DriverCam;
	public GameObject[] BlinkCamBtns;
	private int cam=1;

	void OnEnable()
	{EventManager.VehicleCameraInputEvent += SetDefaultCamPos;
		EventManager.BusDoorCloseEvent +=ChangeCameaNow;
		EventManager.CameraChangeOnGameCompleteEvent+=SetCameraForGameComplete;
	}
	void OnDisable()
	{EventManager.VehicleCameraInputEvent -= SetDefaultCamPos;
		EventManager.BusDoorCloseEvent -= ChangeCameaNow;
		EventManager.CameraChangeOnGameCompleteEvent-=SetCameraForGameComplete;
	}

	public void SetDefaultCamPos(GameObject obj)
	{print ("in cameraaaassss");
		Cameras = obj.transform.FindChild ("CamerasPos").gameObject;
		MainCam.SetActive (true);
		MainCam.transform.GetComponent<CameraDefault> ().TargetLookAt = Cameras.transform;

		// Starts in the follow view with the alternate camera off, so the first toggle in
		// ChangeCameaNow switches to it.
		Cameras.transform.GetChild (1).gameObject.SetActive (false);
}
public void SetCameraForGameComplete()
{
	Cameras.transform.GetChild (2).gameObject.SetActive (true);
	MainCam.SetActive (false);
		Cameras.transform.GetChild (1).gameObject.SetActive (false);
	
}
	/// <summary>
	/// Each door-close event flips between MainCam and child 1, so two events in a row return to
	/// the starting view.
	/// </summary>
	public void ChangeCameaNow(bool temp)
	{
		if (Cameras != null) {
			Debug.Log ("change Camera");
			if (MainCam.activeSelf) {
				Cameras.transform.GetChild (1).gameObject.SetActive (true);
				MainCam.SetActive (false);
		

			} else {
				MainCam.SetActive (true);
				MainCam.transform.GetComponent<CameraDefault> ().TargetLookAt = Cameras.transform;

				Cameras.transform.GetChild (1).gameObject.SetActive (false);
			
			}
		}
	}

	public void ChangeCam()
	{
		// cam starts at 1, so the first call moves to view 2; after 5 it wraps back to 1.
		cam++;
		if(cam>5)
		{
			cam=1;
		}
		if(cam==1)
		{
			Cameras.transform.GetChild (0).transform.localRotation = Quaternion.Euler (0, 0, 0);
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = Cameras.transform.GetChild(0).transform;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().distance =10;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().height = 3;
		}else
		if (cam == 2) {
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = Cameras.transform.GetChild (1).transform;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().distance = 1f;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().height = 0.2f;

		} else if (cam == 3) {
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = Cameras.transform.GetChild (2).transform;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().distance = 5;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().height = 1;
		} else if (cam == 4) {
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = Cameras.transform.GetChild (3).transform;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().distance = 5;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().height = 1;
		} else if (cam == 5) {
			
			// View 5 reuses child 0 but turns it 180 degrees about Y, so the follow camera sits on
			// the opposite side; view 1 sets the rotation back to zero.
			Cameras.transform.GetChild (0).transform.localRotation = Quaternion.Euler (0, 180, 0);
		MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = Cameras.transform.GetChild (0).transform;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().distance =10;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().height = 4;
		}
	}
}
