/*
 * Chooses between career and free play. Start clears the free-mode flag and stores steering as 1.
 * FreeMode sets LevelNo to 11, and Next loads the scene two ahead in free mode or the next scene
 * otherwise.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
	public static bool freeMode = false;
	public SoundManager sound;
	public GameObject loading;

	// Use this for initialization
	void Start()
	{
		freeMode = false;
		PlayerPrefs.SetInt("steering", 1);
	}

	public void CareerMode()
	{
		sound.playClickSound();
	}

	public void FreeMode()
	{
		sound.playClickSound();
		PlayerPrefs.SetInt("LevelNo", 11);
		freeMode = true;
	}

	public void Next()
	{
		sound.playClickSound();
		loading.SetActive(true);
		if (freeMode)
		{
			// Skips one scene; LevelNo already holds 11 for the free-play level.
			Application.LoadLevelAsync(Application.loadedLevel + 2);
		}
		else
		{
			Application.LoadLevelAsync(Application.loadedLevel + 1);
		}
	}

	public void Back()
	{
		sound.playClickSound();
		Application.LoadLevel(Application.loadedLevel - 1);
	}
}
