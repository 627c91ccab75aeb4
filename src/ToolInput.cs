/*
 * UI button handlers set and clear two static flags, cutterbtnPress and drillbtnPress, which other
 * scripts can read while a tool button is held down. Start clears only the cutter flag.
 */
using UnityEngine;

public class ToolInput : MonoBehaviour
{

    public static bool drillbtnPress=false;

    // Use this for initialization
    void Start ()
    {
        cutterbtnPress = false;
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    public static bool cutterbtnPress = false;
    
    public void CutterButtonPress()
    {
        cutterbtnPress = true;
    }

    public void CutterButtonRelease () {
	cutterbtnPress = false;
    
    }

    public void DrillButtonPress()
    {
        drillbtnPress = true;
    }

    public void DrillButtonRelease()
    {
        drillbtnPress = false;
    }
}
