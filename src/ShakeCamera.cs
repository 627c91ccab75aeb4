/*
 * Shakes the camera by random offsets of up to shakeAmount around the local position captured in
 * OnEnable, for as long as shakeDuration stays above zero. Update starts a new Shakecam coroutine
 * every frame. Each coroutine waits four seconds, then applies one shake step or resets the
 * position, and sets ShakeNow two seconds after that.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShakeCamera : MonoBehaviour
{
	public static ShakeCamera instance;

	public Transform camTransform;
	public float shakeAmount = 0.7f;

	public float decreaseFactor = 1.0f;

	
	public float shakeDuration ;

	Vector3 originalPos;

	public bool ShakeNow;

	void Awake ()
	{
		ShakeNow = false;
		// Only the first instance to wake becomes the shared one.
		if (instance == null)
		{
			instance = this;
		}
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}

	void OnEnable ()
	{
		originalPos = camTransform.localPosition;
	}

	void Update ()
	{
		StartCoroutine (Shakecam());
	}

	IEnumerator Shakecam()
	{
		
		yield return new WaitForSeconds (4f);
		if (shakeDuration > 0)
		{
            camTransform.localPosition = originalPos+Random.insideUnitSphere * shakeAmount;
            shakeDuration -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}

		yield return new WaitForSeconds (2f);
		ShakeNow = true;
	}
}
