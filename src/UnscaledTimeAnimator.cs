using UnityEngine;

/// <summary>
/// Runs the Animator on unscaled time, so UI animations keep playing while Time.timeScale is 0.
/// </summary>
public class UnscaledTimeAnimator : MonoBehaviour
{
	//Animator reference we are trying to set the timer for.
	private Animator anim;

	// Use this for initialization
	void Awake()
	{
		//All operations required to get this to work in Awake to prevent race conditions.

		//Get the reference to the animator component.
		anim = GetComponent<Animator>();
		//Set the update mode to unscaled time.
		anim.updateMode = AnimatorUpdateMode.UnscaledTime;

		print(anim.updateMode);
	}


	void Start()
	{

	}

	void Update()
	{

	}

}
