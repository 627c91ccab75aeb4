/*
 * Runs the level-selection screen. Start shows a lock over every level beyond the UnLockedLevels
 * count, blinks an LED every second and shows an interstitial ad. SelectLevel stores the choice in
 * the static selectedlevel and in LevelNo, and highlights its glow. Next loads the following scene
 * only when the chosen level's lock is hidden; otherwise it shows a warning for 2 seconds. Back
 * returns to the previous scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelSelectionScriptNew : MonoBehaviour
{
	public static int SelectedLevelNo = 1;
	public static int selectedlevel = 1;

	public GameObject led_on;

	public GameObject[] levelsLock;
	public GameObject[] level_glow;
	public GameObject loading;
	public SoundManager sound;
	public AudioListener listener;

	int lastobjective;
	public GameObject warningText;

	void Start()
	{
		SetLevelsLock();
		SelectedLevelNo = 1;
		InvokeRepeating("SwitchLED", 1, 1);

		ConsoliAds.Instance.ShowInterstitial(1);
		print("SELECTION SCENE AD INDEX 1");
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

	void SetSound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			listener.enabled = false;
		}
		else
		{
			listener.enabled = true;
		}
	}

	void Update()
	{
	}

	void SetLevelsLock()
	{
		print("unlocked levels : " + PlayerPrefs.GetInt("UnLockedLevels"));
		if (!PlayerPrefs.HasKey("UnLockedLevels"))
		{
			PlayerPrefs.SetInt("UnLockedLevels", 1);
		}
		// The loop index is a 0-based slot and the saved value is a count. With 3 unlocked, the
		// locks from slot 3 on are shown, and levels 1 to 3 (slots 0 to 2) stay open.
		for (int i = PlayerPrefs.GetInt("UnLockedLevels"); i < levelsLock.Length; i++)
		{
			levelsLock[i].SetActive(true);
		}
	}

	public void SelectLevel(int levelnum)
	{
		sound.playClickSound();
		selectedlevel = levelnum;
		PlayerPrefs.SetInt("LevelNo", selectedlevel);
		Debug.Log("level selected : " + PlayerPrefs.GetInt("LevelNo"));

		// Assumes level_glow has at least 10 entries. levelnum is 1-based, so level 1 lights
		// level_glow[0].
		for (int j = 0; j < 10; j++)
		{
			level_glow[j].SetActive(false);
		}
		level_glow[levelnum - 1].SetActive(true);
	}

	IEnumerator DelayForNextLevel()
	{
		yield return new WaitForSeconds(2);
		Application.LoadLevelAsync(Application.loadedLevel + 1);
	}

	public void Next()
	{
		sound.playClickSound();
		PlayerPrefs.SetInt("LevelNo", selectedlevel);
		PlayerPrefs.Save();
		Debug.Log("levelno selected in selection : " + PlayerPrefs.GetInt("LevelNo"));

		// Start resets only SelectedLevelNo, so without a tap this uses the static selectedlevel
		// from an earlier visit, or 1.
		if (!levelsLock[selectedlevel - 1].activeSelf)
		{
			loading.SetActive(true);
			Application.LoadLevelAsync(Application.loadedLevel + 1);
		}
		else
		{
			warningText.SetActive(true);
			Invoke("DisableText", 2);
		}
	}

	void DisableText()
	{
		warningText.SetActive(false);
	}

	public void Back()
	{
		sound.playClickSound();
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	public void ButtonUnPressed(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
}
