/*
 * Runs the bus's gameplay reactions: it picks rain or snow at start, counts collisions into a
 * static counter and a meter, raises a fail event once four collisions are reached, and pays
 * rewards when the bus enters parking triggers. While enabled it listens to the door-open,
 * door-close and headlight events, sets flags on every door Animator, and hands control back to
 * the engine and timer when the doors close. Rewards, scores and level end are not applied here;
 * they are raised through EventManager for other listeners.
 */
using UnityEngine;
using UnityEngine.UI;


public class BusWorking : MonoBehaviour {
	public Timer timer_text;
	public Image collision_meter;
	private bool level_fail_once;
	public GameObject Passengers;
	public GameObject collision_text;
	public GameObject headLights;
	public GameObject rain;
	public GameObject snow;
	public GameObject[] doors;

	private float rain_or_snow;

	public SoundManager sound;
	public GameObject passengers_camera;
	public GameObject main_camera;
/// <summary>
/// Static, so every instance shares it; Start resets it to zero because a static value outlives a
/// scene reload.
/// </summary>
public static int collision_counter=0;

	private int reward =1000;
	private int count =0;
	private bool once_collided;
	void Start(){
		collision_counter = 0;
		print ("in Start of BusWorking.cs");

		main_camera.SetActive (false);
		reward = 1000;
		count = 0;
	// Random.Range with floats returns a value in [1, 10], so values under 5 turn on rain and the
	// rest turn on snow.
	rain_or_snow=Random.Range(1f,10f);
if(rain_or_snow <5)
{
rain.SetActive(true);
}else{
snow.SetActive(true);
}
		ConsoliAds.Instance.HideBanner ();

		print ("HIDE BANNER");


	}

	// Update is called once per frame
	void Update () {

		// level_fail_once makes the fail event fire only on the first frame the counter reaches
		// four, not on every later frame.
		if(collision_counter >=4 && !level_fail_once)
		{
			level_fail_once = true;
			EventManager.OnGameFailEvent ();
			collision_text.SetActive (true);
		}
	}
	void GameCompleteDelay(){
		EventManager.OnGameCompleteEvent ();
	}
	void OnTriggerEnter(Collider coll){

		if(coll.gameObject.tag == "finalparking")
		{
			coll.gameObject.SetActive(false);

			EventManager.ActiveVehiclesUIControlsEvent(false);
			// Completion is raised eight seconds later, after the camera change, door event and
			// reward below have already run in this call.
			Invoke("GameCompleteDelay",8f);

			EventManager.CameraChangeOnGameCompleteEvent();
			count ++;
			EventManager.BusDoorOpenEvent(false);
			// The final reward grows with count and with the saved level number in steps of three,
			// using integer division: with count 2 and LevelNo 7 it is 1000*2 + 1000*2*(7/3) =
			// 2000 + 4000 = 6000.
			EventManager.RewardEvent(reward*count+reward*count*(PlayerPrefs.GetInt("LevelNo")/3));
			// A kinematic body is no longer moved by physics, so the bus stays where it parked.
			GetComponent<Rigidbody>().isKinematic = true;
		}
		if(coll.gameObject.tag == "Parking")
		{
			Debug.Log("in parking : "+PlayerPrefs.GetInt("score"));
			coll.gameObject.SetActive(false);

			count ++;
			// Each intermediate parking pays reward times the number of parkings so far, so the
			// first pays 1000 and the second 2000.
			EventManager.RewardEvent(reward*count);

		}
		if(coll.gameObject.tag == "checkpoint")
		{

			coll.gameObject.SetActive(false);
			// Stored in the shared Constants so other code can read where the bus last passed.
			Constants.lastCheckPoint = coll.gameObject;
		}

	}

	void OnEnable()
	{
		// Handlers are added here and removed in OnDisable so the static events stop calling a
		// disabled or destroyed bus.
		EventManager.BusDoorOpenEvent += EnablePassengers;
		EventManager.HeadLightsEvent += HeadLightsOn;
		EventManager.BusDoorCloseEvent+=busDoorCloseEvent;
	}
	void OnDisable()
	{
		EventManager.BusDoorOpenEvent -= EnablePassengers;
		EventManager.HeadLightsEvent -= HeadLightsOn;
		EventManager.BusDoorCloseEvent-=busDoorCloseEvent; 
	}


	void EnablePassengers(bool temp)
	{
		if(!Passengers.activeSelf)
		{
			Passengers.SetActive(true);
		}
		sound.BusDoorOpen ();
		for(int i=0;i<doors.Length;i++)
		{
			doors[i].GetComponent<Animator>().SetBool("door",true);
			doors[i].GetComponent<Animator>().SetBool("doorclose",false);

		}

	}
	/// <summary>
	/// Unlike EnablePassengers, this plays the door sound only while the static flag on
	/// AwesomeParking is false, then sets the flag so later calls open the doors silently.
	/// </summary>
	public void OpenDoors()
	{if(!AwesomeParking.once_door_sound)
		{sound.BusDoorOpen ();
			AwesomeParking.once_door_sound = true;
			print("open door sound");
}
		for(int i=0;i<doors.Length;i++)
		{
			doors[i].GetComponent<Animator>().SetBool("door",true);
			doors[i].GetComponent<Animator>().SetBool("doorclose",false);
		}
	}
	public void CloseDoors()
	{

		for(int i=0;i<doors.Length;i++)
		{
			doors[i].GetComponent<Animator>().SetBool("door",false);
			doors[i].GetComponent<Animator>().SetBool("doorclose",true);

		}
	}
	public void busDoorCloseEvent(bool temp)
	{
		for(int i=0;i<doors.Length;i++)
		{
			doors[i].GetComponent<Animator>().SetBool("door",false);
			doors[i].GetComponent<Animator>().SetBool("doorclose",true);
			
		}
		// Closing the doors restarts the countdown, hides the passenger camera and raises engine
		// start so driving can resume.
		timer_text.GetComponent<Timer> ().enabled = true;
		passengers_camera.SetActive (false);
		EventManager.VehicleEngineStartEvent (true);

	}

	void HeadLightsOn(bool temp)
	{
		headLights.SetActive(temp);
	}
	void OnCollisionEnter(Collision coll)
	{if(coll.gameObject.tag!="earth" && coll.gameObject.tag!="passenger" && !once_collided){
			main_camera.GetComponent<ShakeCamera> ().shakeDuration = 0.5f;
collision_counter++;
collision_meter.fillAmount -=0.25f;
		once_collided = true;
		print("collide with : "+coll.gameObject.name);
		sound.playCollision ();
		sound.peopleScreaming ();
			EventManager.RewardEvent (-100);
			EventManager.ScoreEvent (-100);
			Invoke ("ResetOnceCollided", 5f);
		}
		if (coll.gameObject.tag == "traffic" && !once_collided) {
			main_camera.GetComponent<ShakeCamera> ().shakeDuration = 0.5f;

		collision_counter++;
			collision_meter.fillAmount -=0.25f;
			once_collided = true;
			EventManager.RewardEvent (-100);
			EventManager.ScoreEvent (-100);
			sound.peopleScreaming ();
		}






	}

	void ResetOnceCollided(){
		print ("entered reset once collided");
		once_collided = false;
	}
}
