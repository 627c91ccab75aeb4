/*
 * Counts timer down in game seconds and shows it as MM:SS; for example, 95.7 shows as 01:35. Below
 * 30 the text turns red once. Below zero it freezes time, raises the fail event and shows the
 * time-up text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    public float timer; 
    public Text text_object;

	private float minutes, seconds;
    bool red_color;

	public GameObject time_up_text;

	void Start () 
	{   
		minutes = timer / 60;
		seconds = timer % 60;
	}
	
	void Update () 
	{
		timer -= Time.deltaTime;

		minutes = (int)timer / 60;
		seconds =(int) timer % 60;

		text_object.text = minutes.ToString("00")+":"+seconds.ToString("00");

		if (timer < 30 && red_color == false) 
		{
			print ("timer < 30");
			text_object.color = Color.red;
			red_color = true;
		}


		if (timer < 0f) 
		{
			// With timeScale at 0, deltaTime stays 0, so timer holds at 0 and this block runs only
			// once.
			Time.timeScale = 0;
			timer = 0f;
			print ("timer : zero level failed");
            EventManager.OnGameFailEvent();
			time_up_text.SetActive (true);
		}
	}
}
