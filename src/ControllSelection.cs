/*
 * Steering-mode menu: each button stores its choice in a static field that survives scene loads,
 * and Play or Back loads the next or previous scene by build index while an LED object blinks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllSelection : MonoBehaviour
{
	public GameObject led_on;
	public static eSteerMode selectedSteerMode;
	public GameObject loading;
	public SoundManager sound;
void Start(){
	
// Toggles the LED once a second, starting after a one-second delay.
InvokeRepeating("SwitchLED",1f,1f);
}

	public void Steering ()
	{
		sound.playClickSound ();
		selectedSteerMode = eSteerMode.SteeringWheel;
	}

	public void Buttons ()
	{
		sound.playClickSound ();
		selectedSteerMode = eSteerMode.Steering_Button;
	}

	public void Tilt ()
	{
		sound.playClickSound ();
		selectedSteerMode = eSteerMode.Steering_Tilt;
	}

	public void Play ()
	{
		sound.playClickSound ();
		loading.SetActive (true);
		Application.LoadLevelAsync(Application.loadedLevel + 1);
	}
	public void Back ()
	{
		sound.playClickSound ();
		
			Application.LoadLevelAsync(Application.loadedLevel - 1);
	}

void SwitchLED()
{
if(led_on.activeSelf)
{
led_on.SetActive(false);
}else{
led_on.SetActive(true);
}

}


}
