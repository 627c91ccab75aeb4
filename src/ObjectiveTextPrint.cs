/*
 * Types the objective text one character at a time. WaitForRealSeconds counts
 * Time.realtimeSinceStartup, so it keeps running while GUIManager holds the time scale at 0 during
 * the same objective event. GetString stores the show or hide flag and starts PrintText. PrintText
 * adds a character and a click sound every 0.025 real seconds while the flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class CoroutineUtil
{
    public static IEnumerator WaitForRealSeconds(float time)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
    }
}


public class ObjectiveTextPrint : MonoBehaviour
{

	public Text text1;
	bool StartPrinting;
	public SoundManager sound;

	void OnEnable()
	{
		EventManager.ObjectiveDialogeEvent += GetString;
	}
	
	void OnDisable()
	{
		EventManager.ObjectiveDialogeEvent -= GetString;
	}


	public void GetString(bool temp, string str)
    {
		
		StartPrinting = temp;

		// On hide, the full string is written at once. With StartPrinting false the coroutine then
		// skips every character and ends within one frame. On show the text is not cleared, so
		// characters are appended to what text1 already holds.
		if(!temp)
			text1.text = str;

		StartCoroutine(PrintText(true, str));


    }

	IEnumerator PrintText( bool temp, string str)
    {
			for (int i = 0; i < str.Length; i++)
			{
				if(StartPrinting)
				{
				text1.text = text1.text + str[i];
				sound.TextClickSound();
				// A 40-character objective takes about 40 × 0.025 = 1 second to finish.
				yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.025f));
				}
			}
		}
}
