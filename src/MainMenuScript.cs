/*
 * Runs the main menu. Start sets the main-menu ad flag, blinks an LED every second and shows a
 * banner ad. Escape opens an exit dialog with an interstitial ad; Exit_Yes quits and Exit_No
 * closes it. The play, rate and more-apps buttons play a click sound, then load scene 1 or open a
 * store page.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	public SoundManager sound1;
	public GameObject led_on;
	public GameObject led_on_exit;
	public GameObject ExitDialoge;
	// Use this for initialization
	void Start()
	{
		if (!Constants.mainMenuAd)
		{
			Constants.mainMenuAd = true;
		}
		InvokeRepeating("SwitchLED", 1, 1);

		ConsoliAds.Instance.ShowBanner(0);
		print("BANNER AD INDEX 0");
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape pressed while the dialog is already open does nothing, so the interstitial is
			// not shown again.
			if (!ExitDialoge.activeSelf)
			{
				ExitDialoge.SetActive(true);


				ConsoliAds.Instance.ShowInterstitial(0);
				print("EXIT AD INDEX 0");
			}
		}
	}

	void SwitchLED()
	{
		if (led_on.activeSelf)
		{
			led_on.SetActive(false);
		}
		else
		{
			led_on.SetActive(true);
		}
	}

	void SwitchLEDExit()
	{
		if (led_on_exit.activeSelf)
		{
			led_on_exit.SetActive(false);
		}
		else
		{
			led_on_exit.SetActive(true);
		}
	}

	public void PlayBtnClicked()
	{
		sound1.playClickSound();
		Application.LoadLevel(1);
	}

	public void RateBtnClicked()
	{
		sound1.playClickSound();
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.publicBusTransport");
	}

	public void MorefunBtnClicked()
	{
		sound1.playClickSound();
		Debug.Log("MoreApps");
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ZenneBex+Apps");
	}

	public void Exit_Yes()
	{
		sound1.playClickSound();
		Application.Quit();
	}

	public void Exit_No()
	{
		sound1.playClickSound();
		ExitDialoge.SetActive (false);
	}
}
