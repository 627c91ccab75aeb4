/*
 * Static fields shared by scripts for the selected level, level outcome, ads and police-chase
 * state.
 */
using UnityEngine;


public class GameConstants : MonoBehaviour {

	public static int SelectedLevel = 1;
	public static bool LevelCompleted;
	public static bool LevelFailed;
	public static bool MainMenuAd;
	public static bool MainMenuAdShowedOnce;
	public static bool stopPoliceChase;

	public static int vehicle_number;
}
