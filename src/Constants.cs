/*
 * Holds static game flags and counters that any script can read or write, such as lastCheckPoint,
 * which BusWorking sets. Because static fields outlive scene loads, Start puts most of them back
 * to their starting values each time this component starts.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	public static int rateuscounter;
	public static bool BikeCrash;
	public static bool wrongwaycheck;
	public static bool enemyhit;
	public static bool enemyremoved;
	public static bool AllcoinPicked;
	public static bool dialogeanimCompletion;
	public static bool gameplaynow;
	public static int laps;
	public static bool tutorial;

	public static bool gameStart;
	public static eVehicleType vehicleType;
	public static eEnvoirnments envoirnmentNo;
	public static GameObject lastCheckPoint;
	public static bool mainMenuAd;
	 public static bool gamePause = false;
	void Start () {
		// vehicleType, envoirnmentNo and mainMenuAd are not reset here, so their values carry over
		// between scenes.
		lastCheckPoint = null;
		gameplaynow = false;
		gamePause = false;
		rateuscounter = 0;
		BikeCrash = false;
		wrongwaycheck = false;
		enemyhit = false;
		enemyremoved = false;
		AllcoinPicked = false;
		dialogeanimCompletion = false;
		gameStart = false;
		laps = 0;
		tutorial = false;
		print ("game start value in constants : " + gameStart);

	}


	void Update () {
	
	}
}
