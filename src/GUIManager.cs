/*
 * Drives the gameplay HUD from EventManager events. Each handler subscribed in OnEnable shows or
 * hides one panel or button, and OnDisable removes the same handlers. The score and reward
 * handlers also add to the stored "score" PlayerPrefs value and display the new total. The
 * objective-dialog handler also freezes or resumes game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
	public GameObject _VehicleControls;
	public GameObject _GeneralControls;

	public GameObject _pauseDialoge;
	public GameObject _gameCompleteDialoge;
	public GameObject _gameFailDialoge;
	public GameObject _timeUpDialoge;
	public GameObject _objectiveDialoge;
	public Text _objectiveDialoge_Text;

	public GameObject _nextLevelButton;

	public GameObject _steeringWheel;
	public GameObject _steeringButton;

	public GameObject closeBtn;
	public GameObject openBtn;

	public GameObject EngineOffBtn;
	public GameObject EngineOnBtn;

	public GameObject headLightOnBtn;
	public GameObject headLightOffBtn;

	public Text cashText;
	public GameObject    RewardText;

	public GameObject resetBtn;

	public GameObject touchimage;

	void OnEnable()
	{
		EventManager.ActiveVehiclesUIControlsEvent += SwitchControlsUi;
		EventManager.OnGamePauseEvent += GamePause;
		EventManager.OnGameCompleteEvent += GameComplete;
		EventManager.OnGameFailEvent += GameFail;
		EventManager.OnTimeUpEvent += TimeUp;
		EventManager.OnGameResumeEvent += ResumeGame;
		EventManager.ObjectiveDialogeEvent += ObjectiveDialoge_Show;
		// A player death reuses GameFail, so it shows the same dialog as a failed objective.
		EventManager.OnPlayerDied += GameFail;
		EventManager.SwitchSteerModeEvent += Change_SteerMode;
		EventManager.BusDoorOpenEvent += SetBusDoorBtns;
		EventManager.BusDoorCloseEvent += BusDoorClose;
		EventManager.VehicleEngineStartEvent += EngineStarterButtonSwitching;
		EventManager.HeadLightsEvent += SetHeadLightBtn;

		EventManager.ScoreEvent += SetScore;
		EventManager.RewardEvent += SetReward;

		EventManager.BusDownEvent += setResetBtn;

		EventManager.CameraChangeOnGameCompleteEvent += DisableTouchImage;
	}

	/// <summary>
	/// Must mirror OnEnable handler for handler, or the static events keep referring to this object
	/// after it is disabled or destroyed.
	/// </summary>
	void OnDisable()
	{
		EventManager.ActiveVehiclesUIControlsEvent -= SwitchControlsUi;
		EventManager.OnGamePauseEvent -= GamePause;
		EventManager.OnGameCompleteEvent -= GameComplete;
		EventManager.OnGameFailEvent -= GameFail;
		EventManager.OnTimeUpEvent -= TimeUp;
		EventManager.OnGameResumeEvent -= ResumeGame;
		EventManager.ObjectiveDialogeEvent -= ObjectiveDialoge_Show;
		EventManager.OnPlayerDied -= GameFail;
		EventManager.SwitchSteerModeEvent -= Change_SteerMode;
		EventManager.BusDoorOpenEvent -= SetBusDoorBtns;
		EventManager.BusDoorCloseEvent -= BusDoorClose;
		EventManager.VehicleEngineStartEvent -= EngineStarterButtonSwitching;
		EventManager.HeadLightsEvent -= SetHeadLightBtn;

		EventManager.ScoreEvent -= SetScore;
		EventManager.RewardEvent -= SetReward;

		EventManager.BusDownEvent -= setResetBtn;

		EventManager.CameraChangeOnGameCompleteEvent -= DisableTouchImage;
	}

	void DisableTouchImage()
	{
		touchimage.SetActive(false);
	}

	void setResetBtn(bool temp)
	{
		resetBtn.SetActive(temp);
	}

	void SetScore(int score)
	{
		// The total builds up across calls: a stored 300 plus a score of 50 stores and shows 350.
		// A missing key reads as 0.
		PlayerPrefs.SetInt("score", (PlayerPrefs.GetInt("score") + score));
		cashText.text = PlayerPrefs.GetInt("score").ToString();
	}

	void SetReward(int reward)
	{
		// A reward is applied only if the total stays at or above 0. A stored 100 with a reward of
		// -150 would give -50, so nothing changes and no text or animation shows. A reward of -80
		// leaves 20 and shows "-80".
		if((PlayerPrefs.GetInt("score")+reward)>=0)
		{
			PlayerPrefs.SetInt ("score", (PlayerPrefs.GetInt ("score") + reward));
			cashText.text = PlayerPrefs.GetInt ("score").ToString ();

			RewardText.SetActive (true);
			RewardText.GetComponent<Animation> ().Play ();
			if(reward>0)
			{
				// Positive rewards get a "+ " prefix, so 50 shows as "+ 50". Negative values
				// already carry their minus sign.
				RewardText.GetComponent<Text>().text ="+ "+ reward.ToString();
			}
			else
			{
				RewardText.GetComponent<Text>().text = reward.ToString();
			}
		}
	}

	void EngineStarterButtonSwitching(bool temp)
	{
		if (!temp)
		{
			EngineOffBtn.SetActive(false);
			EngineOnBtn.SetActive(false);
		}
		else
		{
			EngineOffBtn.SetActive(false);
			EngineOnBtn.SetActive(false);
		}
	}

	void SetHeadLightBtn(bool temp)
	{
	}

	void SetBusDoorBtns(bool temp)
	{
		openBtn.SetActive(temp);
	}

	void BusDoorClose(bool temp)
	{
	}

	void SwitchControlsUi(bool temp)
	{
		_VehicleControls.SetActive(temp);
	}

	

	void GamePause()
	{
		_pauseDialoge.SetActive(true);
	}

	void GameComplete()
	{
		_gameCompleteDialoge.SetActive(true);
		// GameCompleteScript.LevelComp raises LevelNo by one on this same event, so the value seen
		// here depends on which handler runs first.
		if (PlayerPrefs.GetInt("LevelNo") == 10)
		{
			_nextLevelButton.SetActive(false);
		}
	}

	void GameFail()
	{
		_gameFailDialoge.SetActive(true);
	}

	void TimeUp()
	{
		_timeUpDialoge.SetActive(true);
	}

	void ResumeGame()
	{
		_pauseDialoge.SetActive(false);
	}

	void ObjectiveDialoge_Show(bool temp, string str)
	{
		if (temp)
		{
			// A time scale of 0 halts physics and every deltaTime-driven motion while the
			// objective shows. ObjectiveTextPrint prints the string on the same event, using real
			// time.
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
		_objectiveDialoge.SetActive(temp);
	}

	void Change_SteerMode(eSteerMode steerMode)
	{
		switch (steerMode)
		{
			case eSteerMode.SteeringWheel:
				_steeringWheel.SetActive(true);
				_steeringButton.SetActive(false);
				break;

			case eSteerMode.Steering_Button:
				_steeringWheel.SetActive(false);
				_steeringButton.SetActive(true);
				break;

			// Tilt steering hides both on-screen steering controls.
			case eSteerMode.Steering_Tilt:
				_steeringWheel.SetActive(false);
				_steeringButton.SetActive(false);
				break;
		}
	}
}
