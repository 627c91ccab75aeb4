/*
 * DeathCount reads and writes PlayerPrefs directly, defaulting to 0; the cached field is refreshed
 * only on get.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {
	static int _deathCount;
	
	public static int DeathCount
	{
		get
		{
			_deathCount = PlayerPrefs.GetInt ("DeathCount", 0);
			return _deathCount;
		}
		set
		{
			PlayerPrefs.SetInt ("DeathCount", value);
		}
	}
}
