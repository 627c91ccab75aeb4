/*
 * Shows frame time and frame rate from an average that moves 10% toward each new frame time: from
 * a 10 ms average, a 20 ms frame gives 11 ms, about 91 fps.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour {

	float deltaTime = 0.0f;
public Text txt;
	void Update()
	{
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
	txt.text=	string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		
	}
}
