/*
 * Hides its own object at start, then switches it between shown and hidden every 0.7 seconds.
 */
using UnityEngine;

public class SignalBlinking : MonoBehaviour
{

	void Start () 
	{
		SignalBlinkOff ();
	}

	void SignalBlinkOn()
	{
		this.gameObject.SetActive (true);
		Invoke ("SignalBlinkOff", 0.7f);
	}

	void SignalBlinkOff()
	{
		this.gameObject.SetActive (false);
		Invoke ("SignalBlinkOn", 0.7f);
	}
}
