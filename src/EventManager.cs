/*
 * Static hub of delegates that lets scripts talk without holding references to each other: senders
 * invoke a field, and listeners add handlers with += in OnEnable and remove them in OnDisable, as
 * BusWorking and CameraController do. Every field except VehicleCameraInputEvent starts as null,
 * so raising one before any handler is attached throws a NullReferenceException.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {
	public static System.Action OnPlayerDied;
	public static System.Action<int> SwitchControlsEvent;
	/// <summary>
	/// Initialised with an empty delegate so it can be raised before any camera has subscribed.
	/// </summary>
	public static  System.Action<GameObject> VehicleCameraInputEvent=delegate {};
public static System.Action<GameObject> SwitchVehicleUIControlsEvent;
	public static System.Action<eSteerMode> SwitchSteerModeEvent;
	public static  System.Action<bool> ActiveVehiclesUIControlsEvent;
	public static  System.Action<bool> VehicleEngineStartEvent;
	public static System.Action OnGamePauseEvent;
	public static System.Action OnGameCompleteEvent;
	public static System.Action OnGameFailEvent;
	public static System.Action OnTimeUpEvent;
	public static System.Action OnGameResumeEvent;
	public static System.Action OnGameRestartEvent;
	public static System.Action<bool,string> ObjectiveDialogeEvent;
	public static System.Action OnMainMenuLoadEvent;
	public static System.Action OnVehicleSelectionLoadEvent;
	public static System.Action OnLevelSelectionLoadEvent;
	public static System.Action OnPlayerMapTargetChangeEvent;
	public static System.Action<Color, float, bool> OnScreenFade;
	public static System.Action<int,int> setTargets;
	public static System.Action<bool> BusDoorOpenEvent;
	public static System.Action<bool> BusDoorCloseEvent;
	public static System.Action<bool> HeadLightsEvent; 
	public static System.Action<int> ScoreEvent; 
	public static System.Action<int> RewardEvent;
	public static System.Action<float> DayTimeEvent;
	public static System.Action<bool> BusDownEvent;
	public static System.Action CameraChangeOnGameCompleteEvent;
	
}
