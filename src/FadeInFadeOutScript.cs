/*
 * Covers the screen with a one-colour overlay and animates its alpha when
 * EventManager.OnScreenFade fires. FadeAndLoadLevel builds a 1x1 texture of the colour and
 * attaches a GUITexture to the object cached in Start. It then starts one of two coroutines:
 * DoFadeIn takes alpha from 1 to 0 to reveal the scene, and DoFadeOut takes it from 0 to 1. Both
 * advance by Time.deltaTime, so a time scale of 0 stalls them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeInFadeOutScript : MonoBehaviour
{
	public Image fadeImage;
	[HideInInspector]
	public GameObject FadeInFadeOutObj;



	// Use this for initialization
	void Start()
	{
		// FadeAndLoadLevel relies on this field, so it needs Start to have run before the fade
		// event is raised.
		FadeInFadeOutObj = gameObject;
	}

	void OnEnable()
	{
		EventManager.OnScreenFade += FadeAndLoadLevel;
	}
	void OnDisable()
	{
		EventManager.OnScreenFade -= FadeAndLoadLevel;
	}

	public void FadeAndLoadLevel(Color color, float fadeLength, bool fadeIn)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, color);
		texture.Apply();

		FadeInFadeOutObj.AddComponent<GUITexture>();
		// GUITexture reads x and y in viewport space, so 0.5, 0.5 centres the overlay.
		FadeInFadeOutObj.transform.position = new Vector3(0.5f, 0.5f, 1000.0f);
		FadeInFadeOutObj.GetComponent<GUITexture>().texture = texture;

		DontDestroyOnLoad(texture);

		if (fadeIn)
		{
			StartCoroutine(DoFadeIn(fadeLength, true));
		}
		else
		{
			StartCoroutine(DoFadeOut(fadeLength, true));
		}
	}

	IEnumerator DoFadeIn(float fadeLength, bool destroyTexture)
	{
		DontDestroyOnLoad(FadeInFadeOutObj);
		Color tempColor = GetComponent<GUITexture>().color;
		tempColor.a = 0;
		GetComponent<GUITexture>().color = tempColor;
		float time = 0;
		while (time < fadeLength)
		{
			time += Time.deltaTime;
			// With fadeLength 1 and time 0.25, InverseLerp(1, 0, 0.25) gives alpha 0.75. It
			// clamps, so the last frame ends at exactly 0, and a fadeLength of 0 skips the loop
			// and leaves alpha at 0.
			tempColor.a = Mathf.InverseLerp(fadeLength, 0, time);
			GetComponent<GUITexture>().color = tempColor;
			yield return 0;
		}
	}

	IEnumerator DoFadeOut(float fadeLength, bool destroyTexture)
	{
		Debug.Log("fadeout");

		Color tempColor = GetComponent<GUITexture>().color;
		tempColor.a = 0f;
		GetComponent<GUITexture>().color = tempColor;
		float time = 0;
		while (time < fadeLength)
		{
			time += Time.deltaTime;
			tempColor.a = Mathf.InverseLerp(0, fadeLength, time);
			GetComponent<GUITexture>().color = tempColor;
			yield return 0;
		}
	}
}
