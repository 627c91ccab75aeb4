/*
 * Points this object at the first remaining child of the current level's Parking object and hides
 * it on level 11.
 */
using UnityEngine;

public class ArrowTarget : MonoBehaviour {

    /// <summary>
    /// The target is static, so SetTarget changes it for every instance. When it is null or
    /// inactive, Update picks parking child 0.
    /// </summary>
    static GameObject target = null;

    GameObject parkings;

    public GameObject levelManager;

    bool flag;

	// Use this for initialization
	void Start () {

        // LevelNo is 1-based, so level 1 maps to child 0.
        parkings = levelManager.transform.GetChild(PlayerPrefs.GetInt("LevelNo") -1).FindChild("Parking").gameObject;



        if(PlayerPrefs.GetInt("LevelNo") == 11)
        {
            this.gameObject.SetActive(false);
        }


    }
	
	// Update is called once per frame
	void Update () {
	
        if(target != null && target.activeSelf)
        {
            transform.LookAt(target.transform);
        }
        else
        {
            if(parkings.transform.childCount > 0)
            {
                target = parkings.transform.GetChild(0).gameObject;
            }
        }

        if(PlayerPrefs.GetInt("LevelNo") == 11)
        {
            this.gameObject.SetActive(false);
        }
	}

	

    public static void SetTarget(GameObject temp)
    {
        target = temp;
    }
}
