/*
 * Reacts to the game-complete, fail and time-up events by stopping the background music, playing
 * the matching clip and freezing game time. On completion it also adds 500 cash and can unlock the
 * next level. It also advances LevelNo. The done flag makes repeat completions pay only once. Time
 * then stops after 7 seconds, while fail and time-up stop it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour
{
	public SoundManager sound1;

	bool done;

	void OnEnable()
	{
		EventManager.OnGameCompleteEvent += LevelComp;
		EventManager.OnGameFailEvent += LevelFail;
		EventManager.OnTimeUpEvent += TimeUp;
	}

	void OnDisable()
	{
		EventManager.OnGameCompleteEvent -= LevelComp;
		EventManager.OnGameFailEvent -= LevelFail;
		EventManager.OnTimeUpEvent -= TimeUp;
	}

	void TimeScaleZero()
	{
		Time.timeScale = 0;
	}

	public void LevelComp()
	{
		if (!done)
		{
			PlayerPrefs.SetInt("cash", (PlayerPrefs.GetInt("cash") + 500));
			Invoke("TimeScaleZero", 7);

			if (PlayerPrefs.GetInt("UnLockedLevels") <= 10)
			{
				// A level unlocks only when the one just finished was the highest unlocked. With 3
				// unlocked, finishing level 3 unlocks 4, and replaying level 2 changes nothing.
				if (PlayerPrefs.GetInt("UnLockedLevels") == PlayerPrefs.GetInt("LevelNo"))
				{
					PlayerPrefs.SetInt("UnLockedLevels", PlayerPrefs.GetInt("UnLockedLevels") + 1);
				}
			}
			if (PlayerPrefs.GetInt("LevelNo") <= 10)
			{
				PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
			}

			done = true;

			sound1.stopbackgroundmusic();
			sound1.playGameCompClip ();
		}
	}

	public void LevelFail()
	{

		sound1.stopbackgroundmusic();
		sound1.playGameOverClip ();

		Time.timeScale = 0;
	}

	public void TimeUp()
	{

		sound1.stopbackgroundmusic();
		sound1.playGameOverClip ();
		Time.timeScale = 0;
	}
}
