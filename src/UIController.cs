/*
 * Turns on-screen touch buttons into driving input and game-flow actions. Button handlers write
 * throttle, reverse, brake and steering values into the CarController of the vehicle last sent
 * through SwitchVehicleUIControlsEvent, and set press flags that Update reads each frame to tilt
 * the pedal images, ease the steering axis and fill the brake gauge. AccelerationStart checks the
 * D and R flags, so R must be chosen first to drive backward. The other handlers pause, resume,
 * reload scenes and raise EventManager events, playing a click through the SoundManager found in
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{

	private CarController carscript;
	public GameObject vehicle;
	public Image brake_fill_amount;
	public Image brake_alert_image;
	public SoundManager sound1;

	public GameObject gearup, geardown, gearNeutral, race, brake, steeringWheel, buttonSteer;
	int gearno = 1;
	private bool racePress;
	private bool brakePress;
	SoundManager _soundManager;
	public GameObject OpenDoorBtn;
	int steerSwitchCount;

	public Text targetText;
	bool rightSteerBtn, leftSteerBtn,rightsteerbtnpressed,leftsteerbtnpressed;

	eSteerMode steerMode;

	GameObject currentVehicle;
    public GameObject testCube;
	/// <summary>
	/// Paired with the removal in OnDisable so a disabled controller stops receiving vehicle
	/// switches.
	/// </summary>
	private void OnEnable()
	{
		EventManager.SwitchVehicleUIControlsEvent += SetControllers;
	}

	private void OnDisable()
	{
		EventManager.SwitchVehicleUIControlsEvent -= SetControllers;
	}

	// Use this for initialization
	void Start()
	{
           ConsoliAds.Instance.setAdNetworkQueueType(AdNetworkQueueType.Priority);
        EventManager.ScoreEvent(0);
		// Starts the cycle in SwitchControls from the steer mode chosen on the controls screen, so
		// the next press moves to the following mode.
		steerSwitchCount = (int)ControllSelection.selectedSteerMode % 3;
		EventManager.SwitchSteerModeEvent(ControllSelection.selectedSteerMode);
		_soundManager = GameObject.Find("_Managers").GetComponent<SoundManager>();

	}

	/// <summary>
	/// Every driving handler and the steering and brake parts of Update use carscript, so this
	/// event must fire before those buttons are pressed.
	/// </summary>
	void SetControllers(GameObject temp)
	{
		carscript = temp.GetComponent<CarController>();
		currentVehicle = temp;
	}

	void Update()
	{
		if (racePress)
		{
			// LerpAngle(0, 40, 0.04f) is 1.6, so the pedal tips 1.6 degrees per frame until its x
			// angle passes 40; on release the branch below snaps it back to no rotation.
			if (race.GetComponent<RectTransform>().localEulerAngles.x <= 40)
			{
				race.GetComponent<RectTransform>().Rotate(Mathf.LerpAngle(0, 40, 0.04f), 0, 0);
			}
		}
		if (!racePress)
		{
			if (race.GetComponent<RectTransform>().localEulerAngles.x >= 0)
			{
				race.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 0);
			}
		}


		if (brakePress)
		{
			if (brake.GetComponent<RectTransform>().localEulerAngles.x <= 40)
			{
				// Same tilt for the brake pedal, at 2.4 degrees per frame from 0.06 of 40.
				brake.GetComponent<RectTransform>().Rotate(Mathf.LerpAngle(0, 40, 0.06f), 0, 0);
			}
		}
		if (!brakePress)
		{
			if (brake.GetComponent<RectTransform>().localEulerAngles.x >= 0)
			{
				brake.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 0);
			}
		}

		// Because steerMode is assigned here, the check below always passes and button steering
		// runs every frame.
		steerMode = eSteerMode.Steering_Button;

		if (steerMode == eSteerMode.Steering_Button)
		{
			
			if (rightsteerbtnpressed)
			{
				if (rightSteerBtn)
				{
					// steerspeed grows 0.7 per second from the 0 set on press and Lerp clamps it
					// at 1, so xAxis ramps from 0 to 1 in about 1.43 seconds.
					steerspeed += 0.7f * Time.deltaTime;
					carscript.inputs.xAxis = Mathf.Lerp(0, 1, steerspeed);

				}
				else if (!rightSteerBtn)
				{
					steerspeed += 0.7f * Time.deltaTime;
					// After release steerspeed restarts at 0 and xAxis moves toward 0 by a growing
					// fraction each frame, easing the wheel back to centre.
					carscript.inputs.xAxis = Mathf.Lerp(carscript.inputs.xAxis, 0, steerspeed);
				}
			}
			else if (leftsteerbtnpressed)
			{
				if (leftSteerBtn)
				{
					steerspeed += 0.7f * Time.deltaTime;
					carscript.inputs.xAxis = Mathf.Lerp(0, -1, steerspeed);
				}
				else if (!leftSteerBtn)
				{
					steerspeed += 0.7f * Time.deltaTime;
					carscript.inputs.xAxis = Mathf.Lerp(carscript.inputs.xAxis, 0, steerspeed);
				}
			}
		}
		if (brake_down)
		{
			// The gauge fills only while speed is beyond 3 either way; at 0.5 per second it
			// reaches 1 after 2 seconds of braking, then the alert shows and SwitchOffAlert is
			// scheduled 3 seconds later.
			if (carscript.speed > 3 || carscript.speed < -3)
			{
				brake_fill_amount.gameObject.SetActive(true);
				brake_fill_amount.fillAmount += 0.5f * Time.deltaTime;
				if (brake_fill_amount.fillAmount >= 1)
				{
					brake_alert_image.gameObject.SetActive(true);
					Invoke("SwitchOffAlert", 3);
				}
			}
		}
		else
		{
			brake_fill_amount.fillAmount = 0;
			brake_fill_amount.gameObject.SetActive(false);
		}
	}

    void SwitchOffAlert()
    {
        brake_alert_image.gameObject.SetActive(false);
    }

	float steerspeed;
	bool brake_down;

	bool D_trigger, R_trigger;
    public GameObject d_press,r_press;
	/// <summary>
	/// D and R are exclusive: each sets its own flag and indicator and clears the other's.
	/// </summary>
	public void D()
	{
		print("D");
        d_press.SetActive(true);
        r_press.SetActive(false);
		D_trigger = true;
		R_trigger = false;
	}
	public void R()
	{
		print("R");
        r_press.SetActive(true);
        d_press.SetActive(false);
		R_trigger = true;
		D_trigger = false;
	}

	public void ApplyBreak(bool brake)
	{
           
		_soundManager.HardBreak();
		brake_down = brake;
		// carscript.brake stays true after RemoveBreak; only the forward branch of
		// AccelerationStart sets it false.
		carscript.brake = true;
		brakePress = true;

		carscript.brakeTorque = carscript.maxBrakeTorque;
	}

	public void RemoveBreak(bool brake)
	{
		brake_down = brake;
		brakePress = false;
		carscript.brakeTorque = 0;
	}

	public void ReverseStart()
	{
		print("ReverseStart");
		carscript.inputs.yAxis = -1;
		racePress = true;
        carscript.brakeTorque = 0;
	}

	public void ReverseStop()
	{
		print("ReverseStop");

		carscript.inputs.yAxis = 0;
		racePress = false;

	}

	public void AccelerationStart()
	{
		// With R selected the throttle button drives backward through ReverseStart, which sets
		// yAxis to -1 instead of 1.
		if (R_trigger == true)
			ReverseStart();
		else
		{
			print("AccelerationStart");
			carscript.inputs.yAxis = 1;
			racePress = true;
			carscript.brake = false;
			carscript.brakeTorque = 0;
		}
	}

	public void AccelerationStop()
	{
		print("AccelerationStop");

		carscript.inputs.yAxis = 0;
		racePress = false;

	}

	public void RightSteerUnPress()
	{
		rightSteerBtn = false;
		steerspeed = 0;
	}

	public void LeftSteerUnPress()
	{
		leftSteerBtn = false;
		steerspeed = 0;
	}

	/// <summary>
	/// Pressing one side clears the other side's pressed flag, so Update follows only the latest
	/// button.
	/// </summary>
	public void RightSteerBtn()
	{
		rightSteerBtn = true;
		steerspeed = 0;
		rightsteerbtnpressed = true;
		leftsteerbtnpressed = false;
	}

	public void LeftSteer()
	{
		leftSteerBtn = true;
		steerspeed = 0;
		rightsteerbtnpressed = false;
		leftsteerbtnpressed = true;
	}

	public void pausebtnClicked()
	{
		_soundManager.playClickSound();
		EventManager.OnGamePauseEvent();
		// timeScale drops to 0 after the pause event is raised, and ResumebtnClicked restores it
		// to 1 before raising the resume event.
		Time.timeScale = 0;
	}
	public void ResumebtnClicked()
	{
		_soundManager.playClickSound();
		Time.timeScale = 1;
		EventManager.OnGameResumeEvent();
	}
	public void PauseRestartbtnClicked()
	{
		_soundManager.playClickSound();
		EventManager.OnGameRestartEvent();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void RestartbtnGameCompleteClicked()
	{
		_soundManager.playClickSound();
		Time.timeScale = 1;
		// A stored LevelNo of 1 or more that differs from the current level is lowered by one
		// before reloading; a stored 4 while level 3 plays becomes 3.
		if (PlayerPrefs.GetInt("LevelNo") >= 1)
		{
			if (LevelManager.levelnumber != PlayerPrefs.GetInt("LevelNo"))
			{
				int tempValue = PlayerPrefs.GetInt("LevelNo") - 1;
				Debug.Log("leve; num : " + tempValue);
				PlayerPrefs.SetInt("LevelNo", tempValue);
			}
		}
		Application.LoadLevel(Application.loadedLevel);
	}


	public void RestartbtnClicked()
	{
		_soundManager.playClickSound();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void MainMenubtnClicked()
	{
		_soundManager.playClickSound();
		Time.timeScale = 1;
		EventManager.OnMainMenuLoadEvent();
		Application.LoadLevel(0);
	}


	public void PauseMainMenubtnClicked()
	{
		_soundManager.playClickSound();
		Time.timeScale = 1;
		EventManager.OnMainMenuLoadEvent();
           ConsoliAds.Instance.ShowInterstitial(2);
         print("ON PAUSE > MAIN MENU AD INDEX 2");
		Application.LoadLevel(0);
	}



	public void NextLevelBtnClicked()
	{
		_soundManager.playClickSound();
		Time.timeScale = 1;
		// The scene reloads only while the stored LevelNo is 10 or less; above that the button
		// just clicks and restores time.
		if (PlayerPrefs.GetInt("LevelNo") <= 10)
			Application.LoadLevel(Application.loadedLevel);
	}

	public void ObjectiveDialoge_OK_Btn()
	{
		_soundManager.playClickSound();
		EventManager.ObjectiveDialogeEvent(false, string.Empty);
          EventManager.BusDoorOpenEvent(false);
	}

	public void SwitchControls()
	{
		_soundManager.playClickSound();
		steerSwitchCount++;
		// Cycles 1 wheel, 2 buttons, 3 tilt, then resets to 0 so the next press gives 1.
		if (steerSwitchCount == 1)
		{
			EventManager.SwitchSteerModeEvent(eSteerMode.SteeringWheel);

		}
		else if (steerSwitchCount == 2)
		{
			EventManager.SwitchSteerModeEvent(eSteerMode.Steering_Button);
		}
		else if (steerSwitchCount == 3)
		{
			EventManager.SwitchSteerModeEvent(eSteerMode.Steering_Tilt);
			steerSwitchCount = 0;
		}

	}

	public void OpenDoor()
	{
        
		EventManager.BusDoorOpenEvent(false);
		_soundManager.playClickSound();
	}

	public void CloseDoor()
	{
		EventManager.BusDoorCloseEvent(false);
	}


	/// <summary>
	/// WaitForSeconds uses scaled time, so with timeScale at 0 the fade would not start.
	/// </summary>
	IEnumerator FadeOutDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		EventManager.OnScreenFade(Color.black, 1, true);
	}
	public void EngineStart(bool temp)
	{
		EventManager.VehicleEngineStartEvent(temp);
		_soundManager.playClickSound();
		_soundManager.BusIgnitionSound();
	}

	public void HeadLights(bool temp)
	{
		EventManager.HeadLightsEvent(temp);
	}

	public void ResetVehiclePos()
	{
		// Both currentVehicle and Constants.lastCheckPoint must be set before this runs.
		currentVehicle.transform.position = Constants.lastCheckPoint.transform.position;
		currentVehicle.transform.rotation = Constants.lastCheckPoint.transform.rotation;
		EventManager.BusDownEvent(false);
	}
}
