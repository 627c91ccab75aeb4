/*
 * Starts a level from the LevelNo saved in PlayerPrefs. Start enables that level's child group,
 * records the number in the static levelnumber, raises the objective dialog and fades the screen
 * in. SetObjective maps levels 1 to 10 to fixed objective strings. The target helpers mark the
 * child objects of one level group, or of the first ten groups, as minimap targets. The static
 * counters persist across scene loads and are shared by every instance.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public bool target_trigger;
    public GameObject objectivedialoge;
    public static int totaltask;

    public static int CutterTotalTask;
    public static int CutterTask;

    public static int DrillerTotalTask;
    public static int DrillerTask;

    public static int ExcavatorTotalTask;
    public static int ExcavatorTask;

    public static int DumperTotalTask;
    public static int DumperTask;

    public VehicleManager vehicleManage;

    public GameObject Modes;
    //for minimap icon
    public static int TotalTargets;
    public static int levelTargets;

    public static int levelnumber = 0;
    public static eSteerMode setSteerMode;

    private string objectiveString;

    public GameObject totaltagetimage;


    // Use this for initialization
    void Start()
    {
       
            // LevelNo is 1-based and child indices are 0-based, so LevelNo 3 enables child 2. Free
            // mode stores 11, which needs an eleventh child.
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            // Recorded so that a restart after completion replays this level.
            levelnumber = PlayerPrefs.GetInt("LevelNo");
            SetObjective();
            levelTargets = 0;
        
        // Calling the event field directly needs a subscriber such as FadeInFadeOutScript already
        // enabled. Here a black overlay fades to clear over 1 second.
        EventManager.OnScreenFade(Color.black, 1, true);
    }

    void SetObjective()
    {
        // Any LevelNo outside 1 to 10, such as free mode's 11, raises no objective dialog, so the
        // game time scale is left unchanged.
        if (PlayerPrefs.GetInt("LevelNo") == 1)
        {
			objectiveString = "Pick up passengers from Butler Ave Bus Terminal and drop them to Glendale Ave.";
			EventManager.ObjectiveDialogeEvent(true, objectiveString);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 2)
        {
			objectiveString = "Pick up passengers from Greyhound Bus Terminal and drop them to Springfield Bus Station.";
			EventManager.ObjectiveDialogeEvent(true, objectiveString);
        }
		else if(PlayerPrefs.GetInt("LevelNo") == 3)
		{
			objectiveString = "Pick up passengers from Buckeye RD Bus Terminal and drop them to Congress ST.";
			EventManager.ObjectiveDialogeEvent(true,objectiveString);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 4)
		{
			objectiveString = "Pick up passengers from Cumberland Bus Terminal and drop them to Dan Ryan bus station.";
			EventManager.ObjectiveDialogeEvent(true,objectiveString);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 5)
		{
			objectiveString = "Pick up passengers from Kalamazoo Bus Terminal and drop them to Union Station.";
			EventManager.ObjectiveDialogeEvent(true,objectiveString);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 6)
		{
			objectiveString = "Pick up passengers from Atlantic City Bus Terminal and drop them to Ho-Ko_Kus Bus Station.";
			EventManager.ObjectiveDialogeEvent(true,objectiveString);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 7)
		{
			objectiveString = "Pick up passengers from Pennsylvania Station and drop them to Fox Hollow Coffee Bus Station.";
			EventManager.ObjectiveDialogeEvent(true,objectiveString);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 8)
		{
			objectiveString = "Pick up passengers from West Ocean City Park and Ride Bus Terminal and drop them to Vienna Food Market.";
			EventManager.ObjectiveDialogeEvent(true,objectiveString);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 9)
		{
			objectiveString = "Pick up passengers from Giant Plaza Bus Terminal and drop them to Bieber Bus Terminal.";
			EventManager.ObjectiveDialogeEvent(true,objectiveString);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 10)
		{
			objectiveString = "Pick up passengers from Quick Mart Bus Terminal and drop them to Intercity Bus Terminal.";
			EventManager.ObjectiveDialogeEvent(true,objectiveString);
		}
		
	}

	/// <summary>
	/// levelno here is a 0-based child index, not LevelNo. Every child must carry a bl_MiniMapItem
	/// and a child named "Arrow".
	/// </summary>
	void SetTotalTargetandTag(int levelno)
	{
		TotalTargets = transform.GetChild(levelno).transform.childCount;
		for(int i = 0; i < transform.GetChild(levelno).transform.childCount; i++)
		{
			// Each target is put on layer 13, tagged "Flesh", gets its minimap item enabled and
			// its "Arrow" child shown.
			transform.GetChild(levelno).transform.GetChild(i).gameObject.layer = 13;
		
			transform.GetChild(levelno).transform.GetChild(i).gameObject.tag = "Flesh";
			transform.GetChild(levelno).transform.GetChild(i).gameObject.GetComponent<bl_MiniMapItem>().enabled = true;
			transform.GetChild(levelno).transform.GetChild(i).transform.FindChild("Arrow").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Walks the first ten level groups, so the object needs at least ten children. TotalTargets is
	/// added to rather than reset, so it ends at the sum of the group sizes only if it started at
	/// 0.
	/// </summary>
	void FreeMode()
	{
		for (int k = 0; k < 10; k++)
		{
			for(int l = 0; l < transform.GetChild(k).transform.childCount; l++)
			{
				transform.GetChild(k).transform.GetChild(l).gameObject.layer = 13;

				transform.GetChild(k).transform.GetChild(l).gameObject.tag = "Flesh";
				transform.GetChild(k).transform.GetChild(l).gameObject.GetComponent<bl_MiniMapItem>().enabled = true;
				transform.GetChild(k).transform.GetChild(l).transform.FindChild("Arrow").gameObject.SetActive(true);
				TotalTargets++;
			}

		}
		totaltagetimage.SetActive(false);
	}
}
